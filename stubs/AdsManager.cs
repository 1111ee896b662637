// Stand-in for the ad service's manager (not the ad SDK): shows no ads and uses no network, it only
// prints a line naming the ad that the service would show or hide.
using System;

public class AdsManager {
	public static readonly AdsManager Instance = new AdsManager();

	public void ShowInterstitial() { Console.WriteLine("ad: interstitial shown"); }
	public void HideBanner() { Console.WriteLine("ad: banner hidden"); }
	public void ShowHeyzappadd() { Console.WriteLine("ad: Heyzap ad shown"); }
}
