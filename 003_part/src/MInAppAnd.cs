/*
 * Wraps Google Play in-app billing behind IInApp as a lazily created singleton. Init hands a key
 * to GoogleIAB and, once billing is reported as supported, queries the configured product IDs and
 * caches the returned SKU info. Purchase, consume and price calls take an index into that cached
 * list. Purchase and consume requests wait in two queues; only the head is sent, and the success
 * and failure events dequeue it and send the next one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MInAppAnd : IInApp
{
    private static MInAppAnd instance = null;
    private MInAppAnd() { }

    /// <summary>
    /// Creates the single instance on first call, with no locking.
    /// </summary>
    public static  MInAppAnd GetInstance()
    {
        if (instance == null)
        {
            instance = new MInAppAnd();
        }


        return instance;
    }
    /// <summary>
    /// Stays null until an inventory query succeeds, so the index-based methods return early before
    /// then.
    /// </summary>
    private List<GoogleSkuInfo> SkuList;

    public override bool Init()
    {
        string inpubkey = Config.IsUseForRelease ? Config.Publickey_Release : Config.Publickey_Release;

        GoogleIAB.init(inpubkey);

        GoogleIABManager.billingNotSupportedEvent += delegate (string error) {
            Debug.LogError("billingNotSupported" + error);
        };
        GoogleIABManager.billingSupportedEvent += () =>
        {
            GoogleIAB.queryInventory(Config.IsUseForRelease ? Config.ProductIDs_ReleaseAND : Config.ProductIDs_TestAND);

            // This handler is registered only after billing support is reported, and each success
            // replaces the cached list.
            GoogleIABManager.queryInventorySucceededEvent += (List<GooglePurchase> purchaseList, List<GoogleSkuInfo> skuList) =>
            {
                SkuList = skuList;
            };

        };

        GoogleIABManager.consumePurchaseFailedEvent += delegate (string error) {
            
            Debug.LogError("purchaseFailed : " + error);

            // Each send increments the head's count. With TryTimeInSocialWork at 2, the head is
            // sent three times and is dropped on the failure that sees 3 > 2; below that it stays
            // and is resent.
            if (ConsumeQeuqe.Peek().tryTimeCount > Config.TryTimeInSocialWork)
            {
                ConsumeQeuqe.Dequeue();
            }

            if (ConsumeQeuqe.Count > 0)
            {
                ConsumeProduct();
            }
           
        };

        GoogleIABManager.consumePurchaseSucceededEvent += delegate (GooglePurchase obj) {
            
            Debug.Log("purchaseSucceed : " + obj.productId);

            // The head is the request just sent, so removing it lets the next one go.
            ConsumeQeuqe.Dequeue();

            if (ConsumeQeuqe.Count > 0)
            {
                ConsumeProduct();
            }

        };

        GoogleIABManager.purchaseFailedEvent += delegate (string error) {
            
            Debug.LogError("purchaseFailed : " + error);
            if (PurchaseQeuqe.Peek().tryTimeCount > Config.TryTimeInSocialWork)
            {
                PurchaseQeuqe.Dequeue();
            }

            if (PurchaseQeuqe.Count > 0)
            {
                purchaseProduct();
            }

        };

        GoogleIABManager.purchaseSucceededEvent += delegate (GooglePurchase obj) {
            
            Debug.Log("purchaseSucceed : " + obj.productId);

            PurchaseQeuqe.Dequeue();

            if (PurchaseQeuqe.Count > 0)
            {
                purchaseProduct();
            }

        };

        return inpubkey != string.Empty;
    }

    /// <summary>
    /// The head of each queue is the request in flight; it leaves the queue only through the event
    /// handlers.
    /// </summary>
    private Queue<_TransactionInfo> PurchaseQeuqe = new Queue<_TransactionInfo>();
    private Queue<_TransactionInfo> ConsumeQeuqe = new Queue<_TransactionInfo>();

    private void purchaseProduct()
    {
        if (PurchaseQeuqe.Count > 0)
        {
            // Sends the head without removing it, and Add counts this attempt.
            GoogleIAB.purchaseProduct(PurchaseQeuqe.Peek().sku);
            PurchaseQeuqe.Peek().Add();
        }
       
    }

    /// <summary>
    /// tryTimeCount starts at 0 and rises by one per send.
    /// </summary>
    private class _TransactionInfo
    {
        public string sku;
        public int tryTimeCount;
        public void Add()
        {
            tryTimeCount++;
        }
    }

    public override void purchaseProduct(int ProductIndex)
    {

        if (SkuList == null || ProductIndex < 0 || ProductIndex >= SkuList.Count)
        {
            return;
        }


        _TransactionInfo info = new _TransactionInfo();
        info.sku = SkuList[ProductIndex].productId;

        PurchaseQeuqe.Enqueue(info);

        // Sends whatever is at the head, which is the new entry only when the queue was empty.
        purchaseProduct();

    }

    private void ConsumeProduct()
    {
        if (ConsumeQeuqe.Count > 0)
        {
            GoogleIAB.consumeProduct(ConsumeQeuqe.Peek().sku);
            ConsumeQeuqe.Peek().Add();
        }
    }

    public override void consumeProduct(int ProductIndex)
    {

        if (SkuList == null || ProductIndex < 0 || ProductIndex >= SkuList.Count)
        {
            return;
        }

        _TransactionInfo info = new _TransactionInfo();
        info.sku = SkuList[ProductIndex].productId;

        // Consume requests follow the same queue-and-retry path as purchases.
        ConsumeQeuqe.Enqueue(info);
        

        ConsumeProduct();

    }

    /// <summary>
    /// Returns null when the inventory isn't loaded or the index is out of range.
    /// </summary>
    public override string requestPrice(int productIndex)
    {
        if (SkuList == null || productIndex < 0 || productIndex >= SkuList.Count)
            return null;

        return SkuList[productIndex].price;
    }

    /// <summary>
    /// Caller handlers are added to the same GoogleIABManager events as the queue handlers set up
    /// in Init, so both run.
    /// </summary>
    public override void didPurchaseSucceededEvent(System.Action<GooglePurchase> delegateItem)
    {
        GoogleIABManager.purchaseSucceededEvent += delegateItem;
    }

    public override void didConsumePurchaseSucceededEvent(System.Action<GooglePurchase> delegateItem)
    {
        GoogleIABManager.consumePurchaseSucceededEvent += delegateItem;
    }

    public override void didPurchaseFailedEvent(System.Action<string> delegateItem)
    {
        GoogleIABManager.purchaseFailedEvent += delegateItem;
    }

    public override void didconsumePurchaseFailedEvent(System.Action<string> delegateItem)
    {
        GoogleIABManager.consumePurchaseFailedEvent += delegateItem;
    }
 
}
