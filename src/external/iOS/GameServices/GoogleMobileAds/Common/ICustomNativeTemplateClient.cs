using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
	interface ICustomNativeTemplateClient
	{
		//Returns the CustomNativeTemplateId of the custom native template being used.
		string GetTemplateId();

		//Returns an assest, corresponding to the key, as a byteArray.
		byte[] GetImageByteArray(string key);

		//Returns the list of available assets for the native template being used.
		//The list returned is the local copy of list available at init time.
		List<string> GetAvailableAssetNames();

		//Returns the text asset corresponding to the key.
		string GetText(string key);

		//Instructs the native ad SDK to record a click on the underlying asset corresponding to |assetName|
		void PerformClick(string assetName);

		//Records an impression.
		void RecordImpression();
	}
}
