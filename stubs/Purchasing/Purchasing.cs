// Stand-in for the Unity IAP store (UnityEngine.Purchasing), headless: a billing service that initialises with the
// products that the builder added and answers unpaid: every purchase ends in OnPurchaseFailed. A restore finds
// nothing bought and reports that it ended.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable }
	public enum InitializationFailureReason { }
	public enum PurchaseFailureReason { PaymentDeclined }
	public enum PurchaseProcessingResult { Complete }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreExtension { }
	public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }
	public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }
	public interface IPurchasingModule { }

	public static class AppleAppStore { public const string Name = "AppleAppStore"; }
	public static class GooglePlay { public const string Name = "GooglePlay"; }

	public class StandardPurchasingModule : IPurchasingModule
	{
		static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
		public static StandardPurchasingModule Instance() { return instance; }

		/// <summary>The store of the platform that the game runs on, or none.</summary>
		internal static string store
		{
			get
			{
				RuntimePlatform p = Application.platform;
				return p == RuntimePlatform.IPhonePlayer || p == RuntimePlatform.OSXPlayer ? AppleAppStore.Name : p == RuntimePlatform.Android ? GooglePlay.Name : null;
			}
		}
	}

	/// <summary>A product's ids in each store.</summary>
	public class IDs : IEnumerable<KeyValuePair<string, string>>
	{
		readonly Dictionary<string, string> idByStore = new Dictionary<string, string>();
		public void Add(string id, params string[] stores) { foreach (string s in stores) idByStore[s] = id; }
		internal string IdIn(string store) { string id; return store != null && idByStore.TryGetValue(store, out id) ? id : null; }
		public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return idByStore.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class ProductDefinition
	{
		public string id { get; private set; }
		public string storeSpecificId { get; private set; }
		public ProductType type { get; private set; }
		public ProductDefinition(string id, string storeSpecificId, ProductType type) { this.id = id; this.storeSpecificId = storeSpecificId; this.type = type; }
	}

	public class Product
	{
		public ProductDefinition definition { get; private set; }
		public bool availableToPurchase { get; private set; }
		/// <summary>
		/// Every product here is available to purchase; in Unity IAP this flag comes from what the
		/// store returns for the product.
		/// </summary>
		public Product(ProductDefinition definition) { this.definition = definition; availableToPurchase = true; }
	}

	public class ProductCollection
	{
		readonly List<Product> all;
		internal ProductCollection(List<Product> all) { this.all = all; }
		public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }
		public PurchaseEventArgs(Product product) { purchasedProduct = product; }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
		public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder(); }

		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			products.Add(new ProductDefinition(id, (storeIDs != null ? storeIDs.IdIn(StandardPurchasingModule.store) : null) ?? id, type));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			Store store = new Store(listener, builder.products.Select(d => new Product(d)).ToList());
			Engine.Log("[store] initialised with " + string.Join(", ", builder.products.Select(d => d.storeSpecificId)));
			// The listener's OnInitialized runs here, before Initialize returns, with the one
			// store object as both controller and extension provider; in Unity IAP initialisation
			// ends later, once the platform's store has answered.
			listener.OnInitialized(store, store);
		}
	}

	/// <summary>The billing service: the controller and its extensions. No purchase is ever paid.</summary>
	class Store : IStoreController, IExtensionProvider, IAppleExtensions
	{
		readonly IStoreListener listener;
		public ProductCollection products { get; private set; }

		public Store(IStoreListener listener, List<Product> all) { this.listener = listener; products = new ProductCollection(all); }

		public void InitiatePurchase(Product product)
		{
			Engine.Log("[store] purchase of " + product.definition.storeSpecificId + ": not paid");
			// OnPurchaseFailed runs before InitiatePurchase returns, with PaymentDeclined for any
			// product, and ProcessPurchase is never called; the real store reports the outcome
			// later, after the platform's purchase flow.
			listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
		}

		public T GetExtension<T>() where T : IStoreExtension { return this is T ? (T)(object)this : default(T); }

		// Nothing was ever bought, so a restore ends with nothing to give back.
		public void RestoreTransactions(Action<bool> callback)
		{
			Engine.Log("[store] restore: no purchases");
			callback(true);
		}
	}
}
