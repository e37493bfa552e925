// Stand-in for the ad network's plug-in, which is not rebuilt: no ad is shown, and each interstitial
// asked for is counted for the host to read.
using UnityEngine;

public class Adsapi : MonoBehaviour
{
	static Adsapi instance;
	public int interstitials;

	public static Adsapi Instance
	{
		get { return instance; }
	}

	void Awake()
	{
		instance = this;
	}

	public void HeyZapShowInterstitial()
	{
		interstitials++;
	}
}
