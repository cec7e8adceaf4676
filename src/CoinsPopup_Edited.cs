/*
 * Runs the coin shop popup with six rows: a rewarded video, two free timed rewards, and three
 * offers paid in potions. Awake links each row's headline, price label and button image from the
 * `item` transforms. OpenCustom fills amounts and prices scaled by the headmost level fee, and a
 * coroutine redraws the two free-reward countdowns once per second while the popup is enabled.
 * Click handlers check the potion balance or the cooldown, save the change through
 * LocalDataManager and start a coin flight effect through UIEffectManager. Ad callbacks, Close and
 * OnDisable hand UI state back to the UI manager of the active scene, chosen by scene name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CoinsPopup_Edited : MonoBehaviour {

    /// <summary>
    /// Offer rows in display order. Indices 0 to 5 are each handled by fixed code below, so the
    /// popup needs at least six rows.
    /// </summary>
    public Transform[] item;
    public Text[] productInfoText;
    public Text[] priceText;
    public Image[] buttonImage;

    /// <summary>
    /// Coins given per row and potion cost per row. SetProductInfo fills them and the click
    /// handlers read them, so OpenCustom must run before any purchase; until then Awake leaves them
    /// all zero.
    /// </summary>
    public int[] productArr;
    public int[] priceArr;
    
    /// <summary>
    /// Prevents a second countdown coroutine. It turns true on the coroutine's first step, which
    /// runs inside StartCoroutine, and false again in OnDisable.
    /// </summary>
    bool isCoroutineRunning;
    
    public Sprite greyButtonSpr;
    public Sprite greenButtonSpr;
    public Sprite turquoiseButtonSpr;

    /// <summary>
    /// True from the moment a video is requested until Success or Fail runs, which blocks repeated
    /// taps on the ad row. OnEnable also clears it, so a reopened popup is not stuck if no callback
    /// came.
    /// </summary>
    bool IsAdsShowing;

    /// <summary>
    /// Creates fresh reference arrays sized to `item`, then finds each row's children by the fixed
    /// names HeadlineText, BuyButton/PriceText and BuyButton/Button. A row missing one of these
    /// throws here.
    /// </summary>
    void Awake()
    {
        productInfoText = new Text[item.Length];
        priceText = new Text[item.Length];
        buttonImage = new Image[item.Length];
        productArr = new int[item.Length];
        priceArr = new int[item.Length];

        for (int i = 0; i < item.Length; ++i)
        {
            if (productInfoText[i] == null) {
                productInfoText[i] = item[i].FindChild("HeadlineText").GetComponent<Text>();
            }

            if (priceText[i] == null) {
                priceText[i] = item[i].FindChild("BuyButton").FindChild("PriceText").GetComponent<Text>();
            }

            if (buttonImage[i] == null) {
                buttonImage[i] = item[i].FindChild("BuyButton").FindChild("Button").GetComponent<Image>();
            }
        }

        // Sprites not assigned in the inspector are loaded from Resources.
        if (greyButtonSpr == null) {
            greyButtonSpr = Resources.Load<Sprite>("BasicButtons/GreyBasic");
        }

        if (greenButtonSpr == null) {
            greenButtonSpr = Resources.Load<Sprite>("BasicButtons/GreenBasic");    
        }

        if(turquoiseButtonSpr == null) {
            turquoiseButtonSpr = Resources.Load<Sprite>("BasicButtons/TurquoiseBasic");
        }
    }
    

    /// <summary>
    /// Starts the countdown only when none is running. The first redraw comes one second after
    /// enabling.
    /// </summary>
    void OnEnable()
    {
        IsAdsShowing = false;

        if (!isCoroutineRunning) {
            StartCoroutine(DisplayTime_Coroutine());
        }
    }

    /// <summary>
    /// Ad callback for a finished video. It re-tints the ad button for the next video and starts a
    /// coin effect that carries productArr[0], which is twice the level fee.
    /// </summary>
    void Success()
    {
        IsAdsShowing = false;

        Debug.Log("CoinsPopup_Edited / Success");
        GameUtils.SendCustomEvent("COIN_ADS_SUCCESS");
        RefreshAdsButton();

        Vector3 effectStartPos = GameUtils.GetUIEffectStartPos(); // 코인 UI effect 출발지점
        object[] effectParms = GameUtils.MakeParmsForUIEffect(effectStartPos, UIEffect_Type.COIN, 8, productArr[0]);
        StartCoroutine(UIEffectManager.Instance().CreateCoinUIEffect_Coroutine(effectParms));
    }

    /// <summary>
    /// Ad callback for a failed video. It grants nothing, and only clears the flag, sends an event
    /// and re-tints the button.
    /// </summary>
    void Fail()
    {
        IsAdsShowing = false;

        Debug.Log("CoinsPopup_Edited / Fail");
        GameUtils.SendCustomEvent("COIN_ADS_FAIL");
        RefreshAdsButton();
    }

    /// <summary>
    /// StopAllCoroutines ends the countdown and also any coin effect coroutine started from this
    /// component. Clearing the flag lets the next OnEnable start a fresh countdown.
    /// </summary>
    void OnDisable()
    {
        Debug.Log("CoinsPopup_Edited / OnDisable");

        StopAllCoroutines();
        isCoroutineRunning = false;
        SetCurrencyBoardBackward();
    }

    void SetCurrencyBoardForward()
    {
        if (SceneManager.GetActiveScene().name == "WorldMap") {
            Core.WorldMap().uiManager_WorldMap.SetCurrencyBoardForward();
        }
        else if (SceneManager.GetActiveScene().name == "GamePlay") {
            Core.GamePlay().uiManager.SetCurrencyBoardForward();
        }
    }

    /// <summary>
    /// While another popup is still active, the board is brought forward instead so it stays above
    /// that popup. It goes back only when no popups are active. Scenes other than WorldMap and
    /// GamePlay are left alone.
    /// </summary>
    void SetCurrencyBoardBackward()
    {
        if (PopupManager.GetActivePopupCount() > 0)
        {
            Debug.Log("Exception /  potion / back / popup is not disapeared yet ");
            SetCurrencyBoardForward();
            return;
        }

        if (SceneManager.GetActiveScene().name == "WorldMap") {
            Core.WorldMap().uiManager_WorldMap.SetCurrencyBoardBackward();
        }
        else if (SceneManager.GetActiveScene().name == "GamePlay") {
            Core.GamePlay().uiManager.SetCurrencyBoardBackward();
        }
    }

    /// <summary>
    /// Called each second by the countdown. Row 1's label is whatever MakeTextFromInt makes of the
    /// stored wait, with "Free" as the ready text. CheckButtonColor receives that label to choose
    /// between the turquoise and grey sprites.
    /// </summary>
    void DisplayFreeCoinSmallTime()
    {
        int timeInterval = LocalDataManager.Load_FREE_COIN_TIME_SMALL();
        string str = GameUtils.MakeTextFromInt(timeInterval, "Free");

        priceText[1].text = str;
        GameUtils.CheckButtonColor(buttonImage[1], str, "Free", turquoiseButtonSpr, greyButtonSpr);
    }

    /// <summary>
    /// Same as the small timer, but for row 2 and the large free-reward timer.
    /// </summary>
    void DisplayFreeCoinLargeTime()
    {
        int timeInterval = LocalDataManager.Load_FREE_COIN_TIME_LARGE();
        string str = GameUtils.MakeTextFromInt(timeInterval, "Free");

        priceText[2].text = str;
        GameUtils.CheckButtonColor(buttonImage[2], str, "Free", turquoiseButtonSpr, greyButtonSpr);
    }

    /// <summary>
    /// Loops until the component's coroutines are stopped. It waits before each redraw, so the
    /// labels set by SetProductInfo stay unchanged for the first second.
    /// </summary>
    IEnumerator DisplayTime_Coroutine()
    {
        isCoroutineRunning = true;
        
        while (true) {

            yield return new WaitForSeconds(1.0f);

            DisplayFreeCoinSmallTime();
            DisplayFreeCoinLargeTime();
        }
    }

    /// <summary>
    /// Entry point when the popup opens. It greys every button first, then SetProductInfo recolours
    /// the rows it handles, then the currency board is raised.
    /// </summary>
    public void OpenCustom()
    {
        SetDefaultButtonImage();
        SetProductInfo();
        SetCurrencyBoardForward();
    }

    void SetDefaultButtonImage()
    {
        for (int i = 0; i < item.Length; ++i) {
            buttonImage[i].sprite = greyButtonSpr;
        }
    }


    /// <summary>
    /// Row 0 is turquoise only while VideoAdsManager reports a video ready. This is checked again
    /// after every ad result.
    /// </summary>
    void RefreshAdsButton()
    {
        if (VideoAdsManager.Instance().IsReady()) {
            buttonImage[0].sprite = turquoiseButtonSpr;
        }
        else {
            buttonImage[0].sprite = greyButtonSpr;
        }
    }

    /// <summary>
    /// int.Parse throws if GetHeadmostLevelGameFee returns text that is not an integer. With a fee
    /// of 100, the rows give 200, 100, 200, 1,000, 2,200 and 3,600 coins, and the last three cost
    /// 10, 20 and 30 potions.
    /// </summary>
    void SetProductInfo()
    {
        int headmostLevelFee = int.Parse(GameUtils.GetHeadmostLevelGameFee());

        for (int i = 0; i < item.Length; ++i)
        {
            // Rows past index 5 match no case, so they keep this label and an amount of 0.
            string buttonStr = "$"; 
            int curPotion = LocalDataManager.Load_POTION();

            switch (i)
            {
                case 0: // Ads

                    productArr[i] = headmostLevelFee * 2;
                    priceArr[i] = 0;
                    buttonStr = "Ads";
                    RefreshAdsButton();

                    break;

                case 1: // sub

                    productArr[i] = headmostLevelFee * 1;
                    priceArr[i] = 0;
                    int timeInterval = LocalDataManager.Load_FREE_COIN_TIME_SMALL();
                    buttonStr = GameUtils.MakeTextFromInt(timeInterval, "Free");
                    GameUtils.CheckButtonColor(buttonImage[i], buttonStr, "Free", turquoiseButtonSpr, greyButtonSpr);
                    break;

                case 2: // sub

                    productArr[i] = headmostLevelFee * 2;
                    priceArr[i] = 0;
                    int timeInterval2 = LocalDataManager.Load_FREE_COIN_TIME_LARGE();
                    buttonStr = GameUtils.MakeTextFromInt(timeInterval2, "Free");
                    GameUtils.CheckButtonColor(buttonImage[i], buttonStr, "Free", turquoiseButtonSpr, greyButtonSpr);
                    break;

                case 3:

                    productArr[i] = headmostLevelFee * 10;
                    priceArr[i] = 10;
                    buttonStr = priceArr[i].ToString();
                    buttonImage[i].sprite = greenButtonSpr;

                    break;

                case 4:

					productArr[i] = headmostLevelFee * 22;
                    priceArr[i] = 20;
                    buttonStr = priceArr[i].ToString();
                    buttonImage[i].sprite = greenButtonSpr;

                    break;

                case 5:

					productArr[i] = headmostLevelFee * 36;
                    priceArr[i] = 30;
                    buttonStr = priceArr[i].ToString();
                    buttonImage[i].sprite = greenButtonSpr;

                    break;
            }

            // The "#,###" format adds thousands separators, so 2200 shows as " x 2,200". An amount
            // of 0 prints no digits.
            productInfoText[i].text = " x " + productArr[i].ToString("#,###");
            priceText[i].text = buttonStr;
        }
    }

    /// <summary>
    /// Static helper that asks the active scene's UI manager to redraw its UI. It does nothing in
    /// any other scene.
    /// </summary>
    public static void DisplayUI()
    {
        if (SceneManager.GetActiveScene().name == "WorldMap")
        {
            Core.WorldMap().uiManager_WorldMap.DisplayUI();
        }
        else if (SceneManager.GetActiveScene().name == "GamePlay")
        {
            Core.GamePlay().uiManager.DisplayUI();
        }
    }
    
    /// <summary>
    /// Ad row. A tap is ignored while a UI effect plays, when no video is ready, or while a video
    /// is already showing. Both ad managers get this popup's Success and Fail by assignment before
    /// Play runs, which replaces any handlers set earlier.
    /// </summary>
    public void OnClickItem_1()
    {
        Debug.Log("OnClickItem_1");

        if (GameUtils.IsUIEffect()) {
            return;
        }

        if (VideoAdsManager.Instance().IsReady()) {

            if (IsAdsShowing) {
                return;
            }

            IsAdsShowing = true;
            GameUtils.SendShopEvent(1, 1);
            VunglePlayManager.Instance().onSuccess = new VunglePlayManager.callback_success(Success);
            VunglePlayManager.Instance().onFail = new VunglePlayManager.callback_fail(Fail);
            UnityAdsManager.Instance().onSuccess = new UnityAdsManager.CallbackUnityAdsSuccess(Success);
            UnityAdsManager.Instance().onFail = new UnityAdsManager.CallbackkUnityAdsFail(Fail);
            VideoAdsManager.Instance().Play();
        }
    }

    /// <summary>
    /// Free small reward. It works only when the stored wait is 0 or less; it then saves the full
    /// waiting time and the current time as the refill point and plays an effect with
    /// productArr[1]. Taps during the cooldown do nothing.
    /// </summary>
    public void OnClickItem_2()
    {
        Debug.Log("OnClickItem_2");

        if (GameUtils.IsUIEffect()) {
            return;
        }

        int timeInterval = LocalDataManager.Load_FREE_COIN_TIME_SMALL();

        if (timeInterval <= 0) {

            GameUtils.SendShopEvent(1, 2);

            LocalDataManager.Save_FREE_COIN_TIME_SMALL(GameDefine.freeCoinSmallWaitingTime);
            Debug.Log("!!!!!!! SAVE POINT By BUY / Save_FREE_COIN_TIME_SMALL");
            LocalDataManager.Save_LAST_REFILL_TIME_FOR_FREE_COIN_SMALL(GameUtils.GetNowTime());

            Vector3 effectStartPos = GameUtils.GetUIEffectStartPos(); // 코인 UI effect 출발지점
            object[] effectParms = GameUtils.MakeParmsForUIEffect(effectStartPos, UIEffect_Type.COIN, 6, productArr[1]);
            StartCoroutine(UIEffectManager.Instance().CreateCoinUIEffect_Coroutine(effectParms));
        }
    }

    /// <summary>
    /// Free large reward. It follows the same flow as the small one, using the large timer and
    /// productArr[2].
    /// </summary>
    public void OnClickItem_3()
    {
        Debug.Log("OnClickItem_3");

        if (GameUtils.IsUIEffect()) {
            return;
        }

        int timeInterval = LocalDataManager.Load_FREE_COIN_TIME_LARGE();

        if (timeInterval <= 0) {

            GameUtils.SendShopEvent(1, 3);

            LocalDataManager.Save_FREE_COIN_TIME_LARGE(GameDefine.freeCoinLargeWaitingTime);
            Debug.Log("!!!!!!! SAVE POINT By BUY / Save_FREE_COIN_TIME_LARGE");
            LocalDataManager.Save_LAST_REFILL_TIME_FOR_FREE_COIN_LARGE(GameUtils.GetNowTime());

            Vector3 effectStartPos = GameUtils.GetUIEffectStartPos(); // 코인 UI effect 출발지점
            object[] effectParms = GameUtils.MakeParmsForUIEffect(effectStartPos, UIEffect_Type.COIN, 8, productArr[2]);
            StartCoroutine(UIEffectManager.Instance().CreateCoinUIEffect_Coroutine(effectParms));
        }
    }

    /// <summary>
    /// Row 3, paid in potions. The balance check comes before the effect check, so a short balance
    /// opens the linked popup even while an effect plays. That popup is then fetched as
    /// PotionsPopup_Edited and its add buttons are turned off.
    /// </summary>
    public void OnClickItem_4()
    {
        Debug.Log("OnClickItem_4");

        int curPotion = LocalDataManager.Load_POTION();

        if (priceArr[3] > curPotion) {

            Debug.Log("exception / not enough potion. item 4");
            GameUtils.SendCustomEvent("LACK_OF_POTION_FOR_COIN_4");

            GetComponent<PopupOpener>().OpenPopup();
            PotionsPopup_Edited potionsPopup = PopupManager.GetPopup<PotionsPopup_Edited>();
            if (potionsPopup != null) {
                potionsPopup.TurnOffAddButtons();
            }

            return;
        }

        if (GameUtils.IsUIEffect()) {
            return;
        }

        GameUtils.SendShopEvent(1, 4);

        // The effect starts before the new balance is saved. The balance then drops by priceArr[3]
        // (10 with the table above), and the scene's potion label is redrawn.
        Vector3 effectStartPos = GameUtils.GetUIEffectStartPos(); // 코인 UI effect 출발지점
        object[] effectParms = GameUtils.MakeParmsForUIEffect(effectStartPos, UIEffect_Type.COIN, 10, productArr[3]);
        StartCoroutine(UIEffectManager.Instance().CreateCoinUIEffect_Coroutine(effectParms));

        curPotion = curPotion - priceArr[3];
        LocalDataManager.Save_POTION(curPotion);

        DisplayPotionTextConsideringScene();
    }

    /// <summary>
    /// Same flow as OnClickItem_4, for row 4 and priceArr[4].
    /// </summary>
    public void OnClickItem_5()
    {
        Debug.Log("OnClickItem_5");

        int curPotion = LocalDataManager.Load_POTION();

        if (priceArr[4] > curPotion) {

            Debug.Log("exception / not enough potion. item 5");
            GameUtils.SendCustomEvent("LACK_OF_POTION_FOR_COIN_5");

            GetComponent<PopupOpener>().OpenPopup();
            PotionsPopup_Edited potionsPopup = PopupManager.GetPopup<PotionsPopup_Edited>();
            if (potionsPopup != null) {
                potionsPopup.TurnOffAddButtons();
            }

            return;
        }


        if (GameUtils.IsUIEffect()) {
            return;
        }

        GameUtils.SendShopEvent(1, 5);

        Vector3 effectStartPos = GameUtils.GetUIEffectStartPos(); // 코인 UI effect 출발지점
        object[] effectParms = GameUtils.MakeParmsForUIEffect(effectStartPos, UIEffect_Type.COIN, 15, productArr[4]);
        StartCoroutine(UIEffectManager.Instance().CreateCoinUIEffect_Coroutine(effectParms));

        curPotion = curPotion - priceArr[4];
        LocalDataManager.Save_POTION(curPotion);

        DisplayPotionTextConsideringScene ();
    }

    /// <summary>
    /// Same flow as OnClickItem_4, for row 5 and priceArr[5].
    /// </summary>
    public void OnClickItem_6()
    {
        Debug.Log("OnClickItem_6");

        int curPotion = LocalDataManager.Load_POTION();

        if (priceArr[5] > curPotion) {

            Debug.Log("exception / not enough potion. item 6");
            GameUtils.SendCustomEvent("LACK_OF_POTION_FOR_COIN_6");

            GetComponent<PopupOpener>().OpenPopup();
            PotionsPopup_Edited potionsPopup = PopupManager.GetPopup<PotionsPopup_Edited>();
            if (potionsPopup != null) {
                potionsPopup.TurnOffAddButtons();
            }

            return;
        }


        if (GameUtils.IsUIEffect()) {
            return;
        }

        GameUtils.SendShopEvent(1, 6);

        Vector3 effectStartPos = GameUtils.GetUIEffectStartPos(); // 코인 UI effect 출발지점
        object[] effectParms = GameUtils.MakeParmsForUIEffect(effectStartPos, UIEffect_Type.COIN, 20, productArr[5]);
        StartCoroutine(UIEffectManager.Instance().CreateCoinUIEffect_Coroutine(effectParms));

        curPotion = curPotion - priceArr[5];
        LocalDataManager.Save_POTION(curPotion);

        DisplayPotionTextConsideringScene ();
    }
    
    /// <summary>
    /// Ignored while an effect plays. Otherwise it turns the scene's add buttons back on, then
    /// closes through the Popup component.
    /// </summary>
    public void Close()
    {
        if (GameUtils.IsUIEffect()) {
            return;
        }

        if (SceneManager.GetActiveScene().name == "WorldMap") {
            Core.WorldMap().uiManager_WorldMap.TurnOnAddButtons();
        }
        else if (SceneManager.GetActiveScene().name == "GamePlay") {
            Core.GamePlay().uiManager.TurnOnAddButtons();
        }

        GetComponent<Popup>().Close();
    }

    /// <summary>
    /// Refreshes the potion label of whichever of the two known scenes is active.
    /// </summary>
    void DisplayPotionTextConsideringScene()
    {
        if (SceneManager.GetActiveScene().name == "WorldMap") {
            Core.WorldMap().uiManager_WorldMap.DisplayPotionText();
        }
        else if (SceneManager.GetActiveScene().name == "GamePlay") {
            Core.GamePlay().uiManager.DisplayPotionText();
        }
    }

}
