/*
 * Internal access to a loaded custom native template ad: its template id, its asset names, text
 * and image bytes by key, and click and impression reporting.
 */
namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;
    using System.Collections.Generic;

    internal interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
