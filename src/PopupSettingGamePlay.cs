/*
 * Closes this settings popup on quit and opens a scene-specific quit popup chosen by the active
 * scene name. In any scene other than GamePlay or WorldMap it only closes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PopupSettingGamePlay : MonoBehaviour 
{
	// ### Caching
	public void Caching()
	{
	}
	
	// ### Custom Open
	public void OpenCustom()
	{
		Caching();
	}
	
	// ### Others
	public void OnClickQuit()
	{
		GetComponent<Popup>().Close();
		
		if(SceneManager.GetActiveScene().name == "GamePlay")
		{
			transform.FindChild("PopupOpener_GamePlay").GetComponent<PopupOpener>().OpenPopup();
		}
		else if(SceneManager.GetActiveScene().name == "WorldMap")
		{
			transform.FindChild("PopupOpener_WorldMap").GetComponent<PopupOpener>().OpenPopup();
		}
	}
}
