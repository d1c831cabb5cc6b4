using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reached through Singleton&lt;Game_Controller&gt;.Instance; the shops update its totals, as the
/// tests check.
/// </summary>
public class Game_Controller : MonoBehaviour {

	public int ref_total_players;
	public int ref_total_medikits;
	public int ref_total_grenade;
	public Sound_Controller ref_soundController;
	/// <summary>
	/// Screen 7 is the one that load_LevelScreen opens.
	/// </summary>
	public GameObject[] ref_UI_screens;
	public Text ref_gold_text;
}
