/*
 * Holds four popup openers for gameplay (lose, win, slot, quit), hidden from the inspector and set
 * elsewhere.
 */
using UnityEngine;

public class PopupManager_GamePlay : MonoBehaviour 
{
    [HideInInspector]
    public PopupOpener popupOpenerLosePopup;

    [HideInInspector]
    public PopupOpener popupOpenerWinPopup;

    [HideInInspector]
    public PopupOpener popupOpenerSlotPopup;

    [HideInInspector]
    public PopupOpener popupOpenerQuitPopup_GamePlay;
}
