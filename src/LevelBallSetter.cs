/*
 * Rebuilds the world map's ten level buttons for the stage in view. Force_Start despawns the
 * previous buttons into the "WorldMapPool" pool and allocates a new ten-slot array. It then spawns
 * one button per slot, picking the prefab by comparing that slot's level with the saved GID, and
 * finally scrolls the content by the ball index held in GameData. levelBallPos and controller are
 * indexed by slot, so each needs ten entries.
 */
using UnityEngine;
using UnityEngine.UI;
using PathologicalGames;
using DG.Tweening;

public class LevelBallSetter : MonoBehaviour
{
    public Transform[] levelBallPos; 

    public Transform[] levelBall;   

    public Transform levels;        // 부모 오브젝트

    public Transform content;

    public AnimatorOverrideController[] controller;

    public void Force_Start()
    {
        Debug.Log("LevelBallSetter / Force_Start");
        ClearAllLevelBall();
        CreateAllLevelBall();

        SetStage();
        SetContentPosY(); // Index에 따라 스크롤뷰의 콘텐츠 포지션을 동적으로 바꿔줌.
    }

    private void CreateAllLevelBall()
    {
        // Ten slots match the loop in SetStage; ClearAllLevelBall returns these to the pool on the
        // next rebuild.
        levelBall = new Transform[10];
    }

    private void ClearAllLevelBall()
    {
        if(levelBall != null)
        {
            for (int i = 0; i < levelBall.GetLength(0); i++)
            {
                if (levelBall[i] != null)
                {
                    PoolManager.Pools["WorldMapPool"].Despawn(levelBall[i]);
                    levelBall[i] = null;
                }
            }
        }
    }

    private void SetStage()
    {
        int currentStage = GameUtils.GetCurrentStageByGid();
        int currentLevel = LocalDataManager.Load_GID();

        // 하단의 레벨볼부터 생성
        for (int i = 0; i < 10; i++)
        {
            int index = GameUtils.GetLevelIndexByLevelBallArrIndex(i , GameData.currentViewStage);

            Transform tempLevelBall = null;

            // The three comparisons cover every integer, so a prefab is always spawned: the saved
            // level gets "HeadmostLevel", higher levels "UnlockLevel" and lower ones "OpenLevel".
            if (index == currentLevel)
            {
                tempLevelBall = PoolManager.Pools["WorldMapPool"].Spawn("HeadmostLevel");
            }
            else if (index > currentLevel)
            {
                tempLevelBall = PoolManager.Pools["WorldMapPool"].Spawn("UnlockLevel");
            }
            else if (index < currentLevel)
            {
                tempLevelBall = PoolManager.Pools["WorldMapPool"].Spawn("OpenLevel");
            }

            tempLevelBall.SetParent(levels);
            tempLevelBall.position = levelBallPos[i].position;
            tempLevelBall.localEulerAngles = levelBallPos[i].localEulerAngles;
            tempLevelBall.GetComponent<LevelBall>().LevelIndex = index;
            tempLevelBall.GetComponent<Animator>().runtimeAnimatorController = controller[i];

            // Only prefabs with a "Text" child show the level number.
            Transform textChild = tempLevelBall.transform.FindChild("Text");
            if(textChild != null)
            {
                tempLevelBall.transform.FindChild("Text").GetComponent<Text>().text = index.ToString();
            }

            levelBall[i] = tempLevelBall;
        }
    }

    private void SetContentPosY()
    {
        // Each ball index moves the content by 188.8 units; e.g. index 0 gives y = 944 and index 5
        // gives y = 0.
        float y = 944f - (GameData.currentViewLevelBallArrIndex * 188.8f);
        content.localPosition = new Vector3(0, y , 0);
    }
}
