/*
 * Drives the game-play HUD: the wallet and temporary coin labels, the winner and loser character
 * sprites, the enemy's potion icons and five selection buttons. It also manages the pooled coin
 * and bag objects that picture each side's temporary coins. Force_Start spawns those objects into
 * GameData arrays and then calls Force_Restart, which resets labels and button states and runs
 * DisplayCoinUI. The display methods read those arrays, so spawning must come first, and Force_End
 * returns every object to the pool. Buttons are addressed by SelectButtonType for text, colour and
 * sprite, and by the 1-based curSelectedButtonIndex for animator triggers and count refreshes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using PathologicalGames;

public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Enemy potion icons, shown in order up to GameData.enemyPotionCount by DisplayEnemyPotions.
    /// </summary>
    public GameObject[] enemyPotions;

    /// <summary>
    /// Animators of the five selection buttons, picked by curSelectedButtonIndex values 1 to 5.
    /// </summary>
    public Animator selectAni_1;
    public Animator selectAni_2;
    public Animator selectAni_3;
    public Animator selectAni_4;
    public Animator selectAni_5;

    /// <summary>
    /// Background images whose sprite SetSelectButtonColor swaps.
    /// </summary>
    public Image selectBox_1;
    public Image selectBox_2;
    public Image selectBox_3;
    public Image selectBox_4;
    public Image selectBox_5;

    /// <summary>
    /// Number labels of buttons 1 to 4; the fifth button has selectImage_5 instead, which is only
    /// tinted.
    /// </summary>
    public Text selectText_1;
    public Text selectText_2;
    public Text selectText_3;
    public Text selectText_4;
    public Image selectImage_5;

    public Text boosterPriceText;
    public Text shufflePriceText;
    
    public Text coinText;
    public Text tempUserCoinText;
    public Text tempComputerCoinText;

    /// <summary>
    /// Parents of the spawned coin and bag objects; the local positions set in the Create methods
    /// are relative to these roots.
    /// </summary>
    public Transform tempUserCoinRoot;
    public Transform tempComputerCoinRoot;

    public Text potionText;

    public Image heroImg;
    public Image enemyImg;

    public Transform currencyBoard;
    public GameObject coinAddButton;
    public GameObject potionAddButton;

    /// <summary>
    /// 1-based index of the chosen button; the default 0 matches no case in the switch methods, so
    /// triggers and refreshes do nothing until it is set.
    /// </summary>
    public int curSelectedButtonIndex = 0;

    public GameObject recordTextRoot;

    /// <summary>
    /// Call only when no towers are spawned, for example after Force_End, since the Create methods
    /// fill array slots without despawning what they held.
    /// </summary>
    public void Force_Start()
    {
        // 승패기록을 초기화시켜줌 .
        Core.GamePlay().recordManager.InitRecordState();

        // 타워코인을 생성해줌 .
        CreateTowerCoinAllArr();

        // Runs after the spawn so that DisplayCoinUI inside it finds every coin and bag slot
        // filled.
        Force_Restart();
    }

    /// <summary>
    /// Resets the round's view without respawning. It reuses the objects from Force_Start and shows
    /// or hides them from the current temporary coin counts.
    /// </summary>
    public void Force_Restart()
    {
        // 승패기록을 초기화시켜줌 .
        Core.GamePlay().recordManager.InitRecordState();

        // Select Button 에 설정했던 숫자 값 표시 초기화 
        SetSelectButtonNumberInit();

        // Select Button 을 unable 하게 설정
        SetSelectButtonUnable();

        // 코인 UI 표시 
        DisplayCoinUI();
        
        // 캐릭터 Ui 표시 
        SetCharacterBothWin();

        // 상대의 포션 UI 표시
        DisplayEnemyPotions();
    }

    /// <summary>
    /// Returns all coin and bag objects to GamePlayPool; Force_Start must run again before the
    /// display methods are used.
    /// </summary>
    public void Force_End()
    {
        // 승패기록을 초기화시켜줌 .
        Core.GamePlay().recordManager.InitRecordState();

        // 타워 코인 제거 
        ClearTowerCoinAllArr();

        // 타워백 제거 
        ClearTowerBagAllArr();
    }

    /// <summary>
    /// Shows both add buttons; TurnOffAddButtons hides the same pair.
    /// </summary>
    public void TurnOnAddButtons()
    {
        coinAddButton.SetActive(true);
        potionAddButton.SetActive(true);
    }

    public void TurnOffAddButtons()
    {
        coinAddButton.SetActive(false);
        potionAddButton.SetActive(false);
    }

    /// <summary>
    /// Refreshes only the stored wallet labels, while DisplayCoinUI also redraws the temporary
    /// coins and tower images.
    /// </summary>
    public void DisplayUI()
    {
        DisplayPotionText();
        DisplayCoinText();
    }

    public void SetCurrencyBoardForward()
    {
        // In a Unity UI canvas the last sibling draws above the others, so the board covers its
        // siblings.
        currencyBoard.SetAsLastSibling();
    }

    public void SetCurrencyBoardBackward()
    {
        // Puts the board back at sibling slot 6, drawn above lower-indexed siblings and under
        // higher ones.
        currencyBoard.SetSiblingIndex(6);
    }

    private void SetCharacter(bool isUser, CharaterState state)
    {
        Sprite characterSprite = GameUtils.GetCharacterSprite(isUser, state, SceneType.GAME_PLAY);
        if (isUser)
            heroImg.sprite = characterSprite;
        else if (!isUser)
            enemyImg.sprite = characterSprite;
    }

    /// <summary>
    /// The winner keeps the NORMAL face and the loser gets CRY; SetCharacterBothWin shows both as
    /// NORMAL for a fresh round.
    /// </summary>
    public void SetCharacterWinFor(bool isUser)
    {
        if (isUser)
        {
            SetCharacterUserWin();
        }
        else
        {
            SetCharacterEnemyWin();
        }
    }

    private void SetCharacterUserWin()
    {
        SetCharacter(true, CharaterState.NORMAL);
        SetCharacter(false, CharaterState.CRY);
    }

    private void SetCharacterEnemyWin()
    {
        SetCharacter(true, CharaterState.CRY);
        SetCharacter(false, CharaterState.NORMAL);
    }

    public void SetCharacterBothWin()
    {
        SetCharacter(true, CharaterState.NORMAL);
        SetCharacter(false, CharaterState.NORMAL);
    }


    //-----------------------------------------------------------------------------
    // 유저와 컴퓨터 가미는 코인이 담긴 타워 가방 제거 
    //-----------------------------------------------------------------------------
    private void ClearTowerBagAllArr()
    {
        ClearTowerBagUserArr();
        ClearTowerBagComputerArr();
    }

    //-----------------------------------------------------------------------------
    // 유저의 코인이 담긴 타워 가방 배열 제거 
    //-----------------------------------------------------------------------------
    private void ClearTowerBagUserArr()
    {
        // Each entry is despawned and then nulled, so a second clear skips it rather than
        // despawning it twice.
        if (GameData.towerBagUser_arr != null)
        {
            for (int i = 0; i < GameData.towerBagUser_arr.GetLength(0); i++)
            {
                if (GameData.towerBagUser_arr[i] != null)
                {
                    // Same pool name that the Create methods spawn from.
                    PoolManager.Pools["GamePlayPool"].Despawn(GameData.towerBagUser_arr[i].transform);
                    GameData.towerBagUser_arr[i] = null;
                }
            }
        }
    }

    //-----------------------------------------------------------------------------
    // 컴퓨터의 코인이 담긴 타워 가방 배열 제거 
    //-----------------------------------------------------------------------------
    private void ClearTowerBagComputerArr()
    {
        // Same despawn-and-null pass as for the user's bags.
        if (GameData.towerBagComputer_arr != null)
        {
            for (int i = 0; i < GameData.towerBagComputer_arr.GetLength(0); i++)
            {
                if (GameData.towerBagComputer_arr[i] != null)
                {
                    PoolManager.Pools["GamePlayPool"].Despawn(GameData.towerBagComputer_arr[i].transform);
                    GameData.towerBagComputer_arr[i] = null;
                }
            }
        }
    }

    //-----------------------------------------------------------------------------
    // 유저와 컴퓨터의 낱개 코인을 제거
    //-----------------------------------------------------------------------------
    private void ClearTowerCoinAllArr()
    {
        ClearTowerCoinUserArr();
        ClearTowerCoincComputerArr();
    }

    //-----------------------------------------------------------------------------
    // 유저의 낱개 코인 배열 제거 
    //-----------------------------------------------------------------------------
    private void ClearTowerCoinUserArr()
    {
        // Same pass over the user's loose coins; the null check tolerates a partly filled array.
        if (GameData.towerCoinUser_arr != null)
        {
            for (int i = 0; i < GameData.towerCoinUser_arr.GetLength(0); i++)
            {
                if (GameData.towerCoinUser_arr[i] != null)
                {
                    PoolManager.Pools["GamePlayPool"].Despawn(GameData.towerCoinUser_arr[i].transform);
                    GameData.towerCoinUser_arr[i] = null;
                }
            }
        }
    }

    //-----------------------------------------------------------------------------
    // 컴퓨터의 낱개 코인 제거 
    //-----------------------------------------------------------------------------
    private void ClearTowerCoincComputerArr()
    {
        // Same pass over the computer's loose coins.
        if (GameData.towerCoinComputer_arr != null)
        {
            for (int i = 0; i < GameData.towerCoinComputer_arr.GetLength(0); i++)
            {
                if (GameData.towerCoinComputer_arr[i] != null)
                {
                    PoolManager.Pools["GamePlayPool"].Despawn(GameData.towerCoinComputer_arr[i].transform);
                    GameData.towerCoinComputer_arr[i] = null;
                }
            }
        }
    }

    public void DisplayEnemyPotions()
    {
        for (int i = 0; i < enemyPotions.Length; i++)
        {
            // The test i + 1 <= count shows the first enemyPotionCount icons. With a count of 2
            // and three icons, indices 0 and 1 show and 2 hides; zero or less hides all, and a
            // count above the array length shows all.
            if (i + 1 <= GameData.enemyPotionCount)
                enemyPotions[i].SetActive(true);
            else
                enemyPotions[i].SetActive(false);
        }
    }

    //--------------------------------------------------------------------------------
    // UI 표시 
    //--------------------------------------------------------------------------------
    public void DisplayCoinUI()
    {
        // The two image steps index the GameData tower arrays, so CreateTowerCoinAllArr must have
        // filled them beforehand.
        DisplayPotionText();
        DisplayCoinText();
        DisplayTempCoinTextAll();
        DisplayTowerCoinAllImg();
        DisplayTowerBagAllImg();
    }

    //-----------------------------------------------------------------------------
    // 유저와 컴퓨터의 타워 가미 이미지 표시 
    //-----------------------------------------------------------------------------
    public void DisplayTowerBagAllImg()
    {
        DisplayTowerBagUserImg();
        DisplayTowerBagComputerImg();
    }

    //-----------------------------------------------------------------------------
    // 유저의 타워 가방 이미지 표시 
    //-----------------------------------------------------------------------------
    public void DisplayTowerBagUserImg()
    {
        // Integer division: each bag stands for one full tower of coinTowerLength coins. With a
        // length of 10 and 23 temp coins, bagNum is 2, so bags 0 and 1 show and the rest hide.
        int bagNum = GameData.tempCoinUser / GameDefine.coinTowerLength;
        // Walks bagTowerLength slots, so the array needs at least that many spawned entries;
        // SetActive only runs when the state actually changes.
        for (int i = 0; i < GameDefine.bagTowerLength; i++)
        {
            if (i < bagNum)
            {
                if (GameData.towerBagUser_arr[i].gameObject.activeSelf == false)
                    GameData.towerBagUser_arr[i].gameObject.SetActive(true);
            }
            else
            {
                if (GameData.towerBagUser_arr[i].gameObject.activeSelf == true)
                    GameData.towerBagUser_arr[i].gameObject.SetActive(false);
            }
        }
    }

    //-----------------------------------------------------------------------------
    // 컴퓨터의 타워 가방 이미지 표시 
    //-----------------------------------------------------------------------------
    public void DisplayTowerBagComputerImg()
    {
        // Computer side of the same bag count, from tempCoinComputer.
        int bagNum = GameData.tempCoinComputer / GameDefine.coinTowerLength;
        for (int i = 0; i < GameDefine.bagTowerLength; i++)
        {
            if (i < bagNum)
            {
                if (GameData.towerBagComputer_arr[i].gameObject.activeSelf == false)
                    GameData.towerBagComputer_arr[i].gameObject.SetActive(true);
            }
            else
            {
                if (GameData.towerBagComputer_arr[i].gameObject.activeSelf == true)
                    GameData.towerBagComputer_arr[i].gameObject.SetActive(false);
            }
        }
    }

    //-----------------------------------------------------------------------------
    // 유저와 컴퓨터의 낱개 코인 이미지 표시 
    //-----------------------------------------------------------------------------
    public void DisplayTowerCoinAllImg()
    {
        DisplayTowerCoinUserImg();
        DisplayTowerCoinComputerImg();
    }

    //-----------------------------------------------------------------------------
    // 유저의 낱개 코인 이미지 표시 
    //-----------------------------------------------------------------------------
    public void DisplayTowerCoinUserImg()
    {
        // The remainder gives the loose coins above the full towers. With 23 coins and a length of
        // 10 it is 3, so entries 0 to 2 show; an exact multiple shows no loose coins.
        int coinNum = GameData.tempCoinUser % GameDefine.coinTowerLength;
        for (int i = 0; i < GameDefine.coinTowerLength; i++)
        {
            if (i < coinNum)
            {
                if (GameData.towerCoinUser_arr[i].gameObject.activeSelf == false)
                    GameData.towerCoinUser_arr[i].gameObject.SetActive(true);
            }
            else
            {
                if (GameData.towerCoinUser_arr[i].gameObject.activeSelf == true)
                    GameData.towerCoinUser_arr[i].gameObject.SetActive(false);
            }
        }
    }

    //-----------------------------------------------------------------------------
    // 컴퓨터의 낱개 코인 이미지 표시 
    //-----------------------------------------------------------------------------
    public void DisplayTowerCoinComputerImg()
    {
        // Computer side of the same remainder.
        int coinNum = GameData.tempCoinComputer % GameDefine.coinTowerLength;
        for (int i = 0; i < GameDefine.coinTowerLength; i++)
        {
            if (i < coinNum)
            {
                if (GameData.towerCoinComputer_arr[i].gameObject.activeSelf == false)
                    GameData.towerCoinComputer_arr[i].gameObject.SetActive(true);
            }
            else
            {
                if (GameData.towerCoinComputer_arr[i].gameObject.activeSelf == true)
                    GameData.towerCoinComputer_arr[i].gameObject.SetActive(false);
            }
        }
    }

    //-----------------------------------------------------------------------------
    // 유저와 컴퓨터의 타워 코인 배열 생성
    //-----------------------------------------------------------------------------
    public void CreateTowerCoinAllArr()
    {
        // Coins first, then bags. These methods only fill slots, so the four GameData arrays must
        // already be allocated.
        CreateTowerCoinUserArr();
        CreateTowerCoinComputerArr();

        // 유저와 컴퓨터별 타워코인 배열 생성시 같이 하자 . 
        CreateTowerBagUserArr();
        CreateTowerBagComputerArr();
    }

    //-----------------------------------------------------------------------------
    // 유저의 타워 가미배열 생성 
    //-----------------------------------------------------------------------------
    void CreateTowerBagUserArr()
    {
        int bagArrNum = 0;
        // Two rows of ten bags fill slots 0 to 19, row by row.
        for (int j = 0; j < 2; j++)
        {
            for (int k = 0; k < 10; k++)
            {
                // Spawned from the pool the Clear methods despawn into; the user's root puts the
                // bags beside the user's coins.
                Transform xTower = PoolManager.Pools["GamePlayPool"].Spawn("TowerBag");
                xTower.SetParent(tempUserCoinRoot);
                xTower.transform.localScale = new Vector3(1f, 1f, 1f);
                // x runs from -160 to 200 in steps of 40, and the rows sit at y 120 and 190, above
                // the coin stacks, which top out at y 90.
                xTower.transform.localPosition = new Vector3(k * 40 - 160f, j * 70f + 120f, 0f);

                GameData.towerBagUser_arr[bagArrNum] = xTower;

                bagArrNum++;
            }
        }
    }

    //-----------------------------------------------------------------------------
    // 컴퓨터의 타워 가마배열 생성
    //-----------------------------------------------------------------------------
    void CreateTowerBagComputerArr()
    {
        int bagArrNum = 0;
        for (int j = 0; j < 2; j++)
        {
            for (int k = 0; k < 10; k++)
            {
                Transform xTower = PoolManager.Pools["GamePlayPool"].Spawn("TowerBag");
                xTower.SetParent(tempComputerCoinRoot);
                xTower.transform.localScale = new Vector3(1f, 1f, 1f);
                // x is mirrored, running from 160 down to -200, so the computer's bags line up
                // from the opposite side.
                xTower.transform.localPosition = new Vector3(k * -40 + 160f, j * 70f + 120f, 0f);

                GameData.towerBagComputer_arr[bagArrNum] = xTower;

                bagArrNum++;
            }
        }
    }

    //-----------------------------------------------------------------------------
    // 유저의 낱개 코인 배열 생성
    //-----------------------------------------------------------------------------
    void CreateTowerCoinUserArr()
    {
        int coinArrNum = 0;
        // Ten columns of ten coins fill slots 0 to 99. Slot j*10+k is column j at height k, so
        // consecutive slots finish one column before starting the next.
        for (int j = 0; j < 10; j++)
        {
            for (int k = 0; k < 10; k++)
            {
                Transform xTower = PoolManager.Pools["GamePlayPool"].Spawn("TowerCoin");
                xTower.SetParent(tempUserCoinRoot);
                // Coins are scaled to 0.8, against the bags' 1.0.
                xTower.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                // Each coin sits 10 units above the last, so slot 23 (column 2, height 3) lands at
                // (-80, 30).
                xTower.transform.localPosition = new Vector3(j * 40 - 160f, k * 10f, 0f);

                GameData.towerCoinUser_arr[coinArrNum] = xTower;

                coinArrNum++;
            }
        }
    }

    //-----------------------------------------------------------------------------
    // 컴퓨터의 낱개 코인 배열 생성
    //-----------------------------------------------------------------------------
    void CreateTowerCoinComputerArr()
    {
        int coinArrNum = 0;
        for (int j = 0; j < 10; j++)
        {
            for (int k = 0; k < 10; k++)
            {
                Transform xTower = PoolManager.Pools["GamePlayPool"].Spawn("TowerCoin");
                xTower.SetParent(tempComputerCoinRoot);
                xTower.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                // Mirrored columns: slot 23 sits at (80, 30) under the computer's root.
                xTower.transform.localPosition = new Vector3(j * -40 + 160f, k * 10f, 0f);

                GameData.towerCoinComputer_arr[coinArrNum] = xTower;

                coinArrNum++;
            }
        }
    }

    //--------------------------------------------------------------------------------
    // 포션의 수치를 텍스트에 출력해준다. 
    //--------------------------------------------------------------------------------
    public void DisplayPotionText()
    {
        // 우리가 보유한 potion 의 양을 가져온다. 
        int potion = LocalDataManager.Load_POTION();
        // The "#,###" pattern prints an empty string for zero, so zero keeps this literal "0". A
        // value of 1234 prints as 1,234, using the current culture's group separator.
        string potionStr = "0";

        if (potion != 0)
        {
            potionStr = potion.ToString("#,###");
        }

        potionText.text = potionStr;
    }

    //--------------------------------------------------------------------------------
    // 코인의 수치를 텍스트에 출력해준다. 
    //--------------------------------------------------------------------------------
    public void DisplayCoinText()
    {
        // 우리가 보유한 코인의 양을 가져온다. 
        int coin = LocalDataManager.Load_COIN();
        // Same zero guard as in DisplayPotionText.
        string coinStr = "0";

        if (coin != 0)
            coinStr = coin.ToString("#,###");

        coinText.text = coinStr;
    }

    //--------------------------------------------------------------------------------
    // 빅윈 승리 직후의 코인 수량을 출력해준다.
    //--------------------------------------------------------------------------------
    public void DisplayCoinTextForBigWin()
    {
        // Shows GameData.bigWinCoin rather than the stored coin value.
        coinText.text = GameData.bigWinCoin.ToString("#,###");
    }

    //--------------------------------------------------------------------------------
    // 유저의 임시 코인을 출력해준다. 
    //--------------------------------------------------------------------------------
    public void DisplayTempUserCoinText()
    {
        // "#,##0" always keeps one digit, so zero prints "0" without a guard.
        tempUserCoinText.text = GameData.tempCoinUser.ToString("#,##0");
    }

    //-----------------------------------------------------------------------------
    // 컴터의 임시 코인을 출력해준다.
    //-----------------------------------------------------------------------------
    public void DisplayTempComputerCoinText()
    {
        tempComputerCoinText.text = GameData.tempCoinComputer.ToString("#,##0");
    }

    //-----------------------------------------------------------------------------
    // 유저와 컴퓨터의 임시 코인들을 출력해준다.
    //-----------------------------------------------------------------------------
    public void DisplayTempCoinTextAll()
    {
        DisplayTempUserCoinText();
        DisplayTempComputerCoinText();
    }


    //-------------------------------------------------------------
    // 선택버튼들의 숫자 레이블을 초기값으로 세팅해줌 .
    //-------------------------------------------------------------
    void SetSelectButtonNumberInit()
    {
        // getCount slots 0 to 2 feed buttons 1 to 3.
        SetSelectButtonText(SelectButtonType.SELECT_1, GameData.getCount[0].ToString());
        SetSelectButtonText(SelectButtonType.SELECT_2, GameData.getCount[1].ToString());
        SetSelectButtonText(SelectButtonType.SELECT_3, GameData.getCount[2].ToString());
        // The item count label is filled only while it is empty, so a restart keeps the number it
        // already shows.
        if (selectText_4.text.Equals(string.Empty))
            SetSelectButtonText(SelectButtonType.SELECT_4, GameUtils.GetItemNum().ToString());
    }

    //-------------------------------------------------------------
    // 부스트 버튼의 가격을 설정함 . 
    //-------------------------------------------------------------
    public void SetBoostButtonNumber(int price)
    {
        // Plain ToString, so the price has no digit grouping.
        boosterPriceText.text = price.ToString();
    }

    //-------------------------------------------------------------
    // 셔플 버튼의 숫자 레이블을 셔플 가격으로 수정해줌 . 
    //-------------------------------------------------------------
    public void SetShuffleButtonNumber()
    {
        // The shuffle price label is always set to the fixed text "2".
        shufflePriceText.text = "2";
    }

    //-------------------------------------------------------------
    // 선택버튼들을 비활성화 하게 하는 함수 . 
    //-------------------------------------------------------------
    public void SetSelectButtonUnable()
    {
        // Greys all five boxes and labels; button 5 has no outline, so only its image tint
        // changes.
        SetSelectButtonColor(SelectButtonType.SELECT_1, ButtonColor.GREY);
        SetSelectButtonColor(SelectButtonType.SELECT_2, ButtonColor.GREY);
        SetSelectButtonColor(SelectButtonType.SELECT_3, ButtonColor.GREY);
        SetSelectButtonColor(SelectButtonType.SELECT_4, ButtonColor.GREY);
        SetSelectButtonColor(SelectButtonType.SELECT_5, ButtonColor.GREY);

        SetSelectButtonTextColor(SelectButtonType.SELECT_1, GameDefine.greyColor, GameDefine.darkGreyColor);
        SetSelectButtonTextColor(SelectButtonType.SELECT_2, GameDefine.greyColor, GameDefine.darkGreyColor);
        SetSelectButtonTextColor(SelectButtonType.SELECT_3, GameDefine.greyColor, GameDefine.darkGreyColor);
        SetSelectButtonTextColor(SelectButtonType.SELECT_4, GameDefine.greyColor, GameDefine.darkGreyColor);
        SetSelectButtonTextColor(SelectButtonType.SELECT_5, GameDefine.greyColor, GameDefine.greyColor);
    }

    //-------------------------------------------------------------
    // 선택버튼들을 활성화 하게 하는 함수 . 
    //-------------------------------------------------------------
    public void SetSelectButtonAble()
    {
        // Only buttons 1 to 3 are restored here; buttons 4 and 5 take their state from
        // RefreshItemButton and RefreshShuffleButton.
        SetSelectButtonColor(SelectButtonType.SELECT_1, ButtonColor.ROSE);
        SetSelectButtonColor(SelectButtonType.SELECT_2, ButtonColor.ROSE);
        SetSelectButtonColor(SelectButtonType.SELECT_3, ButtonColor.ROSE);

        SetSelectButtonTextColor(SelectButtonType.SELECT_1, GameDefine.lightYellowColor, GameDefine.darkPinkColor);
        SetSelectButtonTextColor(SelectButtonType.SELECT_2, GameDefine.lightYellowColor, GameDefine.darkPinkColor);
        SetSelectButtonTextColor(SelectButtonType.SELECT_3, GameDefine.lightYellowColor, GameDefine.darkPinkColor);
    }

    //-------------------------------------------
    // 선택 버튼의 변경할 문자열을 설정한다. 
    //-------------------------------------------

    // text 설정 . 
    public void SetSelectButtonText(SelectButtonType type, string text)
    {
        // SELECT_5 has no text label, so it matches no case and the call changes nothing.
        switch (type)
        {
            case SelectButtonType.SELECT_1:
                selectText_1.text = text;
                break;
            case SelectButtonType.SELECT_2:
                selectText_2.text = text;
                break;
            case SelectButtonType.SELECT_3:
                selectText_3.text = text;
                break;
            case SelectButtonType.SELECT_4:
                selectText_4.text = text;
                break;
        }
    }

    //-------------------------------------------
    // 선택 버튼의 글씨와 테두리 색을 설정한다.
    //-------------------------------------------

    // 선택버튼들의 글씨 폰트와 테두리 색깔 설정 . 
    public void SetSelectButtonTextColor(SelectButtonType type, Color textColor, Color outlineColor)
    {
        switch (type)
        {
            case SelectButtonType.SELECT_1:
                selectText_1.color = textColor;
                // Each label needs an Outline component, or GetComponent returns null and this
                // assignment throws.
                selectText_1.GetComponent<Outline>().effectColor = outlineColor;
                break;
            case SelectButtonType.SELECT_2:
                selectText_2.color = textColor;
                selectText_2.GetComponent<Outline>().effectColor = outlineColor;
                break;
            case SelectButtonType.SELECT_3:
                selectText_3.color = textColor;
                selectText_3.GetComponent<Outline>().effectColor = outlineColor;
                break;
            case SelectButtonType.SELECT_4:
                selectText_4.color = textColor;
                selectText_4.GetComponent<Outline>().effectColor = outlineColor;
                break;
            case SelectButtonType.SELECT_5:
                // outlineColor is not used for button 5; textColor becomes the image tint.
                selectImage_5.color = textColor;
                break;
        }
    }

    //-------------------------------------------
    // 선택 버튼의 변경할 색을 설정한다. 
    //-------------------------------------------

    // 선택버튼들의 색깔 종류 설정 . 
    public void SetSelectButtonColor(SelectButtonType type, ButtonColor color)
    {
        // Stays null for an unmapped type, which skips the sprite change below.
        Image selectBox = null;

        switch (type)
        {
            case SelectButtonType.SELECT_1:
                selectBox = selectBox_1;
                break;
            case SelectButtonType.SELECT_2:
                selectBox = selectBox_2;
                break;
            case SelectButtonType.SELECT_3:
                selectBox = selectBox_3;
                break;
            case SelectButtonType.SELECT_4:
                selectBox = selectBox_4;
                break;
            case SelectButtonType.SELECT_5:
                selectBox = selectBox_5;
                break;
        }

        if (selectBox != null)
        {
            // Each colour maps to a sprite held in the game-play sprite pool; a colour with no
            // case leaves the sprite unchanged.
            switch (color)
            {
                case ButtonColor.BLUE:
                    selectBox.sprite = Core.GamePlay().spritePool.buttonBlue;
                    break;
                case ButtonColor.GREEN:
                    selectBox.sprite = Core.GamePlay().spritePool.buttonGreen;
                    break;
                case ButtonColor.PINK:
                    selectBox.sprite = Core.GamePlay().spritePool.buttonPink;
                    break;
                case ButtonColor.ROSE:
                    selectBox.sprite = Core.GamePlay().spritePool.buttonRose;
                    break;
                case ButtonColor.YELLOW:
                    selectBox.sprite = Core.GamePlay().spritePool.buttonYellow;
                    break;
                case ButtonColor.GREY:
                    selectBox.sprite = Core.GamePlay().spritePool.buttonGrey;
                    break;
                case ButtonColor.PURPLE_LIGHT:
                    selectBox.sprite = Core.GamePlay().spritePool.buttonPurpleLight;
                    break;
                default:
                    break;
            }
        }
    }

    //----------------------------------------------------------
    // anim trigger
    //----------------------------------------------------------
    public void SetCurSelectedButtonIndex(int index)
    {
        // Expects 1 to 5, matching the cases in the switches below.
        curSelectedButtonIndex = index;
    }

    public void SetTriggerAtCurSelectedButton(string ani)
    {
        // An index of 0 or above 5 fires nothing.
        switch (curSelectedButtonIndex)
        {
            case 1:
                selectAni_1.SetTrigger(ani);
                break;
            case 2:
                selectAni_2.SetTrigger(ani);
                break;
            case 3:
                selectAni_3.SetTrigger(ani);
                break;
            case 4:
                selectAni_4.SetTrigger(ani);
                break;
            case 5:
                selectAni_5.SetTrigger(ani);
                break;
        }
    }

    /// <summary>
    /// Coroutine, so start it with StartCoroutine. It sets Enter on all five animators and resets
    /// it after 0.2 seconds, so a trigger not consumed by then does not linger and fire on a later
    /// transition.
    /// </summary>
    public IEnumerator ResetAllTrigger()
    {
        selectAni_1.SetTrigger(GameDefine.Enter);
        selectAni_2.SetTrigger(GameDefine.Enter);
        selectAni_3.SetTrigger(GameDefine.Enter);
        selectAni_4.SetTrigger(GameDefine.Enter);
        selectAni_5.SetTrigger(GameDefine.Enter);

        yield return new WaitForSeconds(0.2f);

        selectAni_1.ResetTrigger(GameDefine.Enter);
        selectAni_2.ResetTrigger(GameDefine.Enter);
        selectAni_3.ResetTrigger(GameDefine.Enter);
        selectAni_4.ResetTrigger(GameDefine.Enter);
        selectAni_5.ResetTrigger(GameDefine.Enter);
    }

    public void SetTriggerAtItemButton(string ani)
    {
        // Button 4 is the item button, so its animator fires whatever curSelectedButtonIndex
        // holds.
        selectAni_4.SetTrigger(ani);
    }

    public void RefreshCurSelectedGetCount()
    {
        // Only buttons 1 to 3 hold a count, and a new random number goes into getCount[index - 1].
        // RefreshCurSelectedButton must run afterwards to show it.
        switch (curSelectedButtonIndex)
        {
            case 1:
                GameData.getCount[0] = GameUtils.GetRandomNumForSelectButtons();
                break;
            case 2:
                GameData.getCount[1] = GameUtils.GetRandomNumForSelectButtons();
                break;
            case 3:
                GameData.getCount[2] = GameUtils.GetRandomNumForSelectButtons();
                break;
        }
    }

    public void RefreshCurSelectedButton()
    {
        // Copies getCount[index - 1] into the matching label; buttons 4 and 5 are refreshed by
        // their own methods.
        switch (curSelectedButtonIndex)
        {
            case 1:
                SetSelectButtonText(SelectButtonType.SELECT_1, GameData.getCount[0].ToString());
                break;
            case 2:
                SetSelectButtonText(SelectButtonType.SELECT_2, GameData.getCount[1].ToString());
                break;
            case 3:
                SetSelectButtonText(SelectButtonType.SELECT_3, GameData.getCount[2].ToString());
                break;
        }
    }

    public void RefreshItemButton(bool isEabled = true)
    {
        if (isEabled)
        {
            // When enabled, the box is purple only if the boost condition holds, but the text
            // keeps the enabled yellow-on-purple colours either way.
            if (GameUtils.CheckConditionForBoostButtonUse())
            {
                SetSelectButtonColor(SelectButtonType.SELECT_4, ButtonColor.PURPLE_LIGHT);
            }
            else
                SetSelectButtonColor(SelectButtonType.SELECT_4, ButtonColor.GREY);

            SetSelectButtonTextColor(SelectButtonType.SELECT_4, GameDefine.lightYellowColor, GameDefine.darkPurpleColor);
            // Count and price are written in both branches, so these labels stay current even
            // while the button is greyed.
            SetSelectButtonText(SelectButtonType.SELECT_4, GameUtils.GetItemNum().ToString());
            SetBoostButtonNumber(GameUtils.CalculateCurrentBoostPrice());
        }
        else
        {
            SetSelectButtonColor(SelectButtonType.SELECT_4, ButtonColor.GREY);
            SetSelectButtonTextColor(SelectButtonType.SELECT_4, GameDefine.greyColor, GameDefine.darkGreyColor);
            SetSelectButtonText(SelectButtonType.SELECT_4, GameUtils.GetItemNum().ToString());
            SetBoostButtonNumber(GameUtils.CalculateCurrentBoostPrice());
        }
    }

    public void RefreshShuffleButton(bool isEabled = true)
    {
        if (isEabled)
        {
            // Enabled and usable gives a purple box with a white image; otherwise the box and
            // image are grey.
            if (GameUtils.CheckConditionForShuffleButtonUse())
            {
                SetSelectButtonColor(SelectButtonType.SELECT_5, ButtonColor.PURPLE_LIGHT);
                SetSelectButtonTextColor(SelectButtonType.SELECT_5, Color.white, Color.white);
            }
            else
            {
                SetSelectButtonColor(SelectButtonType.SELECT_5, ButtonColor.GREY);
                SetSelectButtonTextColor(SelectButtonType.SELECT_5, GameDefine.greyColor, GameDefine.greyColor);
            }
        }
        else
        {
            SetSelectButtonColor(SelectButtonType.SELECT_5, ButtonColor.GREY);
            SetSelectButtonTextColor(SelectButtonType.SELECT_5, GameDefine.greyColor, GameDefine.greyColor);
        }
        // Runs after every branch and resets the price label.
        SetShuffleButtonNumber();
    }
}
