/*
 * Plays one-shot game sound effects through a single persistent manager and applies the saved
 * music and sound settings. Instance() builds the manager on a GameObject kept across scenes and
 * adds an AudioSource to it. Init() then loads every clip from Resources and sets volumes; it
 * relies on the container that Instance() created. Each public Play method hands one clip to
 * PlaySound, which skips a missing clip.
 */
using UnityEngine;

public class SoundEffectManager : MonoBehaviour {
    
    private static SoundEffectManager instance;
    private static GameObject container;
    //이 AudioSource는 AudioListener의 Volume으로 인해 영향을 받을 것이므로 전체 볼륨을 제어할 수 있으므로, BGM인 soundBGM_MainAudioSource ignoreListenerVolume를 설정하여 AudioListener의 Volume에서 영향을 받지 않게 한다.
    //Listener 에서는 AudioClip 을 변경해줘야 한다.
    private AudioSource m_audioSource;

    public static SoundEffectManager Instance(){
        if (instance == null) {
            container = new GameObject ("SoundEffectManager");
            DontDestroyOnLoad (container);
            instance = container.AddComponent (typeof(SoundEffectManager)) as SoundEffectManager;
            // The AudioSource is added after the component, so Init can find it through
            // GetComponent on the same container.
            container.AddComponent<AudioSource>();
        }

        return instance;
    }

    /// <summary>
    /// Resources.Load leaves a field null when no asset has that name, and PlaySound then silently
    /// skips it.
    /// </summary>
    public AudioClip soundCoinClip, soundPotionClip, soundPresentClip, soundDiamondClip, soundBombClip, soundCoinCreateClip, soundObjectCreateClip, soundPayClip, soundWinClip, soundBigWinClip, soundSpinClip, soundSpinLoopClip, soundClickClip, soundIntro, soundLose, soundHit, soundLevelWin, soundLevelLose, soundItem, soundAlarm, soundShuffle;
    public AudioClip soundBubbleLight;


    public void Init(){
        soundCoinClip = Resources.Load <AudioClip>("sound_coin");
        soundPotionClip = Resources.Load <AudioClip>("sound_potion");
        soundPresentClip = Resources.Load <AudioClip>("sound_present");
        soundDiamondClip = Resources.Load <AudioClip>("sound_diamond");
        soundBombClip = Resources.Load <AudioClip>("sound_bomb");
        soundCoinCreateClip = Resources.Load <AudioClip>("sound_coin_create");
        soundObjectCreateClip = Resources.Load <AudioClip>("sound_object_create");
        soundPayClip = Resources.Load <AudioClip>("sound_pay");
        soundWinClip = Resources.Load <AudioClip>("sound_win");
        soundBigWinClip = Resources.Load <AudioClip>("sound_big_win");
        soundSpinClip = Resources.Load <AudioClip>("sound_spin");
        soundSpinLoopClip = Resources.Load <AudioClip>("sound_spin_loop");
        soundClickClip = Resources.Load <AudioClip>("sound_click");
        soundIntro = Resources.Load <AudioClip>("sound_intro");
        soundLose = Resources.Load <AudioClip>("sound_lose");
        soundHit = Resources.Load <AudioClip> ("sound_hit");
        soundLevelWin = Resources.Load <AudioClip> ("sound_level_win");
        soundLevelLose = Resources.Load <AudioClip> ("sound_level_lose");
        soundItem = Resources.Load <AudioClip> ("sound_item");
        soundAlarm = Resources.Load <AudioClip> ("sound_alarm");
        soundShuffle = Resources.Load <AudioClip> ("sound_shuffle");
        soundBubbleLight = Resources.Load <AudioClip>("BubbleLight");

        // Only the first Init looks up the AudioSource; later calls reuse it but still reload
        // every clip and re-read both settings.
        if(m_audioSource == null){
            m_audioSource = container.GetComponent<AudioSource> ();            
        }
			m_audioSource.ignoreListenerVolume = true; //AudioListener 의 볼륨 영향을 받지 않는다.
			// The saved int becomes the volume directly, so 1 plays at full volume and 0 mutes; a
			// missing key reads as 0, which also mutes.
			m_audioSource.volume = PlayerPrefs.GetInt ("music_on");
			// AudioListener.volume scales every source except ones set to ignore it, such as the
			// one above, so sound_on governs the effects played by PlaySound.
			AudioListener.volume = PlayerPrefs.GetInt ("sound_on");			
    }

    #region " PLAY SOUND "
    void PlaySound(AudioClip clip) {
        if (clip != null) {
            // PlayClipAtPoint creates a temporary source at the main camera and removes it when
            // the clip ends, so overlapping calls don't cut each other off. It needs a camera
            // tagged MainCamera; otherwise Camera.main is null and this throws.
            AudioSource.PlayClipAtPoint (clip, Camera.main.transform.position);    
        }
    }

    public void PlaySoundCoin() {
        PlaySound(soundCoinClip);
    }

    public void PlaySoundPotion() {
        PlaySound(soundPotionClip);
    }

    public void PlaySoundPresent() {
        PlaySound(soundPresentClip);
    }

    public void PlaySoundDiamond() {
        PlaySound(soundDiamondClip);
    }

    public void PlaySoundBomb() {
        PlaySound(soundBombClip);
    }

    public void PlayCoinCreate() {
        PlaySound(soundCoinCreateClip);
    }

    public void PlayObjectCreate() {
        PlaySound(soundObjectCreateClip);
    }

    public void PlayPay() {
        PlaySound(soundPayClip);
    }

    public void PlayWin() {
        PlaySound(soundWinClip);
    }
    
    public void PlayBigWin() {
        PlaySound(soundBigWinClip);
    }
    
    public void PlaySpin() {
        PlaySound(soundSpinClip);
    }

    /// <summary>
    /// Goes through the same one-shot path, so this clip plays once rather than looping.
    /// </summary>
    public void PlaySpinLoop() {
        PlaySound(soundSpinLoopClip);
    }

    public void PlaySoundClick() {
        PlaySound(soundClickClip);
    }

    public void PlayIntro() {
        PlaySound(soundIntro);
    }

    public void PlayLose() {
        PlaySound(soundLose);
    }

    public void PlayHit() {
        PlaySound(soundHit);
    }

    public void PlayLevelWin() {
        PlaySound(soundLevelWin);
    }

    public void PlayLevelLose() {
        PlaySound(soundLevelLose);
    }

    public void PlayItem() {
        PlaySound (soundItem);
    }

    public void PlayAlarm() {
        PlaySound (soundAlarm);
    }

    public void PlayShuffle() {
        PlaySound (soundShuffle);
    }

    /// <summary>
    /// Uses soundBubbleLight, loaded from the asset named BubbleLight rather than a sound_ name.
    /// </summary>
    public void PlayShield() {
        PlaySound (soundBubbleLight);
    }
    #endregion
}
