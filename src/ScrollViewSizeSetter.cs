/*
 * Sets the attached RectTransform's height to 1080 scaled by the screen's height-to-width ratio,
 * keeping its width.
 */
using UnityEngine;


public class ScrollViewSizeSetter : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        int maxHeight = 1080 * Screen.height / Screen.width;
        GetComponent<RectTransform>().sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x, maxHeight);
    }
}
