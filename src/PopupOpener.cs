using UnityEngine;

/// <summary>
/// Opens its popup prefab under the scene's Canvas. The popup is registered at once, because
/// callers look it up with PopupManager.GetPopup on the next line, then its OpenCustom runs (some
/// are private, so it is reached by message).
/// </summary>
public class PopupOpener : MonoBehaviour
{
	public GameObject popupPrefab;

	public void OpenPopup()
	{
		GameObject popup = Instantiate(popupPrefab, GameObject.Find("Canvas").transform);
		PopupManager.AddPopup(popup);
		popup.SendMessage("OpenCustom", SendMessageOptions.DontRequireReceiver);
	}
}
