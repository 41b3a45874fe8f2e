namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;
    using GoogleMobileAds.Api;

    //do not assume that all platforms will implement this interface.
    internal interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        byte[] GetImageByteArray(string key); // for Android natives, Images are byte arrays

        /// <summary>
        /// The names returned here are the keys to pass to GetText, GetImageByteArray and
        /// PerformClick.
        /// </summary>
        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
