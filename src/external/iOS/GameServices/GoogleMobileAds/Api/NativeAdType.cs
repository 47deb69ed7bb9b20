using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum NativeAdType
	{
		CustomTemplate, // Only Custom Native Templates available for now.
	}
}
