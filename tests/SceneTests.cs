using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's static state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class SceneTests {

	/// <summary>
	/// The finally block restores Console.Out even if act throws, so later tests still print to the
	/// real console.
	/// </summary>
	static string Output (Action act) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			act ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	// The main menu as the example builds it, with PlayerPrefs emptied, and screen N opened.
	static Inventory_Managment Open (int screen) {
		// Emptied PlayerPrefs make gold start at the default of 300.
		PlayerPrefs.DeleteAll ();
		Program.Build_Main_MenuS ();
		ActionHandler.setUIScreen (screen);
		return Singleton<Game_Controller>.Instance.ref_UI_screens [screen].GetComponent<Inventory_Managment> ();
	}

	static bool Interactable (GameObject button) {
		return button.GetComponent<Button> ().interactable;
	}

	[Fact]
	public void Splash_requests_the_interstitial_then_loads_the_main_menu () {
		string output = Output (() => {
			Program.Build_Splash ();
			Clock.Run (3f);
		});
		Assert.Contains ("Sound: splash", output);
		Assert.Contains ("MoPub: interstitial requested for example-interstitial-id", output);
		Assert.Equal ("Main_MenuS", Application.loadedLevelName);
	}

	[Fact]
	public void Opening_a_shop_shows_its_count_prices_and_buttons () {
		Inventory_Managment shop = Open (1);
		Assert.Equal ("2", shop.ref_item_count.text);
		Assert.Equal (2, Singleton<Game_Controller>.Instance.ref_total_players);
		foreach (Inventory_Managment.Objects_Meta item in shop.ref_total_objects) {
			Assert.Equal ("" + item.ref_obj_Coins_price, item.ref_Coins_price_text.text);
			Assert.Equal ("$ " + item.ref_obj_Dollar_price, item.ref_Inapp_price_text.text);
			Assert.True (Interactable (item.ref_Coins_btn) && Interactable (item.ref_INapp_btn));
			Assert.False (item.ref_lockImg.activeSelf);
		}
		Assert.False (shop.ref_popUP_details.ref_popUP_parent.activeSelf);
		Assert.True (shop.ref_NextScreen_Btn.activeSelf);
		Assert.Equal ("1", Open (2).ref_item_count.text);
	}

	[Fact]
	public void Buying_a_pack_with_coins_takes_the_price_and_adds_the_pack () {
		Inventory_Managment shop = Open (1);
		// Pack 1 is 12 grenades for 200 coins: gold goes 300 - 200 = 100 and grenades 2 + 12 = 14.
		shop.Purchase_Via_Local_Currency (1);
		Assert.Equal ("100", Singleton<Game_Controller>.Instance.ref_gold_text.text);
		Assert.Equal ("14", shop.ref_item_count.text);
		Assert.Equal (14, Singleton<Game_Controller>.Instance.ref_total_grenade);
		Assert.Equal ("Congratulation", shop.ref_popUP_details.ref_popUP_heading.text);

		// 100 coins is less than 200, so the gold and the count stay as they were.
		shop.Purchase_Via_Local_Currency (1);
		Assert.Equal ("Out of Balance", shop.ref_popUP_details.ref_popUP_heading.text);
		Assert.Equal (100, PlayerPrefs.GetInt ("Gold", 0));
		Assert.Equal ("14", shop.ref_item_count.text);

		// The medikit pack adds 10 to the one already held: 11.
		Open (2).Purchase_Via_Local_Currency (1);
		Assert.Equal (11, Singleton<Game_Controller>.Instance.ref_total_medikits);
	}

	[Fact]
	public void A_weapon_stays_locked_until_bought () {
		Inventory_Managment shop = Open (3);
		Inventory_Managment.Objects_Meta rifle = shop.ref_total_objects [1];
		Assert.False (shop.ref_total_objects [0].ref_lockImg.activeSelf);
		shop.forward_Objects ();
		Assert.False (shop.ref_NextScreen_Btn.activeSelf);
		// Leaving screen 3 and coming back makes the shop show the rifle's lock.
		ActionHandler.setUIScreen (2);
		ActionHandler.setUIScreen (3);
		Assert.True (rifle.ref_lockImg.activeSelf);
		Assert.True (Interactable (rifle.ref_Coins_btn) && Interactable (rifle.ref_INapp_btn));
		Assert.False (shop.ref_NextScreen_Btn.activeSelf);

		// Buying the Sniper does not unlock the Rifle being shown, so Next stays hidden.
		shop.Purchase_Via_InApp (2);
		Assert.False (shop.ref_NextScreen_Btn.activeSelf);

		// The Rifle costs 250 coins: 300 - 250 = 50 gold left.
		shop.Purchase_Via_Local_Currency (1);
		ActionHandler.setUIScreen (2);
		ActionHandler.setUIScreen (3);
		Assert.False (rifle.ref_lockImg.activeSelf);
		Assert.False (Interactable (rifle.ref_Coins_btn) || Interactable (rifle.ref_INapp_btn));
		Assert.True (shop.ref_NextScreen_Btn.activeSelf);
		Assert.Equal (50, PlayerPrefs.GetInt ("Gold", 0));
	}

	[Fact]
	public void Browsing_shows_one_item_and_wraps_around () {
		Inventory_Managment shop = Open (3);
		// Going back from item 0 wraps around to the last item, 2.
		shop.backward_Objects ();
		Assert.Equal (new[] { false, false, true }, Array.ConvertAll (shop.ref_total_objects, o => o.ref_Object_to_shown.activeSelf));
		shop.forward_Objects ();
		Assert.Equal (new[] { true, false, false }, Array.ConvertAll (shop.ref_total_objects, o => o.ref_Object_to_shown.activeSelf));
	}

	[Fact]
	public void The_store_confirmation_grants_the_item_and_keeps_the_gold () {
		Inventory_Managment shop = Open (1);
		// Index 2 lies past the two grenade packs: nothing is granted and no popup opens.
		shop.Purchase_Via_InApp (2);
		Assert.Equal ("2", shop.ref_item_count.text);
		Assert.False (shop.ref_popUP_details.ref_popUP_parent.activeSelf);

		shop.Purchase_Via_InApp (0);
		Assert.Equal ("7", shop.ref_item_count.text);
		// Pack 0 adds 5 (2 + 5 = 7) and takes no gold.
		Assert.Equal (300, PlayerPrefs.GetInt ("Gold", 300));
	}

	[Fact]
	public void The_popup_closes_the_level_screen_opens_and_next_sounds () {
		Inventory_Managment shop = Open (1);
		shop.Purchase_Via_Local_Currency (0);
		shop.Disable_POPUP ();
		Assert.False (shop.ref_popUP_details.ref_popUP_parent.activeSelf);

		shop.load_LevelScreen ();
		Assert.True (Singleton<Game_Controller>.Instance.ref_UI_screens [7].activeSelf);
		Assert.False (shop.gameObject.activeSelf);
		Assert.Contains ("Sound: button", Output (shop.Next_Scene));
	}

	[Fact]
	public void Airstrike_and_armour_counters_add_only_positive_values () {
		Inventory_Managment shop = Open (1);
		// The negative values add nothing.
		shop.Set_Airstrike (3);
		shop.Set_Airstrike (-2);
		shop.UpdateAirStrike ();
		Assert.Equal ("4", shop.ref_item_count.text);
		shop.Set_Armour (2);
		shop.Set_Armour (-1);
		shop.UpdateArmour ();
		Assert.Equal ("3", shop.ref_item_count.text);
	}
}
