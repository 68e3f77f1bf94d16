// Stand-in for the Google Mobile Ads Unity plug-in: the types that
// src/GoogleMobileAds/Common/IAdLoaderClient.cs names. Nothing calls a member of them.
using System;

namespace GoogleMobileAds.Api {
    public class AdRequest { }

    public class CustomNativeEventArgs : EventArgs { }

    public class AdFailedToLoadEventArgs : EventArgs { }
}
