/*
 * Shows the shared pontos value as this object's TextMesh text, rewritten every frame.
 */
using UnityEngine;
using GlobalNameSpace;

public class Points_total_to_3DText : MonoBehaviour {
	
	public int SubMenu_number = 1;
	public MySingleton instSingleton = MySingleton.Instance;
	
	void Awake () {
	}
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.GetComponent<TextMesh>().text = ""+instSingleton.pontos;
	}
}
