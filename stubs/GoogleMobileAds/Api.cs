// Stand-in for Google Mobile Ads (GoogleMobileAds.Api): the types the in-tree interfaces name.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest { }
	public class AdFailedToLoadEventArgs : EventArgs { }
	public class CustomNativeEventArgs : EventArgs { }
}
