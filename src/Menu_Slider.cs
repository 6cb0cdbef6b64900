/*
 * Lets the user drag the object named "MenuCube" sideways, clamps it each frame between limits
 * chosen by the scene flags, and stores its position in the singleton so it survives scene loads.
 * While dragging, it raises the singleton's drag flag, which MenuButtons checks to ignore drag
 * releases.
 */
using UnityEngine;
using GlobalNameSpace;
using System;

public class Menu_Slider : MonoBehaviour {

    /// <summary>
    /// Planar distance between two points; for example, (0,0) and (3,4) give 5.
    /// </summary>
    private static double Euclidean(Point p1, Point p2)
    {
        return Math.Sqrt(Math.Pow(p1.X - p2.X, 2) + Math.Pow(p1.Y - p2.Y, 2));
    }

	private Vector3 screenPoint;
	private Vector3 offset;
	private Vector3 curPosition;
	private Vector3 initialPosition;
	
	public bool is_MainMenu;
	public bool is_Garage;
	
	/// <summary>
	/// Each left limit is the largest allowed x and each right limit the smallest.
	/// </summary>
	private float garage_LeftLimit = 14.4f;
	private float garage_RightLimit = -12.0f;
	
	private float submenu_LeftLimit = 20.4f;
	private float submenu_RightLimit = -40.0f;
	
	private float MainMenu_LeftLimit = 17.4f;
	private float MainMenu_RightLimit = -12.0f;
	
	private GameObject menu_cube;
	
	private Vector3 limite_direito_vec;
	private Vector3 limite_esquerdo_vec;
	
	
	private float limite_direito;
	private float limite_esquerdo;
	
	public GlobalNameSpace.MySingleton instSingleton = GlobalNameSpace.MySingleton.Instance;

	
	// Use this for initialization
	void Start () {
	    menu_cube = GameObject.Find("MenuCube");

		// The saved position is restored unless its x is exactly 1.4f.
		if (instSingleton.menu_position.x != 1.4f) {
			menu_cube.transform.position = instSingleton.menu_position;
		}
		
		if (is_MainMenu) {
		// The limit vectors reuse the saved y and z, so clamping snaps to a fixed y and z as well
		// as to x.
		limite_direito_vec = new Vector3(MainMenu_RightLimit, instSingleton.menu_position.y, instSingleton.menu_position.z);
		limite_esquerdo_vec = new Vector3(MainMenu_LeftLimit, instSingleton.menu_position.y, instSingleton.menu_position.z);
		limite_direito = MainMenu_RightLimit;
		limite_esquerdo = MainMenu_LeftLimit;
		}
		
		else if (is_Garage) {
		limite_direito_vec = new Vector3(garage_RightLimit, instSingleton.menu_position.y, instSingleton.menu_position.z);
		limite_esquerdo_vec = new Vector3(garage_LeftLimit, instSingleton.menu_position.y, instSingleton.menu_position.z);
		limite_direito = garage_RightLimit;
		limite_esquerdo = garage_LeftLimit;
		}
		
		else {
		limite_direito_vec = new Vector3(submenu_RightLimit, instSingleton.menu_position.y, instSingleton.menu_position.z);
		limite_esquerdo_vec = new Vector3(submenu_LeftLimit, instSingleton.menu_position.y, instSingleton.menu_position.z);
		limite_direito = submenu_RightLimit;
		limite_esquerdo = submenu_LeftLimit;
		}
	}
	
	
	// Update is called once per frame
	void Update () {
	
		// Clamps every frame, so a drag past either limit snaps back on the next Update.
		if (menu_cube.transform.position.x > limite_esquerdo)
			{
				menu_cube.transform.position = limite_esquerdo_vec;

			}
		
		if (menu_cube.transform.position.x < limite_direito)
			{
				menu_cube.transform.position = limite_direito_vec;
			 
			}
	}

	void OnMouseDown() {
		initialPosition = new Vector3(menu_cube.transform.position.x, menu_cube.transform.position.y, menu_cube.transform.position.z);
	    screenPoint = Camera.main.WorldToScreenPoint(menu_cube.transform.position);
	    // Only the mouse x is used, with the cube's own screen y and depth, so the drag moves
	    // mostly along x and the grab offset is kept.
	    offset = menu_cube.transform.position - Camera.main.ScreenToWorldPoint( new Vector3(Input.mousePosition.x, screenPoint.y, screenPoint.z));
		
		// Cleared on each press so only movement in this press counts as a drag.
		instSingleton.menuOcorreuDrag = false;
		
	}

	void OnMouseDrag() {
	    Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, screenPoint.y, screenPoint.z);		
	    curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
	  
		menu_cube.transform.position = curPosition;		
		
		
		Point initialPoint = new Point(initialPosition.x, initialPosition.y);
		Point curPoint = new Point(curPosition.x, curPosition.y);
				
		// Compares against the position at press time in x and y, so a 0.5-unit move in total
		// marks the press as a drag.
		if (Euclidean(initialPoint, curPoint) > 0.5) {
			instSingleton.menuOcorreuDrag = true;
		}

	}
	
	void OnMouseUp() {
		// Saved on release so Start can restore it when the scene loads again.
		instSingleton.menu_position = menu_cube.transform.position;
	}

}
