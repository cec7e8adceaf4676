/*
 * Popup hook whose OpenCustom only logs that it opened.
 */
using UnityEngine;

public class ConnectLostPopup : MonoBehaviour {

    public void OpenCustom()
    {
        Debug.Log("ConnectLostPopup / OpenCustom");
    }
}
