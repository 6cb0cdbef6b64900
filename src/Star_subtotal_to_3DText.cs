/*
 * Shows one group's star total out of 30 as TextMesh text, picking beginner, intermediate or
 * advanced by SubMenu_number 1 to 3; any other number leaves the text unchanged.
 */
using UnityEngine;
using GlobalNameSpace;

public class Star_subtotal_to_3DText : MonoBehaviour {
	
	public int SubMenu_number = 1;
	public MySingleton instSingleton = MySingleton.Instance;
	
	void Awake () {
		Debug.Log("SubMenu - Zerou o total dos 3 subMenus");
		// Every instance clears all three totals, whatever its SubMenu_number.
		instSingleton.beginner_star_total = 0;
		instSingleton.intermediate_star_total = 0;
		instSingleton.advanced_star_total = 0;
	}
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (SubMenu_number == 1) {
			gameObject.GetComponent<TextMesh>().text = "(" + instSingleton.beginner_star_total + "/30)";
		}
		
		if (SubMenu_number == 2) {
			gameObject.GetComponent<TextMesh>().text = "(" + instSingleton.intermediate_star_total + "/30)";
		}
		
		if (SubMenu_number == 3) {
			gameObject.GetComponent<TextMesh>().text = "(" + instSingleton.advanced_star_total + "/30)";
		}
	}
}
