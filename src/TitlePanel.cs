/*
 * Only logs a message when Force_Start is called; holds no state.
 */
using UnityEngine;
using Spine;

public class TitlePanel : MonoBehaviour
{
    void Force_Start()
    {
        Debug.Log("TitlePanel / Force_Start");
    }
}
