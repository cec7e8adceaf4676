using UnityEngine;

/// <summary>
/// Lazily created persistent singleton for the popups that every scene shares.
/// </summary>
public class CommonPopupManager : MonoBehaviour
{
	private static CommonPopupManager instance;
	private static GameObject container;

	public static CommonPopupManager Instance()
	{
		if (instance == null) {
			container = new GameObject("CommonPopupManager");
			DontDestroyOnLoad(container);
			instance = container.AddComponent(typeof(CommonPopupManager)) as CommonPopupManager;
		}

		return instance;
	}

	public void Init()
	{
	}
}
