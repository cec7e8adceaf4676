// Stand-in for Unity IAP 1.x (UnityEngine.Purchasing), a billing service: written from the game's
// callers, not the library's code. No store is reached. UnityPurchasing.Initialize answers the
// listener's OnInitialized at once with a controller holding the products the builder added
// (placeholder metadata: the product id as title, the price "no store") and an extension provider that
// answers the Apple extensions. A purchase is never paid: InitiatePurchase answers the listener's
// OnPurchaseFailed(product, PurchasingUnavailable). Only a test may switch this with
// UnityPurchasing.PayForTests(true); InitiatePurchase then calls ProcessPurchase with the product.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    /// <summary>
    /// Unity IAP also has NonConsumable and Subscription product types; this stub declares only
    /// Consumable.
    /// </summary>
    public enum ProductType { Consumable }

    /// <summary>
    /// Unity IAP also offers Pending, which keeps a purchase open until it is confirmed later; here
    /// Complete is the only result.
    /// </summary>
    public enum PurchaseProcessingResult { Complete }

    public enum PurchaseFailureReason { PurchasingUnavailable, ProductUnavailable, Unknown }

    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IStoreExtension { }
    public interface IAppleExtensions : IStoreExtension { }

    public interface IStoreConfiguration { }
    public interface IAppleConfiguration : IStoreConfiguration { bool canMakePayments { get; } }
    public interface IGooglePlayConfiguration : IStoreConfiguration { void SetPublicKey(string key); }

    public interface IPurchasingModule { }

    public class StandardPurchasingModule : IPurchasingModule
    {
        static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
        StandardPurchasingModule() { }
        public static StandardPurchasingModule Instance() { return instance; }
    }

    public class ConfigurationBuilder
    {
        sealed class Config : IAppleConfiguration, IGooglePlayConfiguration
        {
            /// <summary>
            /// Always true here, while on Apple platforms Unity IAP reports whether the device lets
            /// the user make payments.
            /// </summary>
            public bool canMakePayments { get { return true; } }
            /// <summary>
            /// The key is dropped here; in Unity IAP it is the Google Play public key kept for
            /// purchases made through that store.
            /// </summary>
            public void SetPublicKey(string key) { }
        }

        readonly Config config = new Config();
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        ConfigurationBuilder() { }

        /// <summary>
        /// The module is ignored, and each call gives a new builder with no products.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder(); }

        public T Configure<T>() where T : IStoreConfiguration { return (T)(object)config; }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition(id));
            return this;
        }
    }

    public class ProductDefinition
    {
        public string id { get; private set; }
        public string storeSpecificId { get; private set; }
        public ProductDefinition(string id)
        {
            this.id = id;
            storeSpecificId = id;
        }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; private set; }
        public string localizedTitle { get; private set; }
        public string localizedDescription { get; private set; }
        public string isoCurrencyCode { get; private set; }
        public decimal localizedPrice { get; private set; }

        public ProductMetadata(string priceString, string title, string description, string currencyCode, decimal localizedPrice)
        {
            localizedPriceString = priceString;
            localizedTitle = title;
            localizedDescription = description;
            isoCurrencyCode = currencyCode;
            this.localizedPrice = localizedPrice;
        }
    }

    public class Product
    {
        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; private set; }
        public bool availableToPurchase { get; private set; }
        /// <summary>The last paid purchase's receipt; null until one is paid.</summary>
        public string receipt { get; internal set; }

        internal Product(ProductDefinition definition, ProductMetadata metadata)
        {
            this.definition = definition;
            this.metadata = metadata;
            // Always true here, while Unity IAP sets it from what the store reports for the
            // product.
            availableToPurchase = true;
        }
    }

    public class ProductCollection
    {
        readonly Product[] products;
        internal ProductCollection(Product[] products) { this.products = products; }

        public Product[] all { get { return products; } }

        public Product WithStoreSpecificID(string id)
        {
            foreach (Product p in products)
                if (p.definition.storeSpecificId == id) return p;
            return null;
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }
        internal PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
    }

    public static class UnityPurchasing
    {
        static bool payForTests;
        static int receipts;

        /// <summary>
        /// TEST-ONLY. true: purchases are paid (InitiatePurchase calls ProcessPurchase); false
        /// (the start): every purchase fails as unpaid. Nothing outside tests may call this.
        /// </summary>
        public static void PayForTests(bool pay) { payForTests = pay; }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var products = new List<Product>();
            foreach (ProductDefinition d in builder.products)
                products.Add(new Product(d, new ProductMetadata("no store", d.id, "", "", 0m)));
            Debug.Log("[Purchasing] initialised with " + products.Count + " products (no store)");
            listener.OnInitialized(new Controller(listener, new ProductCollection(products.ToArray())), new Extensions());
        }

        sealed class Extensions : IExtensionProvider, IAppleExtensions
        {
            public T GetExtension<T>() where T : IStoreExtension { return this is T ext ? ext : default(T); }
        }

        sealed class Controller : IStoreController
        {
            readonly IStoreListener listener;
            public ProductCollection products { get; private set; }

            public Controller(IStoreListener listener, ProductCollection products)
            {
                this.listener = listener;
                this.products = products;
            }

            public void InitiatePurchase(Product product)
            {
                if (product == null)
                {
                    Debug.LogError("[Purchasing] InitiatePurchase: unknown product");
                    return;
                }
                if (!payForTests)
                {
                    Debug.Log("[Purchasing] " + product.definition.id + ": not paid (no store)");
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PurchasingUnavailable);
                    return;
                }
                product.receipt = "test-receipt-" + (++receipts) + "-" + product.definition.id;
                Debug.Log("[Purchasing] " + product.definition.id + ": paid (test)");
                listener.ProcessPurchase(new PurchaseEventArgs(product));
            }
        }
    }
}
