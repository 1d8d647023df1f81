// Stand-in for the ad SDK: Global only records the interstitials it was asked to load and show and
// the in-house banners it was asked to draw; FOGScore, FOGUser and JSONObject are empty.
using UnityEngine;

public class Global : MonoBehaviour
{
	public static Global myInstance;
	public float adBorderThickness = 20;
	public int interstitialsLoaded;
	public int interstitialsShown;
	/// <summary>Where the last in-house banner was drawn, and in which frame.</summary>
	public Rect banner;
	public float bannerTime = -1;

	void Awake()
	{
		myInstance = this;
	}

	public static void LoadInterstitial(int placement)
	{
		myInstance.interstitialsLoaded++;
	}

	public static void ShowInterstitial()
	{
		myInstance.interstitialsShown++;
	}

	public static bool drawInHouseAd(Rect position, bool shownBefore)
	{
		myInstance.banner = position;
		myInstance.bannerTime = Time.time;
		return true;
	}
}

public class FOGScore { }
public class FOGUser { }
public class JSONObject { }
