using UnityEngine;

public class TWeapons_Selection : Inventory_Managment {

	/// <summary>
	/// There is no count label here; this only rebuilds lock and price states and hides the popup.
	/// </summary>
	void OnEnable()
	{
		update_Meta ();
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
