// Stand-in for the Android ad plugin that AdmobInterstitial opens through AndroidJavaObject: no ad
// network here, so a request is filled at once and a shown interstitial is a printed line.
using System;

namespace com.example.googleplayplugin
{
    public class playads
    {
        string unitId;

        public void playintads(string unitId)
        {
            this.unitId = unitId;
        }

        public bool isInterstitialLoaded()
        {
            return unitId != null;
        }

        // A loaded interstitial is used up by showing it.
        public void displayInterstitial()
        {
            Console.WriteLine("AdMob interstitial shown: " + unitId);
            unitId = null;
        }
    }
}
