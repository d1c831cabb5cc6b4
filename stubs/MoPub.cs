// Stand-in for the MoPub ad service: it says which interstitial is requested and shows no ad.
using UnityEngine;

public class MoPub_Ads : MonoBehaviour {
	public string ref_interstitial_ID;

	public string get_int_Start_ID () {
		return ref_interstitial_ID;
	}

	public void Create_Interstitial (string id) {
		Debug.Log ("MoPub: interstitial requested for " + id);
	}
}
