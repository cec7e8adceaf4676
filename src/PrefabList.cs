/*
 * Loads the ConnectLostPopup prefab from Resources when the component awakes.
 */
using UnityEngine;

public class PrefabList : MonoBehaviour {

    public GameObject connectLostPopupPrefab;
    
    void Awake () {
        connectLostPopupPrefab = Resources.Load ("ConnectLostPopup") as GameObject;
    }
}
