namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Each purchase arrives as an ICustomInAppPurchase, whose RecordResolution reports the outcome
    /// back to the purchase flow.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Handles completed in-app purchases.  Implementing classes should include all desired handling
        /// for incomplete In-App Purchases originating from a custom format ad.  Any in-app purchase that
        /// does not originate from a custom format ad will be handled by the <see 
        /// cref="GoogleMobileAds.Api.CustomInAppPurchaseController"/> class, which will delegate posing of
        /// valid in-app purchases to either a video game controller or the application.
        /// </summary>
        /// <param name="purchase">Purchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
