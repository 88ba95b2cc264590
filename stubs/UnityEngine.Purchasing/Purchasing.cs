// Stand-in for the engine's in-app purchasing (billing) API, only what KakinManager uses.
// It lists the products it was given and always answers a purchase as unpaid.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable
    }

    public enum InitializationFailureReason
    {
        AppNotKnown,
        PurchasingUnavailable,
        NoProductsAvailable
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product item, PurchaseFailureReason r);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension
    {
    }

    public interface IAppleExtensions : IStoreExtension
    {
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IStoreConfiguration
    {
    }

    public interface IGooglePlayConfiguration : IStoreConfiguration
    {
        void SetPublicKey(string key);
    }

    public static class AppleAppStore
    {
        public const string Name = "AppleAppStore";
    }

    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        private readonly Dictionary<string, string> m_Ids = new Dictionary<string, string>();

        public void Add(string id, string store)
        {
            m_Ids[store] = id;
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return m_Ids.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class ProductDefinition
    {
        public ProductDefinition(string id)
        {
            this.id = id;
        }

        public string id { get; }
    }

    public class ProductMetadata
    {
        public string localizedTitle { get; set; }
        public string localizedDescription { get; set; }
        public string isoCurrencyCode { get; set; }
        public decimal localizedPrice { get; set; }
        public string localizedPriceString { get; set; }
    }

    public class Product
    {
        public Product(ProductDefinition definition, ProductMetadata metadata)
        {
            this.definition = definition;
            this.metadata = metadata;
        }

        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; }
        /// <summary>
        /// This stub always returns true. In Unity IAP the value comes from the store and can be
        /// false.
        /// </summary>
        public bool availableToPurchase { get { return true; } }

        // Nothing is ever paid here, so there is never a receipt.
        public string receipt { get { return null; } }
    }

    public class ProductCollection
    {
        public ProductCollection(Product[] all)
        {
            this.all = all;
        }

        public Product[] all { get; }
    }

    public class PurchaseEventArgs
    {
        public PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }

        public Product purchasedProduct { get; }
    }

    public class StandardPurchasingModule
    {
        // Kept so callers can set it; the stand-in is unpaid whatever it says.
        public bool useMockBillingSystem;

        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        private readonly List<ProductDefinition> m_Products = new List<ProductDefinition>();

        private ConfigurationBuilder()
        {
        }

        internal IReadOnlyList<ProductDefinition> products { get { return m_Products; } }

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public T Configure<T>() where T : IStoreConfiguration
        {
            // Whatever T is requested, this stub returns a Google Play configuration, so any other
            // T throws InvalidCastException. Unity IAP returns the configuration for the requested
            // store.
            return (T)(IStoreConfiguration)new GooglePlayConfiguration();
        }

        /// <summary>
        /// This stub ignores the type and store IDs. Unity IAP keeps both in the product
        /// definition.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIds)
        {
            m_Products.Add(new ProductDefinition(id));
            return this;
        }

        private class GooglePlayConfiguration : IGooglePlayConfiguration
        {
            // The key is not used: nothing here checks a purchase.
            public void SetPublicKey(string key)
            {
            }
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// This stub calls OnInitialized before Initialize returns and never calls
        /// OnInitializeFailed. Unity IAP reports one or the other later, once the store answers.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var products = new Product[builder.products.Count];
            for (int i = 0; i < products.Length; i++)
            {
                var metadata = new ProductMetadata
                {
                    localizedTitle = builder.products[i].id + " (billing stand-in)",
                    localizedDescription = "Billing stand-in: not for sale",
                    isoCurrencyCode = "XXX",
                    localizedPrice = 0m,
                    localizedPriceString = "stand-in, unpaid"
                };
                products[i] = new Product(builder.products[i], metadata);
            }
            var store = new Store(listener, new ProductCollection(products));
            listener.OnInitialized(store, store);
        }

        private class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            private readonly IStoreListener m_Listener;

            public Store(IStoreListener listener, ProductCollection products)
            {
                m_Listener = listener;
                this.products = products;
            }

            public ProductCollection products { get; }

            // Always unpaid; answered on the next frame, as a real store answers later.
            public void InitiatePurchase(Product product)
            {
                Engine.Later(() => m_Listener.OnPurchaseFailed(product, PurchaseFailureReason.PurchasingUnavailable));
            }

            public T GetExtension<T>() where T : IStoreExtension
            {
                return (T)(IStoreExtension)this;
            }
        }
    }
}
