/*
 * Splash screen that plays a clip once at Start, creates an interstitial ad through Ads_Controller
 * after 2 seconds, and loads the "Main_MenuS" scene after 3 seconds using Invoke timers.
 */
using UnityEngine;
using UnityEngine.UI;

public class Splash_settings1 : MonoBehaviour {

	public AudioClip ref_audio;
	public Image ref_inmg;
	public AudioSource ref_source;


	// Use this for initialization
	void Start () {
		play_sound();
		Invoke("init_mopub",2.0f);
		Invoke ("Next_Scene",3.0f);
	}

	void init_mopub(){
		Singleton<Ads_Controller>.Instance.ref_mopAds.Create_Interstitial(Singleton<Ads_Controller>.Instance.ref_mopAds.get_int_Start_ID());
	}

	void play_sound(){

		ref_source.PlayOneShot (ref_audio);
	}

	void Next_Scene(){

		Application.LoadLevel ("Main_MenuS");
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
