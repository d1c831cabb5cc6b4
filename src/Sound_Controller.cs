using UnityEngine;

public class Sound_Controller : MonoBehaviour {

	public AudioClip ref_btn_audio;
	public AudioSource ref_source;

	/// <summary>
	/// PlayOneShot plays the click over whatever the source is already playing.
	/// </summary>
	public void _BtnSound () {
		ref_source.PlayOneShot (ref_btn_audio);
	}
}
