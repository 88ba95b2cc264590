/*
 * A Unity IAP store listener that sells the consumable products listed in kakinItemList and
 * credits their ticket amounts to the save data. Awake registers each entry's productName as a
 * consumable, adds an App Store id built by prefixing that name, and starts initialization with
 * this object as the listener. OnInitialized keeps the controller and logs the purchasable
 * products. PressKakin starts a purchase by index. ProcessPurchase or OnPurchaseFailed then clears
 * the in-progress flag. A successful purchase credits tickets, saves right away and is reported
 * complete.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using System;

public class KakinManager : MonoBehaviour, IStoreListener
{

    public KakinItem[] kakinItemList;

    private IStoreController m_Controller;
    private IAppleExtensions m_AppleExtensions;

    /// <summary>
    /// Blocks a second PressKakin until the store reports success or failure for the current
    /// purchase.
    /// </summary>
    private bool m_PurchaseInProgress;
    private Selectable m_InteractableSelectable;

    private int m_SelectedItemIndex = -1;

    //初期化完了
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_Controller = controller;
        m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();

        //価格を出力

        foreach (Product item in controller.products.all)
        {
            // Only products the store marks as available are logged. The rest are skipped without
            // a message.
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
            m_SelectedItemIndex = 0;
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {

        Debug.Log("購入成功。買ったのは: " + e.purchasedProduct.definition.id);
        Debug.Log("Receipt: " + e.purchasedProduct.receipt);
        m_PurchaseInProgress = false;

        // The product id is matched against productName with an exact ordinal comparison. Only the
        // first match is credited and saved. A product with no matching entry credits nothing but
        // is still completed.
        for (int i = 0; i < kakinItemList.Length; i++) {
            if (string.Equals(e.purchasedProduct.definition.id, kakinItemList[i].productName, StringComparison.Ordinal)) {
                SavableSingleton<SaveData>.Instance.ticket += kakinItemList[i].amount;
                SavableSingleton<SaveData>.Instance.Save();
                break;
            }
        }

        // Complete tells the store that delivery is finished, so this purchase is not handed to
        // ProcessPurchase again.
        return PurchaseProcessingResult.Complete;
    }

    //購入に失敗.Productのidと失敗した理由格納
    public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
    {
        Debug.Log("購入失敗。購入しようとしたのは⇒ " + item.definition.id);
        Debug.Log("失敗の理由は:" + r);
        m_PurchaseInProgress = false;
    }

    //初期化失敗
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("課金の初期化処理失敗");
        // Reasons not listed in this switch produce only the generic log line above.
        switch (error)
        {
            case InitializationFailureReason.AppNotKnown:
                Debug.LogError("Is your App correctly uploaded on the relevant publisher console?");
                break;
            case InitializationFailureReason.PurchasingUnavailable:
                // Ask the user if billing is disabled in device settings
                Debug.Log("Billing disabled!");
                break;
            case InitializationFailureReason.NoProductsAvailable:
                // Developer configuration error; check product metadata.
                Debug.Log("No products available for purchase!");
                break;
        }
    }

    public void Awake()
    {
        var module = StandardPurchasingModule.Instance();
        module.useMockBillingSystem = true;

        //2:ビルダーをnewする
        var builder = ConfigurationBuilder.Instance(module);

        // ※ファイルに書いてある公開鍵を貼り付けます
        builder.Configure<IGooglePlayConfiguration>().SetPublicKey("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
     
        //3:ビルダーに登録する商品は指定した型式IDと実際に登録している商品のタイトル、型式を指定
        //productNameはGoogle play　console に設定してるProduct Id と同じ名前にしておく
        //AddProduct(key, ステータス)
        for (int i = 0; i < kakinItemList.Length; i++) {
            // productName serves directly as the store product id. On Apple's store the id is the
            // fixed prefix followed by productName.
            builder.AddProduct(kakinItemList[i].productName, ProductType.Consumable, new IDs
            {
                { "com.ralbevia.sekaisen.ios."+ kakinItemList[i].productName, AppleAppStore.Name }
            });
        }
        //4:上記の情報を元に"UnityPurchasing"の初期化（Init）を行う
        UnityPurchasing.Initialize(this, builder);
    }

    public void Update()
    {

    }
    // Deferred purchases are not yet supported by the dummy store.
    void OnDeferred(Product item)
    {

        Debug.Log("Purchase deferred: " + item.definition.id);
    }
     
    /// <summary>
    /// selectNum indexes controller.products.all, not kakinItemList. m_Controller stays null until
    /// OnInitialized has run.
    /// </summary>
    public void PressKakin(int selectNum)
    {
        if (m_PurchaseInProgress == true)
            return;
        //購入処理
        m_Controller.InitiatePurchase(m_Controller.products.all[selectNum]);
        // The flag is set right after InitiatePurchase. It is cleared only in ProcessPurchase or
        // OnPurchaseFailed.
        m_PurchaseInProgress = true;
    }
}
