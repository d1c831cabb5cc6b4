using UnityEngine;

public class TMediKit_Selection : Inventory_Managment {
	/// <summary>
	/// Shows the stored medikit count, then rebuilds lock states and hides the popup.
	/// </summary>
	void OnEnable()
	{
		UpdateMediKit ();
		update_Meta ();
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
