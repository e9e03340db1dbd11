// Stand-in for the Google Mobile Ads component that shows interstitials: no ad network is reached; each
// interstitial is logged and counted for the host.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public static int interstitialsShown;

	public void ShowInterstitial ()
	{
		interstitialsShown++;
		Debug.Log ("Interstitial shown");
	}
}
