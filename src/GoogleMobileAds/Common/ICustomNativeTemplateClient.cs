/*
 * Contract for reading a custom template ad's assets by key as text or image bytes, and for
 * reporting clicks and impressions.
 */
using System.Collections.Generic;
namespace GoogleMobileAds.Common
{
    public interface ICustomNativeTemplateClient
    {
        List<string> GetAvailableAssetNames();
        byte[] GetImageByteArray(string key);
        string GetTemplateId();
        string GetText(string key);
        void PerformClick(string assetName);
        void RecordImpression();
    }
}
