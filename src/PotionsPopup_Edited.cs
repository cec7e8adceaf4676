/*
 * Runs the potion shop popup with five rows: a rewarded video, two free timed rewards and two
 * in-app purchases. Row wiring, the per-second countdown and the ad flow follow the coin popup.
 * Rows 3 and 4 go through IAPManager, and buyingItemIndex remembers which one is being bought
 * until the store callback arrives. Success paths only start a potion flight effect through
 * UIEffectManager. On disable, the scene's add buttons are turned back on and the currency board
 * is sent back unless other popups are still active.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class PotionsPopup_Edited : MonoBehaviour {

    /// <summary>
    /// Offer rows. Indices 0 to 4 are handled by fixed code, so at least five rows are needed.
    /// </summary>
    public Transform[] item;
    public Text[] productInfoText;
    public Text[] priceText;
    public Image[] buttonImage;

    /// <summary>
    /// Potions per row, set by SetProductInfo. The click handlers and the ad and store callbacks
    /// read it, so OpenCustom must run first.
    /// </summary>
    public int[] productArr;
    
    /// <summary>
    /// Set true on the countdown's first step and cleared in OnDisable, so the next OnEnable starts
    /// a new countdown.
    /// </summary>
    bool isCoroutineRunning;
    
    public Sprite greyButtonSpr;
    public Sprite turquoiseButtonSpr;

    /// <summary>
    /// Blocks repeat ad requests until Success or Fail runs. It is cleared on enable.
    /// </summary>
    bool IsAdsShowing;
    /// <summary>
    /// Row of the purchase in progress, 0 or 1. It is set just before BuyProduct and read by
    /// OnPurchaseSuccess, so a second purchase started before the first callback changes which
    /// effect plays.
    /// </summary>
    int buyingItemIndex;


    /// <summary>
    /// Allocates reference arrays sized to `item` and finds each row's children by the names
    /// HeadlineText, BuyButton/PriceText and BuyButton/Button. Sprites that are missing are loaded
    /// from Resources.
    /// </summary>
    void Awake()
    {
        productInfoText = new Text[item.Length];
        priceText = new Text[item.Length];
        buttonImage = new Image[item.Length];
        productArr = new int[item.Length];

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

        if (greyButtonSpr == null) {
            greyButtonSpr = Resources.Load<Sprite> ("BasicButtons/GreyBasic");
        }

        if(turquoiseButtonSpr == null) {
            turquoiseButtonSpr = Resources.Load<Sprite> ("BasicButtons/TurquoiseBasic");
        }
    }
    

    void OnEnable()
    {
        IsAdsShowing = false;

        if (!isCoroutineRunning) {
            StartCoroutine(DisplayTime_Coroutine());
        }
    }

    /// <summary>
    /// Ad reward. The effect gets productArr[0], which SetProductInfo sets to 3, as both of its
    /// numeric arguments.
    /// </summary>
    void Success()
    {
        IsAdsShowing = false;

        Debug.Log("PotionsPopup_Edited / Success");
        GameUtils.SendCustomEvent("POTION_ADS_SUCCESS");
        RefreshAdsButton();
        
        Vector3 effectStartPos = GameUtils.GetUIEffectStartPos(); // 코인 UI effect 출발지점
        object[] effectParms = GameUtils.MakeParmsForUIEffect(effectStartPos, UIEffect_Type.POTION, productArr[0] , productArr[0]);
        StartCoroutine(UIEffectManager.Instance().CreateCoinUIEffect_Coroutine(effectParms));
    }

    void Fail()
    {
        IsAdsShowing = false;

        Debug.Log("PotionsPopup_Edited / Fail");
        GameUtils.SendCustomEvent("POTION_ADS_FAIL");
        RefreshAdsButton();
    }

    /// <summary>
    /// Turns the scene's add buttons back on; the coin popup turns them off when it opens this
    /// popup for lack of potions.
    /// </summary>
    void OnDisable()
    {
        Debug.Log("PotionsPopup_Edited / OnDisable");

        isCoroutineRunning = false;
        TurnOnAddButtons ();
        SetCurrencyBoardBackward();
    }

    /// <summary>
    /// Public so the coin popup can switch the scene's add buttons. Scenes other than WorldMap and
    /// GamePlay are ignored.
    /// </summary>
    public void TurnOnAddButtons()
    {
        if (SceneManager.GetActiveScene().name == "WorldMap") {
            Core.WorldMap().uiManager_WorldMap.TurnOnAddButtons();
        }
        else if (SceneManager.GetActiveScene().name == "GamePlay") {
            Core.GamePlay().uiManager.TurnOnAddButtons();
        }
    }

    public void TurnOffAddButtons()
    {
        if (SceneManager.GetActiveScene().name == "WorldMap") {
            Core.WorldMap().uiManager_WorldMap.TurnOffAddButtons();
        }
        else if (SceneManager.GetActiveScene().name == "GamePlay") {
            Core.GamePlay().uiManager.TurnOffAddButtons();
        }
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
    /// While other popups are still active, the board is brought forward so it stays above them. It
    /// goes back only when none remain.
    /// </summary>
    void SetCurrencyBoardBackward()
    {
        if (PopupManager.GetActivePopupCount() > 0)
        {
            Debug.Log("Exception / potion / back / popup is not disapeared yet ");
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
    /// Countdown redraw for row 1. The label comes from MakeTextFromInt with "Free" as the ready
    /// text, and CheckButtonColor chooses the sprite from that label.
    /// </summary>
    void DisplayFreePotionSmallTime()
    {
        int timeInterval = LocalDataManager.Load_FREE_POTION_TIME_SMALL();
        string str = GameUtils.MakeTextFromInt(timeInterval, "Free");

        priceText[1].text = str;
        GameUtils.CheckButtonColor(buttonImage[1], str, "Free", turquoiseButtonSpr, greyButtonSpr);
    }

    void DisplayFreePotionLargeTime()
    {
        int timeInterval = LocalDataManager.Load_FREE_POTION_TIME_LARGE();
        string str = GameUtils.MakeTextFromInt(timeInterval, "Free");

        priceText[2].text = str;
        GameUtils.CheckButtonColor(buttonImage[2], str, "Free", turquoiseButtonSpr, greyButtonSpr);
    }

    /// <summary>
    /// Waits one second before each redraw of rows 1 and 2, and keeps running until the component's
    /// coroutines stop.
    /// </summary>
    IEnumerator DisplayTime_Coroutine()
    {
        isCoroutineRunning = true;
        
        while (true) {

            yield return new WaitForSeconds(1.0f);

            DisplayFreePotionSmallTime();
            DisplayFreePotionLargeTime();
        }
    }

    /// <summary>
    /// Fills the rows and raises the currency board. Unlike the coin popup, it does not grey the
    /// buttons first.
    /// </summary>
    public void OpenCustom()
    {
        Debug.Log("### CoinsPopup_Edited / OpenCustom");

        SetProductInfo();
        SetCurrencyBoardForward();
    }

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
    /// Amounts here are fixed at 3, 2, 3, 20 and 72 potions. headmostLevelFee is parsed, and
    /// int.Parse throws on non-numeric text, but no amount uses it.
    /// </summary>
    void SetProductInfo()
    {
        int headmostLevelFee = int.Parse(GameUtils.GetHeadmostLevelGameFee());
        Product prod = null;

        for (int i = 0; i < item.Length; ++i)
        {
            string buttonStr = "$"; // dummy

            switch (i)
            {
                case 0: // Ads

                    productArr[i] = 3;
                    buttonStr = "Ads";
                    RefreshAdsButton();
                    
                    break;

                case 1: // sub

                    productArr[i] = 2;
                    int timeInterval = LocalDataManager.Load_FREE_POTION_TIME_SMALL();
                    buttonStr = GameUtils.MakeTextFromInt(timeInterval, "Free");
                    GameUtils.CheckButtonColor(buttonImage[i], buttonStr, "Free", turquoiseButtonSpr, greyButtonSpr);
                    break;

                case 2: // sub

                    productArr[i] = 3;
                    int timeInterval2 = LocalDataManager.Load_FREE_POTION_TIME_LARGE();
                    buttonStr = GameUtils.MakeTextFromInt(timeInterval2, "Free");
                    GameUtils.CheckButtonColor(buttonImage[i], buttonStr, "Free", turquoiseButtonSpr, greyButtonSpr);
                    break;

                // In-app rows show a fixed fallback price unless IAPManager returns a product. In
                // that case the store's localized price string is shown instead.
                case 3: // iap

                    productArr[i] = 20;
                    buttonStr = "$1.09";
                    prod = IAPManager.Instance().GetProduct(0);
                    if(prod != null)
                        buttonStr = prod.metadata.localizedPriceString;

                    break;

                case 4: // iap

                    productArr[i] = 72;
                    buttonStr = "$3.29";
                    prod = IAPManager.Instance().GetProduct(1);
                    if(prod != null)
                        buttonStr = prod.metadata.localizedPriceString;

                    break;
            }

            // "#,###" adds thousands separators and prints nothing for 0.
            productInfoText[i].text = " x " + productArr[i].ToString("#,###");
            priceText[i].text = buttonStr;
        }

    }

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
    /// Same guard order as the coin ad row. Assigning the handlers replaces any set by another
    /// popup, so results go to whichever popup asked last.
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
            GameUtils.SendShopEvent(2, 1);
            VunglePlayManager.Instance().onSuccess = new VunglePlayManager.callback_success(Success);
            VunglePlayManager.Instance().onFail = new VunglePlayManager.callback_fail(Fail);
            UnityAdsManager.Instance().onSuccess = new UnityAdsManager.CallbackUnityAdsSuccess(Success);
            UnityAdsManager.Instance().onFail = new UnityAdsManager.CallbackkUnityAdsFail(Fail);
            VideoAdsManager.Instance().Play();
        }
    }

    /// <summary>
    /// Free small potions. It works only once the stored wait is 0 or less; it then saves the full
    /// wait and the current time as the refill point and plays an effect with productArr[1] as both
    /// numbers.
    /// </summary>
    public void OnClickItem_2()
    {
        Debug.Log("OnClickItem_2");

        if (GameUtils.IsUIEffect()) {
            return;
        }

        int timeInterval = LocalDataManager.Load_FREE_POTION_TIME_SMALL();

        if (timeInterval <= 0) {

            GameUtils.SendShopEvent(2, 2);

            LocalDataManager.Save_FREE_POTION_TIME_SMALL(GameDefine.freePotionSmallWaitingTime);
            Debug.Log("!!!!!!! SAVE POINT By BUY / Save_FREE_POTION_TIME_SMALL");
            LocalDataManager.Save_LAST_REFILL_TIME_FOR_FREE_POTION_SMALL(GameUtils.GetNowTime());

            Vector3 effectStartPos = GameUtils.GetUIEffectStartPos(); // 코인 UI effect 출발지점
            object[] effectParms = GameUtils.MakeParmsForUIEffect(effectStartPos, UIEffect_Type.POTION, productArr[1], productArr[1]);
            StartCoroutine(UIEffectManager.Instance().CreateCoinUIEffect_Coroutine(effectParms));
        }
    }

    /// <summary>
    /// Free large potions. It follows the same flow with the large timer and productArr[2].
    /// </summary>
    public void OnClickItem_3()
    {
        Debug.Log("OnClickItem_3");

        if (GameUtils.IsUIEffect()) {
            return;
        }

        int timeInterval = LocalDataManager.Load_FREE_POTION_TIME_LARGE();

        if (timeInterval <= 0) {

            GameUtils.SendShopEvent(2, 3);

            LocalDataManager.Save_FREE_POTION_TIME_LARGE(GameDefine.freePotionLargeWaitingTime);
            Debug.Log("!!!!!!! SAVE POINT By BUY / Save_FREE_POTION_TIME_LARGE");
            LocalDataManager.Save_LAST_REFILL_TIME_FOR_FREE_POTION_LARGE(GameUtils.GetNowTime());

            Vector3 effectStartPos = GameUtils.GetUIEffectStartPos(); // 코인 UI effect 출발지점
            object[] effectParms = GameUtils.MakeParmsForUIEffect(effectStartPos, UIEffect_Type.POTION, productArr[2], productArr[2]);
            StartCoroutine(UIEffectManager.Instance().CreateCoinUIEffect_Coroutine(effectParms));
        }
    }

    /// <summary>
    /// Starts the store purchase of product 0. The store reports back through OnPurchaseSuccess or
    /// OnPurchaseFailed.
    /// </summary>
    public void OnClickItem_4()
    {
        Debug.Log("OnClickItem_4");

        if (GameUtils.IsUIEffect()) {
            return;
        }

        buyingItemIndex = 0;
        IAPManager.Instance().BuyProduct(buyingItemIndex, OnPurchaseSuccess, OnPurchaseFailed);
    }

    /// <summary>
    /// Starts the store purchase of product 1, with the same callbacks.
    /// </summary>
    public void OnClickItem_5()
    {
        Debug.Log("OnClickItem_5");

        if (GameUtils.IsUIEffect()) {
            return;
        }

        buyingItemIndex = 1;
        IAPManager.Instance().BuyProduct(buyingItemIndex, OnPurchaseSuccess, OnPurchaseFailed);
    }

    /// <summary>
    /// Chooses the effect by buyingItemIndex: product 0 plays with 20 and productArr[3], and
    /// product 1 with 30 and productArr[4]. Any other value plays nothing.
    /// </summary>
    public void OnPurchaseSuccess(PurchaseEventArgs e)
    {
        Debug.Log("OnPurchaseSuccess / e.purchasedProduct.receipt / " + e.purchasedProduct.receipt);
        
        Vector3 effectStartPos = GameUtils.GetUIEffectStartPos(); // 코인 UI effect 출발지점

        if (buyingItemIndex == 0)
        {
            object[] effectParms = GameUtils.MakeParmsForUIEffect(effectStartPos, UIEffect_Type.POTION, 20, productArr[3]);
            StartCoroutine(UIEffectManager.Instance().CreateCoinUIEffect_Coroutine(effectParms));
        }
        else if (buyingItemIndex == 1)
        {
            object[] effectParms = GameUtils.MakeParmsForUIEffect(effectStartPos, UIEffect_Type.POTION, 30, productArr[4]);
            StartCoroutine(UIEffectManager.Instance().CreateCoinUIEffect_Coroutine(effectParms));
        }
    }

    /// <summary>
    /// A failed purchase is only logged; no state changes.
    /// </summary>
    public void OnPurchaseFailed(PurchaseFailureReason reason)
    {
        Debug.Log(reason.ToString());
    }

    /// <summary>
    /// Closes through the Popup component unless an effect is playing.
    /// </summary>
    public void Close()
    {
        if (GameUtils.IsUIEffect()) {
            return;
        }
        
        GetComponent<Popup>().Close();
    }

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
