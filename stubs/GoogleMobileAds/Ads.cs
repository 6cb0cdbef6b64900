// Stand-in for the mobile ad service (not the service): a banner can be asked for and destroyed, and nothing is
// shown; it counts the banners loaded and not yet destroyed, for the host to read.
namespace GoogleMobileAds.Common
{
    /// <summary>What shows a banner; this stand-in's shows none.</summary>
    public interface IBannerClient
    {
        void LoadAd(GoogleMobileAds.Api.AdRequest request);
    }
}

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Bottom }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView : GoogleMobileAds.Common.IBannerClient
    {
        private bool loaded;

        /// <summary>The banners loaded and not yet destroyed: those that the screen would show.</summary>
        public static int Loaded { get; private set; }

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void LoadAd(AdRequest request)
        {
            if (!loaded) Loaded++;
            loaded = true;
        }

        public void Destroy()
        {
            if (loaded) Loaded--;
            loaded = false;
        }
    }
}
