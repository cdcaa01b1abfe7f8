/*
 * Lets the player buy diamond packs through Unity IAP and reports each step as text on
 * SceneGame.view.AdminText. Start connects the menu buttons and, if the shared static store
 * controller is still null, registers the products and starts asynchronous store initialization.
 * The store then calls OnInitialized, which fills the two static fields that BuyProductID and
 * RestorePurchases check through IsInitialized. A button press asks the store to start a purchase.
 * The store reports the result later through ProcessPurchase, which adds the diamonds to
 * SceneGame.model, or through OnPurchaseFailed.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

namespace IAP
{
    public class InAppManager : MonoBehaviour, IStoreListener
    {
        /// <summary>
        /// Static, so one controller is shared by every instance of this component and kept while
        /// the app runs. It is set only in OnInitialized and stays null until store initialization
        /// succeeds.
        /// </summary>
        private static IStoreController m_StoreController;
        private static IExtensionProvider m_StoreExtensionProvider;

        /// <summary>
        /// Generic product IDs used to register products and to match purchases. The store-specific
        /// IDs below are mapped to these in InitializePurchasing.
        /// </summary>
        public const string pMoneyBuy15 = "app_money_15";
        public const string pMoneyBuy75 = "app_money_75";
        public const string pMoneyBuy225 = "app_money_225";
        public const string pMoneyBuy1000 = "app_money_1000";
        public const string pNoAds = "no_ads";

        public const string pMoneyBuy15AppStore = "appStore_money_15";
        public const string pMoneyBuy75AppStore = "appStore_money_75";
        public const string pMoneyBuy225AppStore = "appStore_money_225";
        public const string pMoneyBuy1000AppStore = "appStore_money_1000";
        public const string pNoAdsAppStore = "appStore_no_ads";

        /// <summary>
        /// For the money packs these match the generic IDs, so Google Play and the generic name use
        /// the same string.
        /// </summary>
        public const string pMoneyBuy15GooglePlay = "app_money_15";
        public const string pMoneyBuy75GooglePlay = "app_money_75";
        public const string pMoneyBuy225GooglePlay = "app_money_225";
        public const string pMoneyBuy1000GooglePlay = "app_money_1000";
        public const string pNoAdsGooglePlay = "gp_no_ads";

        /// <summary>
        /// Looks up a child of the in-app menu by name. If no child has that name, Transform.Find
        /// returns null and the GetComponent call throws.
        /// </summary>
        private UnityEngine.UI.Button FindBtn(string name)
        {
            return SceneGame.view.InAppMenu.transform.Find(name).GetComponent<UnityEngine.UI.Button>();

        }

        private void Start()
        {
            // Each buy button passes a generic ID, not a store-specific one, because products are
            // looked up by the ID they were registered under.
            FindBtn("close").onClick.AddListener(() =>
            {
                SceneGame.controller.HideInAppMenu();
            });
            FindBtn("buy15").onClick.AddListener(() =>
            {
                BuyProductID(pMoneyBuy15);
            });
            FindBtn("buy75").onClick.AddListener(() =>
            {
                BuyProductID(pMoneyBuy75);
            });
            FindBtn("buy225").onClick.AddListener(() =>
            {
                BuyProductID(pMoneyBuy225);
            });
            FindBtn("buy1000").onClick.AddListener(() =>
            {
                BuyProductID(pMoneyBuy1000);
            });
            // Skips setup when an earlier instance has already received a controller, since the
            // static field outlives this object.
            if (m_StoreController == null)
            {
                InitializePurchasing();
            }
        }


        public void InitializePurchasing()
        {
            if (IsInitialized())
            {
                return;
            }


            // Registers four consumable packs. Each one maps its generic ID to an App Store ID and
            // a Google Play ID, and the store in use resolves the right one.
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            builder.AddProduct(pMoneyBuy15, ProductType.Consumable, new IDs()
            {
                {pMoneyBuy15AppStore,AppleAppStore.Name},
                {pMoneyBuy15GooglePlay,GooglePlay.Name}

            });

            builder.AddProduct(pMoneyBuy75, ProductType.Consumable, new IDs()
            {
                {pMoneyBuy75AppStore,AppleAppStore.Name},
                {pMoneyBuy75GooglePlay,GooglePlay.Name}

            });

            builder.AddProduct(pMoneyBuy225, ProductType.Consumable, new IDs()
            {
                {pMoneyBuy225AppStore,AppleAppStore.Name},
                {pMoneyBuy225GooglePlay,GooglePlay.Name}

            });

            builder.AddProduct(pMoneyBuy1000, ProductType.Consumable, new IDs()
            {
                {pMoneyBuy1000AppStore,AppleAppStore.Name},
                {pMoneyBuy1000GooglePlay,GooglePlay.Name}

            });

            // Returns before the store answers. The result arrives later through OnInitialized or
            // OnInitializeFailed on this object, so purchases attempted before then fail the
            // IsInitialized check.
            UnityPurchasing.Initialize(this, builder);
        }

        /// <summary>
        /// Both references must be non-null to count as ready. Each call also appends their current
        /// state to AdminText, so every buy or restore attempt leaves a status line there.
        /// </summary>
        bool IsInitialized()
        {

            var m1 = m_StoreController != null ? true : false;
            var m2 = m_StoreExtensionProvider != null ? true : false;


            var t = SceneGame.view.AdminText;
            t.text += "\nm_StoreController: " + m1 + "m_StoreExtensionProvider: " + m2 + "\n";

            return m_StoreController != null && m_StoreExtensionProvider != null;
        }

        public void BuyProductID(string productId)
        {
            try
            {
                if (IsInitialized())
                {
                    // Finds the product by the generic ID it was registered with. An unknown ID
                    // gives null and is handled by the check below.
                    Product product = m_StoreController.products.WithID(productId);

                    if (product != null && product.availableToPurchase)
                    {
                        Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                        var t = SceneGame.view.AdminText;
                        t.text += "Purchasing product asychronously: " + product.definition.id + "\n";
                        // Only starts the purchase. The outcome comes later through
                        // ProcessPurchase or OnPurchaseFailed.
                        m_StoreController.InitiatePurchase(product);
                    }
                    else
                    {
                        Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                        SceneGame.view.AdminText.text += "\nBuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase \n";
                    }
                }
                else
                {
                    Debug.Log("BuyProductID FAIL. Not initialized.");
                    SceneGame.view.AdminText.text += "\nBuyProductID FAIL. Not initialized. \n";
                }
            }
            catch (Exception e)
            {
                Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);
                var t = SceneGame.view.AdminText;
                t.text += "\nBuyProductID: FAIL. Exception during purchase. " + e + "\n";

            }
        }


        public void RestorePurchases()
        {
            if (!IsInitialized())
            {
                Debug.Log("RestorePurchases FAIL. Not initialized.");
                SceneGame.view.AdminText.text += "\nRestorePurchases FAIL. Not initialized.\n";
                return;
            }


            // Restoring is only tried on Apple platforms, where it goes through IAppleExtensions.
            // Every other platform just logs a failure.
            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
            {
                Debug.Log("RestorePurchases started ...");
                SceneGame.view.AdminText.text += "\nRestorePurchases started ...\n";

                var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

                // The callback only receives whether the restore request ran. Any restored
                // purchases are delivered separately through ProcessPurchase.
                apple.RestoreTransactions((result) =>
                {
                    Debug.Log("RestorePurchases continuing: " + result +
                        ". If no further messages, no purchases available to restore.");
                    var t = SceneGame.view.AdminText;
                    t.text += "\nRestorePurchases continuing: " + result +
                        ". If no further messages, no purchases available to restore.\n";
                });
            }
            else
            {
                Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);

                var t = SceneGame.view.AdminText;
                t.text += "\n RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform + "\n";
            }
        }


        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            Debug.Log("OnInitialized: Completed!");
            SceneGame.view.AdminText.text += "\n OnInitialized: Completed!\n";
            // Keeping these is what makes IsInitialized return true for this and every later
            // instance.
            m_StoreController = controller;
            m_StoreExtensionProvider = extensions;
        }


        public void OnInitializeFailed(InitializationFailureReason error)
        {
            Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
            var t = SceneGame.view.AdminText;
            t.text += "\n OnInitializeFailed InitializationFailureReason:" + error + "\n";
        }


        /// <summary>
        /// Reads the current diamond count once, adds the amount for the matched pack and writes it
        /// back. For example, with 40 diamonds, buying app_money_75 sets Diamonds to 115.
        /// </summary>
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
            var d = SceneGame.model.Diamonds;

            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));


            var t1 = SceneGame.view.AdminText;
            t1.text += "\n " + string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id) + "\n";

            // Compares against the generic ID because definition.id holds the ID the product was
            // registered under, not the store-specific one.
            if (String.Equals(args.purchasedProduct.definition.id, pMoneyBuy15, StringComparison.Ordinal))
            {
                d += 15;
                SceneGame.model.Diamonds = d;

                SceneGame.view.AdminText.text += "\n ++15\n";

            }
            else if (String.Equals(args.purchasedProduct.definition.id, pMoneyBuy75, StringComparison.Ordinal))
            {
                d += 75;
                SceneGame.model.Diamonds = d;


                SceneGame.view.AdminText.text += "\n ++75\n";
            }
            else if (String.Equals(args.purchasedProduct.definition.id, pMoneyBuy225, StringComparison.Ordinal))
            {
                d += 225;
                SceneGame.model.Diamonds = d;
                SceneGame.view.AdminText.text += "\n ++225\n";
            }
            else if (String.Equals(args.purchasedProduct.definition.id, pMoneyBuy1000, StringComparison.Ordinal))
            {
                d += 1000;
                SceneGame.model.Diamonds = d;
                SceneGame.view.AdminText.text += "\n ++1000\n";
            }
            else if (String.Equals(args.purchasedProduct.definition.id, pNoAds, StringComparison.Ordinal))
            {
            }

            // Complete tells Unity IAP that the purchase has been handled, so the store will not
            // deliver this transaction again.
            return PurchaseProcessingResult.Complete;
        }


        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            var t = SceneGame.view.AdminText;
            // Logs the store-specific ID, which shows the product name the current store actually
            // used.
            t.text += "\n" + string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason) + "\n";
            Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
        }
    }
}
