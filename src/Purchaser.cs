using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

// Deriving the Purchaser class from IStoreListener enables it to receive messages from Unity Purchasing.
public class Purchaser : MonoSingleton<Purchaser>, IStoreListener
{
    // 应用内内购商品
    private const string product_1 = "crystal300";
    private const string product_2 = "crystal700";
    private const string product_3 = "crystal1800";
    private const string product_4 = "noads";

    // unity的事物
    private static IStoreController m_StoreController;          // The Unity Purchasing method of managing purchases.
    private static IExtensionProvider m_StoreExtensionProvider; // A set of extensions,

    // 苹果平台中的事物
    private IAppleExtensions m_AppleExtensions;

    // 消耗品的商品ID
    public static string kProductIDConsumable = "consumable";

    // 非消耗品的商品ID
    public static string kProductIDNonConsumable = "nonconsumable";

    // 订阅品的商品ID
    public static string kProductIDSubscription = "subscription";

    // 大苹果的订阅品的商品ID
    private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";

    // 谷歌的订阅品的商品ID
    private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original";

    // 设置是否能联网
    private static bool InternetAvailable;

    // 判断恢复是否成功的代理
    private static System.Action<bool> hh;


    // 判断应用内购买系统是否初始化成功
    private void Start()
    {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
    }

    /// <summary>
    /// 初始化Initialize methods
    /// </summary>
    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.
        builder.AddProduct(product_1, ProductType.Consumable, new IDs()
        {
            {product_1, GooglePlay.Name },
        }
        );
        builder.AddProduct(product_2, ProductType.Consumable, new IDs()
        {
            {product_2 , GooglePlay.Name },
        }
        );
        builder.AddProduct(product_3, ProductType.Consumable, new IDs()
        {
            {product_3, GooglePlay.Name },
        }
        );
        builder.AddProduct(product_4, ProductType.Consumable, new IDs()
        {
            {product_4, GooglePlay.Name },
        }
        );

        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);

    }

    // 判断应用内购买系统是否初始化了
    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    // 消耗品商城的购买方法
    public void BuyConsumable()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDConsumable);
    }

    // 非消耗品商城的购买方法
    public void BuyNonConsumable()
    {
        // Buy the non-consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDNonConsumable);
    }

    // 订阅品商城的购买方法
    public void BuySubscription()
    {
        // Buy the subscription product using its the general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDSubscription);
    }

    /// <summary>
    ///  商品的购买方法
    /// </summary>
    /// <param name="productId">Product identifier.</param>
    public void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));

                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
            // retrying initiailization.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }


    // 回复购买方法
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

            // Begin the asynchronous process of restoring purchases. 
            apple.RestoreTransactions(delegate (bool result)
              {
                  Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
              });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }
    //  
    // --- IStoreListener
    //

    // 当应用内购买系统初始化成功时
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;

        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;

        InternetAvailable = true;
        Debug.LogError("Success");
    }

    // 当应用内购买系统初始化失败时
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Billing failed to initialize!");

        switch (error)
        {
            case InitializationFailureReason.AppNotKnown:
                Debug.LogError("Is your App correctly uploaded on the relevant publisher console?");
                break;
            case InitializationFailureReason.PurchasingUnavailable:
                // Ask the user if billing is disabled in device settings.
                Debug.Log("Billing disabled!");
                break;
            case InitializationFailureReason.NoProductsAvailable:
                // Developer configuration error; check product metadata.
                Debug.Log("No products available for purchase!");
                break;
        }
    }

    // 处理购买
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {

        bool validPurchase = true; // Presume valid for platforms with no R.V.

        // Unity IAP's validation logic is only included on these platforms.
#if UNITY_ANDROID || UNITY_IOS || UNITY_STANDALONE_OSX
        // Prepare the validator with the secrets we prepared in the Editor
        // obfuscation window.
        var validator = new CrossPlatformValidator(GooglePlayTangle.Data(),
            AppleTangle.Data(), "com.example.basketball");

        try
        {
            // On Google Play, result has a single product ID.
            // On Apple stores, receipts contain multiple products.
            var result = validator.Validate(args.purchasedProduct.receipt);
            // For informational purposes, we list the receipt(s)
            foreach (IPurchaseReceipt productReceipt in result)
            {
                Debug.Log(productReceipt.productID);
                Debug.Log(productReceipt.purchaseDate);
                Debug.Log(productReceipt.transactionID);

                GooglePlayReceipt google = productReceipt as GooglePlayReceipt;
                if (null != google)
                {
                    Debug.Log(google.transactionID);
                    Debug.Log(google.purchaseState);
                    Debug.Log(google.purchaseToken);
                }

                AppleInAppPurchaseReceipt apple = productReceipt as AppleInAppPurchaseReceipt;
                if (null != apple)
                {
                    Debug.Log(apple.originalTransactionIdentifier);
                    Debug.Log(apple.subscriptionExpirationDate);
                    Debug.Log(apple.cancellationDate);
                    Debug.Log(apple.quantity);
                }
            }
        }
        catch (IAPSecurityException)
        {
            Debug.Log("Invalid receipt,not unlocking content");
            validPurchase = false;
            throw;
        }
#endif

        if (validPurchase)
        {
            // Unlock the appropriate content here.
            if (String.Equals(args.purchasedProduct.definition.id, product_1, StringComparison.Ordinal))
            {
                SaveData.Instance.StarNum += 300;
                if (MonoSingleton<UIManager>.Instance.GetUI<UIShopView>())
                {
                    MonoSingleton<UIManager>.Instance.GetUI<UIShopView>().ShowProductInfo(300);
                }
            }

            else if (String.Equals(args.purchasedProduct.definition.id, product_2, StringComparison.Ordinal))
            {
                SaveData.Instance.StarNum += 700;
                if (MonoSingleton<UIManager>.Instance.GetUI<UIShopView>())
                {
                    MonoSingleton<UIManager>.Instance.GetUI<UIShopView>().ShowProductInfo(700);
                }
            }
            else if (String.Equals(args.purchasedProduct.definition.id, product_3, StringComparison.Ordinal))
            {
                SaveData.Instance.StarNum += 1800;
                if (MonoSingleton<UIManager>.Instance.GetUI<UIShopView>())
                {
                    MonoSingleton<UIManager>.Instance.GetUI<UIShopView>().ShowProductInfo(1800);
                }
            }
            else if (String.Equals(args.purchasedProduct.definition.id, product_4, StringComparison.Ordinal))
            {
                SaveData.Instance.NoAds = true;
                SaveData.Instance.StarNum += 1000;
                if (MonoSingleton<UIManager>.Instance.GetUI<UIShopView>())
                {
                    MonoSingleton<UIManager>.Instance.GetUI<UIShopView>().ShowProductInfo(1000);
                }
                GoogleMobileBannerScript.Instance.DestroyBanner();
            }
            else
            {
                Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
            }
        }
        return PurchaseProcessingResult.Complete;
    }


    // 购买失败方法
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
