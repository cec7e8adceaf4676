/*
 * Stores a level number for a map button and, when clicked, passes it to the world map's
 * level-ball handler.
 */
using UnityEngine;
using UnityEngine.UI;


public class LevelBall : MonoBehaviour
{
    [SerializeField]
    private int levelIndex;
    public int LevelIndex { get { return levelIndex; } set { levelIndex = value; } }

    public void OnClick()
    {
        Debug.Log("OnClick");

        Core.WorldMap().OnClickLevelBall(levelIndex);
    }

}
