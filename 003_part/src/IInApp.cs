using System;

/// <summary>
/// In-app billing as the game asks for it; MInAppAnd answers it through Google Play.
/// </summary>
public abstract class IInApp
{
    public abstract bool Init();
    public abstract void purchaseProduct(int productIndex);
    public abstract void consumeProduct(int productIndex);
    public abstract string requestPrice(int productIndex);
    public abstract void didPurchaseSucceededEvent(Action<GooglePurchase> delegateItem);
    public abstract void didConsumePurchaseSucceededEvent(Action<GooglePurchase> delegateItem);
    public abstract void didPurchaseFailedEvent(Action<string> delegateItem);
    public abstract void didconsumePurchaseFailedEvent(Action<string> delegateItem);
}
