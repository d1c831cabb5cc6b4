using UnityEngine;

public static class ActionHandler {

	/// <summary>
	/// Exactly one screen stays active. An index outside 0-7 hides them all.
	/// </summary>
	public static void setUIScreen (int index) {
		GameObject[] screens = Singleton<Game_Controller>.Instance.ref_UI_screens;
		for (int a = 0; a < screens.Length; a++) {
			screens [a].SetActive (a == index);
		}
	}

	public static void Update_UI () {
		// Shows 50000 gold in the editor and 300 elsewhere when no "Gold" is saved. Nothing is
		// written here.
		Singleton<Game_Controller>.Instance.ref_gold_text.text = "" + PlayerPrefs.GetInt ("Gold", Application.isEditor ? 50000 : 300);
	}
}
