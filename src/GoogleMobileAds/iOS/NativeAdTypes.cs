/*
 * Flags choosing which native ad kinds to request: custom template, app install or content.
 */
namespace GoogleMobileAds.iOS
{
    using GoogleMobileAds.Common;

    public struct NativeAdTypes
    {
        public bool CustomTemplateAd;
        public bool AppInstallAd;
        public bool ContentAd;
    }
}
