namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Unlike the custom processor, this one covers purchases from every ad kind and checks
    /// eligibility through IsValidPurchase.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Handles completed in-app purchases.  Implementing classes should include all desired handling
        /// for incomplete In-App Purchases originating from any ad experience (banner ad, interstitial ad, 
        /// custom format ad).  Any in-app purchase that does not originate from a custom format ad will be 
        /// handled by the <see cref="GoogleMobileAds.Api.CustomInAppPurchaseController"/> class, which will 
        /// delegate posing of valid in-app purchases to either a video game controller or the application.
        /// </summary>
        /// <param name="result">Result.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Indicates whether or not a given SKU/product is eligible for purchase.  Is used to determine 
        /// whether a purchase is valid if that same SKU/product can potentially be consumed.
        /// </summary>
        /// <returns><c>true</c>, if valid purchase was ised, <c>false</c> otherwise.</returns>
        /// <param name="sku">Sku.</param>
        bool IsValidPurchase(string sku);
        
        /// <summary>
        /// Exposed read-only, so each implementation decides where the Android key comes from.
        /// </summary>
        string AndroidPublicKey { get; }
    }
}
