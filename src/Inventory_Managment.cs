/*
 * Runs a shop screen that steps through a set list of entries and shows each one's coin and dollar
 * prices, its lock image and whether the next-screen button can be used. update_Meta hides the
 * popup and refreshes every entry through unlockedObjects, which works by the selected
 * Inventory_Type. Consumable entries are always available. A non-consumable entry is unlocked by a
 * PlayerPrefs flag keyed by prefix plus index. Coin purchases check and deduct the "Gold" balance,
 * then Object_unlocked_Succeded either adds item_Count to a per-item PlayerPrefs counter or writes
 * the unlock flag, refreshes the entries and shows a success popup. current_Obj_Index is shared by
 * the browsing methods and the next-button checks.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Inventory_Managment : MonoBehaviour {
	/// <summary>
	/// Picks which branch of unlockedObjects and Object_unlocked_Succeded runs; with none, neither
	/// branch runs, so nothing is refreshed or granted.
	/// </summary>
	public enum Inventory_Type
	{
		none=0,
		consumable=1,
		non_consumable=2,

	}

	/// <summary>
	/// Within the chosen type branch, this decides which counter grows or whether an unlock flag is
	/// written; a pair not handled by the switches, such as consumable with Weapons_Pack, grants
	/// nothing but still shows the success popup.
	/// </summary>
	public enum Inventory_Item
	{
		none=0,
		Characters_Pack=1,
		Medikit=2,
		Armour=3,
		Airstrike=4,
		Weapons_Pack=5,
		Gernade=6,
		PromotionalDeals=7,

	}

	[System.Serializable]
	public class Popup_Meta
	{
		public GameObject ref_popUP_parent;
		public Text ref_popUP_heading;
		public Text ref_popUP_msg;
		public GameObject ref_popUP_exit_btn;

	}
	public Inventory_Type ref_selected_InventoryType;
	public Inventory_Item ref_selected_Item;

	/// <summary>
	/// One browsable entry: item_Count is the amount added per consumable purchase, the two price
	/// ints are shown as text, and only the coin price is deducted.
	/// </summary>
	[System.Serializable]
	public class Objects_Meta
	{
		public bool is_object_Available;
		public  int item_Count;

		public GameObject ref_purchaser_Obj;
		public GameObject ref_Object_to_shown;
		public GameObject ref_lockImg;
		public GameObject ref_INapp_btn;
		public Text ref_Inapp_price_text;
		public int ref_obj_Dollar_price;

		public GameObject ref_Coins_btn;
		public Text ref_Coins_price_text;
		public int ref_obj_Coins_price;



	}
	/// <summary>
	/// Index of the entry on show; forward_Objects and backward_Objects keep it within 0..Length-1,
	/// and unlockedObjects reads it to set the next button.
	/// </summary>
	[HideInInspector]
	public int current_Obj_Index=0;

	/// <summary>
	/// Unlock keys are this prefix plus the entry index, e.g. prefix "gun" and index 2 give key
	/// "gun2"; a stored 1 means unlocked.
	/// </summary>
	public string ref_basic_objects_PlayerPrefs_Prefix;
	public int ref_default_Unlock_objs;
	public GameObject ref_NextScreen_Btn;
	public Text ref_item_count;
	public Popup_Meta ref_popUP_details;
	public Objects_Meta[] ref_total_objects;

	/// <summary>
	/// Called from the subclasses' OnEnable; it also reports the entry count to Game_Controller as
	/// ref_total_players.
	/// </summary>
	public void update_Meta()
	{
		ref_popUP_details.ref_popUP_parent.SetActive (false);

		unlockedObjects();

		Singleton<Game_Controller>.Instance.ref_total_players = ref_total_objects.Length;

	

	}

	void OnEnable()
	{

	
	}
	void Awake()
	{

	}





	public void load_LevelScreen()
	{

		ActionHandler.setUIScreen (7);
	}

	public void unlockedObjects( )
	{
		// Consumable entries are all available and buyable again, so both purchase buttons stay
		// interactable and the lock image is hidden.
		if (ref_selected_InventoryType.Equals (Inventory_Type.consumable)) {
			for (int a=0; a<ref_total_objects.Length; a++) {
				ref_total_objects [a].ref_Coins_price_text.text = ""+ ref_total_objects [a].ref_obj_Coins_price;
				ref_total_objects [a].ref_Inapp_price_text.text = "$ " +ref_total_objects [a].ref_obj_Dollar_price;
				ref_total_objects[a].is_object_Available=true;
				ref_total_objects [a].ref_INapp_btn.GetComponent<Button> ().interactable = true;
				ref_total_objects [a].ref_Coins_btn.GetComponent<Button> ().interactable = true;
				ref_total_objects [a].ref_lockImg.transform.gameObject.SetActive(false);
				ref_NextScreen_Btn.SetActive (true);
			}
		} else if (ref_selected_InventoryType.Equals (Inventory_Type.non_consumable)) {
			for (int a = 0; a < ref_total_objects.Length; a++) {
				ref_total_objects [a].ref_Coins_price_text.text = "" + ref_total_objects [a].ref_obj_Coins_price;
				ref_total_objects [a].ref_Inapp_price_text.text = "$ " +ref_total_objects [a].ref_obj_Dollar_price;

				// Rewritten on every refresh, so the first ref_default_Unlock_objs entries are
				// always unlocked; with 2, indices 0 and 1 are.
				if(a<ref_default_Unlock_objs)
				{
					PlayerPrefs.SetInt (ref_basic_objects_PlayerPrefs_Prefix + a,1);
				}
				// A key that was never saved reads as 0, so the entry counts as locked.
				if (PlayerPrefs.GetInt (ref_basic_objects_PlayerPrefs_Prefix + a,0) == 1) {
					ref_total_objects[a].is_object_Available=true;
					ref_total_objects [a].ref_INapp_btn.GetComponent<Button> ().interactable = false;
					ref_total_objects [a].ref_Coins_btn.GetComponent<Button> ().interactable = false;
					ref_total_objects [a].ref_lockImg.transform.gameObject.SetActive (false);
					ref_NextScreen_Btn.SetActive (true);
				} else {
					ref_total_objects[a].is_object_Available=false;
					ref_total_objects [a].ref_lockImg.transform.gameObject.SetActive (true);

					ref_total_objects [a].ref_purchaser_Obj.SetActive (true);
					ref_total_objects [a].ref_INapp_btn.GetComponent<Button> ().interactable = true;
					ref_total_objects [a].ref_Coins_btn.GetComponent<Button> ().interactable = true;
					ref_total_objects [a].ref_Coins_price_text.text = "" + ref_total_objects [a].ref_obj_Coins_price;
					ref_total_objects [a].ref_Inapp_price_text.text = "$ " + ref_total_objects [a].ref_obj_Dollar_price;

					ref_NextScreen_Btn.SetActive (false);
				}
				// Each pass ends by setting the button from the entry on show, so after the loop
				// its state reflects only current_Obj_Index.
				if(ref_total_objects[current_Obj_Index].is_object_Available)
				{
					ref_NextScreen_Btn.SetActive(true);
				}else
				{
					ref_NextScreen_Btn.SetActive(false);
				}
			}

		}
	}

	// Use this for initialization
	void Start () {
	
	}

	public void Next_Scene()
	{
		StartCoroutine (butttonClick ());


	}

	/// <summary>
	/// Hides the current entry and shows the next, wrapping past the end; with 3 entries, index 2
	/// goes to 0. The next button is enabled only for an available entry; otherwise the price texts
	/// are rewritten.
	/// </summary>
	public void forward_Objects()
	{
		if(Singleton<Game_Controller>.Instance.ref_soundController!=null)
		{
			Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();

		}

		ref_total_objects[current_Obj_Index].ref_Object_to_shown.SetActive (false);
		current_Obj_Index++;
		if(current_Obj_Index>=ref_total_objects.Length)
		{
			current_Obj_Index=0;
		}
		ref_total_objects[current_Obj_Index].ref_Object_to_shown.SetActive (true);

		if(ref_total_objects[current_Obj_Index].is_object_Available)
		{
			ref_NextScreen_Btn.SetActive(true);
		}else
		{
			ref_NextScreen_Btn.SetActive(false);
			ref_total_objects [current_Obj_Index].ref_Coins_price_text.text = "" + ref_total_objects [current_Obj_Index].ref_obj_Coins_price;
			ref_total_objects [current_Obj_Index].ref_Inapp_price_text.text = "$ " +ref_total_objects [current_Obj_Index].ref_obj_Dollar_price;
		}
	}
	/// <summary>
	/// Same as forward_Objects in reverse; index 0 wraps to Length-1.
	/// </summary>
	public void backward_Objects()
	{
		if(Singleton<Game_Controller>.Instance.ref_soundController!=null)
		{
			Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();

		}

		ref_total_objects[current_Obj_Index].ref_Object_to_shown.SetActive (false);
		current_Obj_Index--;
		if(current_Obj_Index<0)
		{
			current_Obj_Index=ref_total_objects.Length-1;
		}
		ref_total_objects[current_Obj_Index].ref_Object_to_shown.SetActive (true);
		if(ref_total_objects[current_Obj_Index].is_object_Available)
		{
			ref_NextScreen_Btn.SetActive(true);
		}else
		{
			ref_NextScreen_Btn.SetActive(false);
			ref_total_objects [current_Obj_Index].ref_Coins_price_text.text = "" + ref_total_objects [current_Obj_Index].ref_obj_Coins_price;
			ref_total_objects [current_Obj_Index].ref_Inapp_price_text.text = "$ " +ref_total_objects [current_Obj_Index].ref_obj_Dollar_price;
		}
	}


	public void Object_unlocked_Succeded(int obj_Index)
	{
		// Only the upper bound is checked; a negative index goes on to the array access below.
		if(obj_Index<ref_total_objects.Length)
		{
			if (ref_selected_InventoryType.Equals (Inventory_Type.consumable)) {
				switch (ref_selected_Item) {
				case Inventory_Item.Airstrike:
					// A zero or negative count only logs an error, so nothing is added.
					if (ref_total_objects [obj_Index].item_Count > 0) {
						Set_Airstrike (ref_total_objects [obj_Index].item_Count);

					} else {
						Debug.LogError("Item Count can't be less than 0");
					}
					break;
				case Inventory_Item.Armour:
					if (ref_total_objects [obj_Index].item_Count > 0) {
						Set_Armour (ref_total_objects [obj_Index].item_Count);

					} else {
						Debug.LogError("Item Count can't be less than 0");
					}
					break;
				case Inventory_Item.Medikit:
					if (ref_total_objects [obj_Index].item_Count > 0) {
						Set_Madikit (ref_total_objects [obj_Index].item_Count);

						} else {
						Debug.LogError("Item Count can't be less than 0");
						}
					break;
				case Inventory_Item.Gernade:
			if (ref_total_objects [obj_Index].item_Count > 0) {
				Set_Gernede (ref_total_objects [obj_Index].item_Count);

				} else {
				Debug.LogError("Item Count can't be less than 0");
				}
					break;
				default:
					break;

				}
			} else if (ref_selected_InventoryType.Equals (Inventory_Type.non_consumable)) {
					switch (ref_selected_Item) {
					
					case Inventory_Item.PromotionalDeals:
						break;
					case Inventory_Item.Weapons_Pack:
						// The stored 1 makes unlockedObjects treat the entry as unlocked on the
						// refresh below.
						PlayerPrefs.SetInt(ref_basic_objects_PlayerPrefs_Prefix+obj_Index,1);
						break;
					case Inventory_Item.Characters_Pack:
						PlayerPrefs.SetInt(ref_basic_objects_PlayerPrefs_Prefix+obj_Index,1);
						break;
					default:
						break;

					}
				
			}
			Debug.Log("PLayer Prefs:"+ref_basic_objects_PlayerPrefs_Prefix+obj_Index);
			Debug.Log("PLayer Prefs ID :"+PlayerPrefs.GetInt(ref_basic_objects_PlayerPrefs_Prefix+obj_Index,0));
			// The refresh comes before the popup is shown, so the buttons and lock images already
			// match the purchase.
			unlockedObjects ();
			ref_popUP_details.ref_popUP_heading.text="Congratulation";
			ref_popUP_details.ref_popUP_msg.text="You have successfully purchased the Item.";
			ref_popUP_details.ref_popUP_parent.SetActive(true);
		}else
		{
			Debug.LogError("Issue with PLayer Prefs ID :"+PlayerPrefs.GetInt(ref_basic_objects_PlayerPrefs_Prefix+obj_Index,0));
			Debug.LogError("Please Check object_Index is greater than Objects Length");
		}
	}
	/// <summary>
	/// Grants the entry at once, with no balance check or deduction.
	/// </summary>
	public void Purchase_Via_InApp(int item_Index)
	{
		Object_unlocked_Succeded (item_Index);
	}
	/// <summary>
	/// Deducts and grants only when the balance covers the coin price; a balance of 300 and a price
	/// of 250 leave 50. Otherwise an out-of-balance popup is shown.
	/// </summary>
	public void Purchase_Via_Local_Currency(int item_Index)
	{
		int coins=ref_total_objects [item_Index].ref_obj_Coins_price;
		if (isValidPurchase (coins)) {
			
			Consume_Total_Gold (coins);
			Object_unlocked_Succeded (item_Index);

		} else {
			ref_popUP_details.ref_popUP_heading.text="Out of Balance";
			ref_popUP_details.ref_popUP_msg.text="Play more levels to earn coins";
			ref_popUP_details.ref_popUP_parent.SetActive(true);
		}
	}

	/// <summary>
	/// A balance exactly equal to the price counts as enough.
	/// </summary>
	bool isValidPurchase(int price){

		if (Get_Total_Gold () >= price) {
			return true;
		} else {
			return false;
		}
	}
	//-------------------------------------------------------------------------------------------



	//-------------- UPDATES THE UI ---------------------------------//

	/// <summary>
	/// SYSTEM LEVEL UPDATES
	/// </summary>
	void UpdateUI(){
		// Every Set_ method and the gold deduction end here.
		ActionHandler.Update_UI ();
	}

	//--------------AIRSTRIKE ---------------------------------//

	public void UpdateAirStrike(){

		// The label is written only when one is assigned in the inspector.
		if (ref_item_count != null) {
			ref_item_count.text = "" + Get_Airstrike ();
		}

	}
	/// <summary>
	/// Adds to the stored total. A value of zero or less becomes 0, so the count never drops, but
	/// the UI is still updated.
	/// </summary>
	public void Set_Airstrike(int value){
		if (value <= 0) {
			value = 0;
		}
		PlayerPrefs.SetInt ("AirStrike", Get_Airstrike () + value);
		UpdateUI ();
	}
	/// <summary>
	/// Reads as 1 when the key was never saved, so the first purchase adds to 1.
	/// </summary>
	public int Get_Airstrike(){

		return PlayerPrefs.GetInt ("AirStrike",1);
	}


	//--------------ARMOUR ---------------------------------//

	public void UpdateArmour(){

		if (ref_item_count != null) {
			ref_item_count.text = "" + Get_Armour ();
		}

	}
	public void Set_Armour(int value){
		if (value <= 0) {
			value = 0;
		}
		PlayerPrefs.SetInt ("Armour", Get_Armour () + value);
		UpdateUI ();
	}
	public int Get_Armour(){

		return PlayerPrefs.GetInt ("Armour",1);
	}


	//--------------MEDIKIT ---------------------------------//

	public void UpdateMediKit(){

		if (ref_item_count != null) {
			ref_item_count.text = "" + Get_Madikit ();
		}

	}
	/// <summary>
	/// Unlike Set_Airstrike, this also rewrites the label and copies the new total into
	/// Game_Controller.ref_total_medikits.
	/// </summary>
	public void Set_Madikit(int value){
		if (value <= 0) {
			value = 0;
		}
		PlayerPrefs.SetInt ("Medikit", Get_Madikit () + value);

		if (ref_item_count != null) {
			ref_item_count.text = "" + Get_Madikit ();
		}
		UpdateUI ();
		Singleton<Game_Controller>.Instance.ref_total_medikits=Get_Madikit ();
		Debug.LogError("VALUE IS "+Singleton<Game_Controller>.Instance.ref_total_medikits);
	}
	public int Get_Madikit(){
		
		return PlayerPrefs.GetInt ("Medikit",1);
	}


	//--------------GERNADE ---------------------------------//

	public void UpdateGernade(){

		if (ref_item_count != null) {
			ref_item_count.text = "" + Get_Gernade ();
		}

	}
	/// <summary>
	/// Also copies the new total into Game_Controller.ref_total_grenade.
	/// </summary>
	public void Set_Gernede(int value){
		if (value <= 0) {
			value = 0;
		}
		PlayerPrefs.SetInt ("Gernade", Get_Gernade () + value);

		if (ref_item_count != null) {
			ref_item_count.text = "" + Get_Gernade ();
		}
		UpdateUI ();
		Singleton<Game_Controller>.Instance.ref_total_grenade=Get_Gernade ();
	}
	public int Get_Gernade(){

		// Reads as 2 when the key was never saved.
		return PlayerPrefs.GetInt ("Gernade",2);
	}



	//-------------------------------------------------------------------------------------------

	//-----------------------------------  HELPERS -----------------------------------//

	int Get_Total_Gold(){
		// When "Gold" was never saved, the balance reads as 50000 in the editor and 300 on a
		// device.
		if (Application.isEditor) {
			return PlayerPrefs.GetInt ("Gold",50000);
		} else {
			return PlayerPrefs.GetInt ("Gold",300);
		}
	}

	/// <summary>
	/// A value of zero or less becomes 0. The amount is taken from the current balance and written
	/// back, and callers check the balance first.
	/// </summary>
	void Consume_Total_Gold(int GoldValue){
		if (GoldValue <= 0) {
			GoldValue = 0;
		}
		PlayerPrefs.SetInt ("Gold", Get_Total_Gold () - GoldValue);
		UpdateUI ();
		Debug.Log ("updated gold value");
	

	}
	//----------------------------- EOF  HELPERS -----------------------------//
	IEnumerator butttonClick()
	{
		// Plays the button sound, then waits 0.1 seconds before the coroutine ends.
		if(Singleton<Game_Controller>.Instance.ref_soundController!=null)
		{
			Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
			
		}

		yield return new WaitForSeconds (0.1f);
	}

	/// <summary>
	/// Refreshes the entries before hiding the popup, so the screen behind it matches any purchase.
	/// </summary>
	public void Disable_POPUP()
	{

		if(Singleton<Game_Controller>.Instance.ref_soundController!=null)
		{
			Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();

		}
		unlockedObjects ();
		ref_popUP_details.ref_popUP_parent.SetActive(false);
	}

}
