/*
 * Holds the world map's popup openers so other scripts can open those popups by reference.
 */
using UnityEngine;
using DG.Tweening;

using UnityEngine.UI;


public class PopupManager_WorldMap : MonoBehaviour
{
    public PopupOpener popupOpenerPlayLevelPopup;

    public PopupOpener popupOpenerQuitPopup_WorldMap;
    public PopupOpener rateMePopup;
}
