using UnityEngine;

/// <summary>
/// Holds the MoPub_Ads that Build_Splash assigns through Singleton&lt;Ads_Controller&gt;.
/// </summary>
public class Ads_Controller : MonoBehaviour {

	public MoPub_Ads ref_mopAds;
}
