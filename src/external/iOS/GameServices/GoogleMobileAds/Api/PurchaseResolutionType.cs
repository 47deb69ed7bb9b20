/*
 * Lists the outcomes passed to RecordResolution when resolving an in-app purchase.
 */
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum PurchaseResolutionType
	{
		Failure,
		Success,
		Cancelled,
		InvalidProduct
	}
}
