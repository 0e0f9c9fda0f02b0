// A plain stand-in for the ad service: no ads are shown, each call prints one line of what was asked.
using System;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();

	public void ShowBanner() { Console.WriteLine("ads: show banner"); }
	public void ShowHeyzapInterstitial() { Console.WriteLine("ads: show interstitial"); }
	public void HideBanner() { Console.WriteLine("ads: hide banner"); }
}
