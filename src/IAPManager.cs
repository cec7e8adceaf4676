/*
 * Wraps Unity IAP for two consumable potion packs behind a singleton that is created on first use
 * and kept across scene loads. Init registers the product ids and starts UnityPurchasing, which
 * later answers through OnInitialized (storing the controller and Apple extensions) or
 * OnInitializeFailed. BuyProduct stores one success and one failure callback and starts a
 * purchase, and ProcessPurchase or OnPurchaseFailed then invokes the stored callback. Only the
 * latest callback pair is kept, and an initialization failure also reports through the stored
 * failure callback.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class IAPManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Set only in OnInitialized, so it stays null until store initialization succeeds.
    /// </summary>
    public IStoreController m_Controller;
    private IAppleExtensions m_AppleExtensions;

    public static string POTION_PACK_1 = "potion_pack_1";
    public static string POTION_PACK_2 = "potion_pack_2";

    /// <summary>
    /// Set to 0 once initialization reports at least one product; otherwise it stays -1.
    /// </summary>
    private int m_SelectedItemIndex = -1;

    /// <summary>
    /// True from a BuyProduct call until ProcessPurchase or OnPurchaseFailed clears it.
    /// </summary>
    private bool m_PurchaseInProgress;
    public bool IOSCanMakePayments = true;

    /// <summary>
    /// Each BuyProduct call replaces these, so a new purchase overwrites the handlers of an earlier
    /// pending one.
    /// </summary>
    private Action<PurchaseEventArgs> actionPurchaseSuccess;
    private Action<PurchaseFailureReason> actionPurchaseFail;

    private static IAPManager instance;
    private static GameObject container;
    /// <summary>
    /// The array order defines the indexes used by GetProductId, GetProduct and BuyProduct(int);
    /// for example, index 1 maps to potion_pack_2.
    /// </summary>
    private string[] productIds = new string[] { POTION_PACK_1, POTION_PACK_2 };

    /// <summary>
    /// The first call creates a named GameObject that survives scene loads and attaches this
    /// component to it; later calls return the same component.
    /// </summary>
    public static IAPManager Instance()
    {
        if (instance == null)
        {
            container = new GameObject();
            container.name = "IAPManager";
            DontDestroyOnLoad(container);
            instance = container.AddComponent(typeof(IAPManager)) as IAPManager;
        }
        return instance;
    }

    public void Init()
    {
        // On non-mobile platforms the store is never initialized, so m_Controller stays null
        // there.
        if(!Application.isMobilePlatform)
        {
            Debug.Log("return at init. not MobilePlatform.");
            return;
        }

        // Both the controller and the Apple extensions must be set, so a second Init after success
        // does nothing.
        if (IsInitialized())
        {
            Debug.Log("return at init. already initialized");
            return;
        }

        var module = StandardPurchasingModule.Instance();

        var builder = ConfigurationBuilder.Instance(module);
        IOSCanMakePayments = builder.Configure<IAppleConfiguration>().canMakePayments;
        builder.Configure<IGooglePlayConfiguration>().SetPublicKey("YOUR_GOOGLE_PLAY_PUBLIC_KEY");

        // Each id is registered as consumable, so it can be bought repeatedly.
        for (int i = 0; i < productIds.Length; ++i)
        {
            builder.AddProduct(productIds[i], ProductType.Consumable);
        }

        Debug.Log("Init Send");
        // Returns before the store answers; the outcome arrives later through OnInitialized or
        // OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        return m_Controller != null && m_AppleExtensions != null;
    }

    public string GetProductId(int index)
    {
        return productIds[index];
    }

    public Product GetProduct(int storeIdIndex)
    {
        // Returns null before initialization; storeIdIndex must lie within productIds.
        if (m_Controller == null)
        {
            return null;
        }

        return m_Controller.products.WithStoreSpecificID(productIds[storeIdIndex]);
    }

    /// <summary>
    /// storeId로 구매 시도 합니다.
    /// </summary>
    public void BuyProduct(string productId, Action<PurchaseEventArgs> success, Action<PurchaseFailureReason> fail)
    {
        m_PurchaseInProgress = true;

        actionPurchaseSuccess = success;
        actionPurchaseFail = fail;

        m_Controller.InitiatePurchase(m_Controller.products.WithStoreSpecificID(productId));
    }

    /// <summary>
    /// Works like the string overload but first resolves the id through productIds, so 0 buys
    /// potion_pack_1.
    /// </summary>
    public void BuyProduct(int storeIdIndex, Action<PurchaseEventArgs> success, Action<PurchaseFailureReason> fail)
    {
        m_PurchaseInProgress = true;

        actionPurchaseSuccess = success;
        actionPurchaseFail = fail;

        m_Controller.InitiatePurchase(m_Controller.products.WithStoreSpecificID(productIds[storeIdIndex]));
    }


    /// <summary>
    /// Unity IAP calls this after Init succeeds, and storing both values here makes IsInitialized
    /// return true.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_Controller = controller;
        m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();


        foreach (var item in controller.products.all)
        {
            // Logs metadata only for products that the store marks as purchasable.
            if (item.availableToPurchase)
            {
                Debug.Log(string.Join(" - ",
                    new[]
                    {
                item.metadata.localizedTitle,
                item.metadata.localizedDescription,
                item.metadata.isoCurrencyCode,
                item.metadata.localizedPrice.ToString(),
                item.metadata.localizedPriceString
                    }));

            }

        }

        if (m_Controller.products.all.Length > 0)
        {
            m_SelectedItemIndex = 0;
        }

        for (int index = 0; index < m_Controller.products.all.Length; ++index)
        {
            var product = m_Controller.products.all[index];
            string priceTag = string.Format("{0} - {1}",
                product.metadata.localizedTitle,
                product.metadata.localizedPriceString);

            Debug.Log(priceTag);
        }

    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        // Returning Complete tells Unity IAP the transaction is finished, so the success callback
        // must grant the item here.
        m_PurchaseInProgress = false;

        if (actionPurchaseSuccess != null)
        {
            actionPurchaseSuccess(e);
        }

        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
    {
        Debug.Log("Purchase failed: " + item.definition.id);
        Debug.Log(r);
        m_PurchaseInProgress = false;

        if (actionPurchaseFail != null)
        {
            actionPurchaseFail(r);
        }
    }

    /// <summary>
    /// Maps the initialization error to a PurchaseFailureReason so the purchase failure callback
    /// can report it. AppNotKnown and any unlisted error report Unknown.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Billing failed to initialize!");
        var reason = PurchaseFailureReason.Unknown;
        switch (error)
        {
            case InitializationFailureReason.AppNotKnown:
                Debug.LogError("Is your App correctly uploaded on the relevant publisher console?");
                break;

            case InitializationFailureReason.PurchasingUnavailable:
                reason = PurchaseFailureReason.PurchasingUnavailable;
                Debug.Log("Billing disabled!");
                break;

            case InitializationFailureReason.NoProductsAvailable:
                reason = PurchaseFailureReason.ProductUnavailable;
                Debug.Log("No products available for purchase!");
                break;

        }

        // A callback exists here only if BuyProduct ran before the failure.
        if (actionPurchaseFail != null)
        {
            actionPurchaseFail(reason);
        }
    }

    /// <summary>
    /// Only logs the message and ignores success.
    /// </summary>
    void OnTransactionsRestored(bool success)
    {
        Debug.Log("Transactions restored.");
    }

    void OnDeferred(Product item)
    {
        Debug.Log("Purchase deferred: " + item.definition.id);
    }

}
