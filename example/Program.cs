// The start: it does the engine's and the scenes' part (the scenes are not written; missing art is a blank placeholder),
// runs the clock, and delivers the button clicks typed on standard input.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	const string clicks_List = "Clicks: screen N (0-7), forward, back, coins, ok, next, level";

	public static void Main () {
		Build_Splash ();
		Clock.Run (3f);
		// The splash must have loaded Main_MenuS within three seconds of clock time; if it has
		// not, there is no menu to build, so the program exits.
		if (Application.loadedLevelName != "Main_MenuS") {
			return;
		}
		Build_Main_MenuS ();
		Console.WriteLine (clicks_List);
		string line;
		// ReadLine returns null at the end of input, which ends the loop.
		while ((line = Console.ReadLine ()) != null) {
			Console.WriteLine ("> " + line);
			Click (line.Trim ());
			// Half a second of clock time passes after each click, before the state is printed.
			Clock.Run (0.5f);
			Show ();
		}
	}

	public static void Build_Splash () {
		Splash_settings1 splash = new GameObject ("Splash").AddComponent<Splash_settings1> ();
		splash.ref_source = splash.gameObject.AddComponent<AudioSource> ();
		splash.ref_audio = new AudioClip { name = "splash" };
		splash.ref_inmg = splash.gameObject.AddComponent<Image> ();
		MoPub_Ads ads = new GameObject ("MoPub").AddComponent<MoPub_Ads> ();
		ads.ref_interstitial_ID = "example-interstitial-id";
		Singleton<Ads_Controller>.Instance.ref_mopAds = ads;
	}

	public static void Build_Main_MenuS () {
		Game_Controller game = Singleton<Game_Controller>.Instance;
		game.ref_soundController = game.gameObject.AddComponent<Sound_Controller> ();
		game.ref_soundController.ref_source = game.gameObject.AddComponent<AudioSource> ();
		game.ref_soundController.ref_btn_audio = new AudioClip { name = "button" };
		game.ref_gold_text = New<Text> ("Gold");
		// Eight screens make up the 0-7 range of the "screen N" click. All start hidden, so
		// Open_Screen returns -1 until one is opened.
		game.ref_UI_screens = new GameObject[8];
		for (int a = 0; a < game.ref_UI_screens.Length; a++) {
			game.ref_UI_screens [a] = new GameObject ("Screen " + a);
			game.ref_UI_screens [a].SetActive (false);
		}
		// Each item: its name, then item_Count, coins price, dollar price.
		Shop<TGernade_Selection> (1, Inventory_Managment.Inventory_Type.consumable, Inventory_Managment.Inventory_Item.Gernade, "", 0,
			new object[,] { { "5 grenades", 5, 100, 1 }, { "12 grenades", 12, 200, 2 } });
		Shop<TMediKit_Selection> (2, Inventory_Managment.Inventory_Type.consumable, Inventory_Managment.Inventory_Item.Medikit, "", 0,
			new object[,] { { "3 medikits", 3, 150, 1 }, { "10 medikits", 10, 250, 3 } });
		// With "Weapon_" as the prefix and 1 default unlocked object, the first weapon (the free
		// Pistol) starts unlocked.
		Shop<TWeapons_Selection> (3, Inventory_Managment.Inventory_Type.non_consumable, Inventory_Managment.Inventory_Item.Weapons_Pack, "Weapon_", 1,
			new object[,] { { "Pistol", 1, 0, 0 }, { "Rifle", 1, 250, 2 }, { "Sniper", 1, 1000, 5 } });
		ActionHandler.Update_UI ();
	}

	/// <summary>
	/// Adds a T shop to the given screen. Each row of items must hold a string and three boxed
	/// ints, or the casts below throw InvalidCastException.
	/// </summary>
	static void Shop<T> (int screen, Inventory_Managment.Inventory_Type type, Inventory_Managment.Inventory_Item item, string prefix, int unlocked, object[,] items) where T : Inventory_Managment, new () {
		Inventory_Managment shop = Singleton<Game_Controller>.Instance.ref_UI_screens [screen].AddComponent<T> ();
		shop.ref_selected_InventoryType = type;
		shop.ref_selected_Item = item;
		shop.ref_basic_objects_PlayerPrefs_Prefix = prefix;
		shop.ref_default_Unlock_objs = unlocked;
		shop.ref_NextScreen_Btn = New<Button> ("Next").gameObject;
		shop.ref_item_count = New<Text> ("Item count");
		shop.ref_popUP_details = new Inventory_Managment.Popup_Meta {
			ref_popUP_parent = new GameObject ("Popup"),
			ref_popUP_heading = New<Text> ("Heading"),
			ref_popUP_msg = New<Text> ("Message"),
			ref_popUP_exit_btn = New<Button> ("OK").gameObject
		};
		// One Objects_Meta per row of items.
		shop.ref_total_objects = new Inventory_Managment.Objects_Meta[items.GetLength (0)];
		for (int a = 0; a < shop.ref_total_objects.Length; a++) {
			shop.ref_total_objects [a] = new Inventory_Managment.Objects_Meta {
				item_Count = (int) items [a, 1],
				ref_purchaser_Obj = new GameObject ("Purchaser"),
				ref_Object_to_shown = new GameObject ((string) items [a, 0]),
				ref_lockImg = New<Image> ("Lock").gameObject,
				ref_INapp_btn = New<Button> ("In-app").gameObject,
				ref_Inapp_price_text = New<Text> ("Dollar price"),
				ref_obj_Dollar_price = (int) items [a, 3],
				ref_Coins_btn = New<Button> ("Coins").gameObject,
				ref_Coins_price_text = New<Text> ("Coins price"),
				ref_obj_Coins_price = (int) items [a, 2]
			};
			// Only the first item is visible at the start. Browsing moves the visible one.
			shop.ref_total_objects [a].ref_Object_to_shown.SetActive (a == 0);
			// Every lock starts hidden; the shop itself decides which ones to show.
			shop.ref_total_objects [a].ref_lockImg.SetActive (false);
		}
	}

	static T New<T> (string name) where T : Component, new () {
		return new GameObject (name).AddComponent<T> ();
	}

	static int Open_Screen () {
		// This is the first active screen, or -1 when none is active.
		return Array.FindIndex (Singleton<Game_Controller>.Instance.ref_UI_screens, s => s.activeSelf);
	}

	static Inventory_Managment Open_Shop () {
		int open = Open_Screen ();
		// Null when no screen is open, or when the open screen has no shop (0 and 4-7).
		return open < 0 ? null : Singleton<Game_Controller>.Instance.ref_UI_screens [open].GetComponent<Inventory_Managment> ();
	}

	static void Click (string click) {
		int screen;
		// "screen " is seven characters long, so Substring(7) is the number. Out-of-range numbers
		// fall through to the list of clicks.
		if (click.StartsWith ("screen ") && int.TryParse (click.Substring (7), out screen) && screen >= 0 && screen < Singleton<Game_Controller>.Instance.ref_UI_screens.Length) {
			ActionHandler.setUIScreen (screen);
			return;
		}
		Inventory_Managment shop = Open_Shop ();
		if (shop == null || Array.IndexOf (new[] { "forward", "back", "coins", "ok", "next", "level" }, click) < 0) {
			Console.WriteLine (clicks_List + (shop == null ? "; the last six on a shop screen (1-3)" : ""));
			return;
		}
		Inventory_Managment.Objects_Meta shown = shop.ref_total_objects [shop.current_Obj_Index];
		// forward, back and level have no button to check, so null lets them through.
		GameObject button = click == "coins" ? shown.ref_Coins_btn : click == "ok" ? shop.ref_popUP_details.ref_popUP_parent : click == "next" ? shop.ref_NextScreen_Btn : null;
		// The popup parent has no Button component, so for "ok" only its active state counts.
		if (button != null && (!button.activeSelf || button.GetComponent<Button> () != null && !button.GetComponent<Button> ().interactable)) {
			Console.WriteLine ("The " + click + " button is not interactable: nothing happens.");
			return;
		}
		switch (click) {
		case "forward": shop.forward_Objects (); break;
		case "back": shop.backward_Objects (); break;
		case "coins": shop.Purchase_Via_Local_Currency (shop.current_Obj_Index); break;
		case "ok": shop.Disable_POPUP (); break;
		case "next": shop.Next_Scene (); break;
		case "level": shop.load_LevelScreen (); break;
		}
	}

	static string State (GameObject button) {
		// Only for objects made by New<Button>, which always carry a Button.
		return button.GetComponent<Button> ().interactable ? " [interactable]" : " [not interactable]";
	}

	static void Show () {
		Inventory_Managment shop = Open_Shop ();
		Console.WriteLine ("== screen " + Open_Screen () + (shop != null ? " (" + shop.GetType ().Name + ")" : ""));
		if (shop != null) {
			Inventory_Managment.Objects_Meta shown = shop.ref_total_objects [shop.current_Obj_Index];
			Console.WriteLine ("   item " + shop.current_Obj_Index + ": " + shown.ref_Object_to_shown.name + (shown.ref_lockImg.activeSelf ? " (locked)" : ""));
			Console.WriteLine ("   coins " + shown.ref_Coins_price_text.text + State (shown.ref_Coins_btn) + ", in-app " + shown.ref_Inapp_price_text.text + State (shown.ref_INapp_btn));
			Console.WriteLine ("   next button " + (shop.ref_NextScreen_Btn.activeSelf ? "shown" : "hidden") + ", item count " + shop.ref_item_count.text);
			if (shop.ref_popUP_details.ref_popUP_parent.activeSelf) {
				Console.WriteLine ("   popup: " + shop.ref_popUP_details.ref_popUP_heading.text + " - " + shop.ref_popUP_details.ref_popUP_msg.text);
			}
		}
		Console.WriteLine ("   gold " + Singleton<Game_Controller>.Instance.ref_gold_text.text);
	}
}
