using UnityEngine;

/// <summary>
/// The player's and the enemy's upgrade buttons. UpgradePopup reads isUser to show the player's
/// upgradable skills or the enemy's skills, so it is set before the popup opens.
/// </summary>
public class UpgradeButton : MonoBehaviour
{
	public static bool isUser;

	public bool isUserButton;

	public void OnClick()
	{
		isUser = isUserButton;
		GetComponent<PopupOpener>().OpenPopup();
	}
}
