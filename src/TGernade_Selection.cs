using UnityEngine;

public class TGernade_Selection : Inventory_Managment {

	/// <summary>
	/// Shows the stored grenade count, then rebuilds lock states and hides the popup.
	/// </summary>
	void OnEnable()
	{
		UpdateGernade ();
		update_Meta ();
	}
	// Use this for initialization
	void Start () {
		
	}
  	// Update is called once per frame
	void Update () {
		
	}
}
