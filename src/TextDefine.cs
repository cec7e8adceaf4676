/*
 * Holds the turn banner strings as static fields shared game-wide.
 */
using UnityEngine;

public class TextDefine : MonoBehaviour {

    public static string YOUR_TURN = "YOUR TURN";
    public static string ENEMY_S_TURN = "ENEMY TURN";
}
