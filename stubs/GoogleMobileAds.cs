// Stand-in for the types of Google's mobile ads plugin that the project's ad interfaces name.
// Empty: nothing calls a member of them.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }
    public class AdSize { }
    public enum AdPosition { }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }
}
