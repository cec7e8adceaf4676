/*
 * Rating prompt: opening it sends a custom event, and each of the three buttons stores 100 under
 * RATE_COMPLETE in PlayerPrefs, sends its own event and closes through the sibling Popup. The sure
 * button also opens a store page, using the iTunes link on iPhone and the Play link on every other
 * platform.
 */
using UnityEngine;

public class PopupRateMe : MonoBehaviour
{
    public PopupRateMe() {
    }
    public static readonly string RATE_COMPLETE = "rate_complete";

    public void OpenCustom()
    {
        Debug.Log ("PopupRateMe / OpenCustom");
        GameUtils.SendCustomEvent ("RATE_ME_POPUP_OPENED");
    }

    public void OnClickClose()
    {
        // The same value is stored whichever button is pressed, so the key records that the prompt
        // was answered, not how.
        PlayerPrefs.SetInt (RATE_COMPLETE, 100);
        GameUtils.SendCustomEvent ("ON_CLICK_RATE_CLOSE");
        gameObject.GetComponent<Popup>().Close();
    }

    public void OnClickSure()
    {
        Debug.Log ("PopupQuitWorldMap / OnClickClose");
        PlayerPrefs.SetInt (RATE_COMPLETE, 100);
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {

            Application.OpenURL("http://itunes.apple.com/app/coin-shower/id0000000000?mt=8");
        }

        else
        {

            Application.OpenURL("http://play.google.com/store/apps/details?id=com.example.coinshower");
        }
        GameUtils.SendCustomEvent ("ON_CLICK_RATE_SURE");
        gameObject.GetComponent<Popup>().Close();
    }

    public void OnClickLater()
    {
        PlayerPrefs.SetInt (RATE_COMPLETE, 100);
        GameUtils.SendCustomEvent ("ON_CLICK_RATE_LATER");
        gameObject.GetComponent<Popup>().Close();
    }
}
