using UnityEngine;

namespace GoogleMobileAds.Api
{
	public interface ICustomInAppPurchase
	{
		/// <summary>
		/// Used to look up specific products by itemId.
		/// </summary>
		string ProductId 
		{ 
			get; 
		}

		/// <summary>
		/// Each call resolves the transaction related to this product. See PurchaseResolutionType
		/// for details.
		/// </summary>
		/// <param name="resolution">
		/// Resolution corresponding to the resolution for the in app purchase.
		/// </param>
		void RecordResolution(PurchaseResolutionType resolution);
	}
}
