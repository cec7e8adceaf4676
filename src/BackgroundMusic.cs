using UnityEngine;

/// <summary>
/// Lazily created persistent singleton that plays the background music. Its AudioSource ignores
/// the listener volume, so only PlayerPrefs "music_on" controls it, as in SoundEffectManager.
/// </summary>
public class BackgroundMusic : MonoBehaviour
{
	private static BackgroundMusic instance;
	private static GameObject container;

	private AudioSource m_audioSource;

	public static BackgroundMusic Instance()
	{
		if (instance == null) {
			container = new GameObject("BackgroundMusic");
			DontDestroyOnLoad(container);
			instance = container.AddComponent(typeof(BackgroundMusic)) as BackgroundMusic;
		}

		return instance;
	}

	public void Init()
	{
		if (m_audioSource == null) {
			m_audioSource = container.AddComponent<AudioSource>();
			m_audioSource.ignoreListenerVolume = true;
			m_audioSource.loop = true;
		}
		m_audioSource.volume = PlayerPrefs.GetInt("music_on");
	}

	public void PlayLobbyBGM()
	{
		Play(Resources.Load<AudioClip>("bgm_lobby"));
	}

	public void PlayIngameBGM()
	{
		Play(Resources.Load<AudioClip>("bgm_ingame"));
	}

	/// <summary>
	/// Scenes call this on every start; the tune already playing goes on undisturbed.
	/// </summary>
	void Play(AudioClip clip)
	{
		if (m_audioSource.clip == clip && m_audioSource.isPlaying) {
			return;
		}
		m_audioSource.clip = clip;
		m_audioSource.Play();
	}
}
