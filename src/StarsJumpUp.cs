/*
 * Once the level is finished, raises and spins this star if the result calls for it. With
 * star_YES, stars 1–3 rise when at least that many stars were earned, and star 4 rises for a new
 * record. Without it, stars 1–3 rise when fewer than that many were earned. The animation and its
 * sound play once.
 */
using UnityEngine;
using System.Collections;
using GlobalNameSpace;

public class StarsJumpUp : MonoBehaviour {
	
	public int star_number = 1;
	public bool star_YES = false;
	private bool subo = false;
	
	public MySingleton instSingleton = MySingleton.Instance;
	
	private bool do_it_once = true;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		if (instSingleton.flagConcluido && do_it_once == true) {
		
		if (star_YES) {
			if (star_number == 1) {
				if (instSingleton.flag_1_stars  ||  instSingleton.flag_2_stars || instSingleton.flag_3_stars) {
					subo = true;
				}
			}
			
			if (star_number == 2) {
				if (instSingleton.flag_2_stars || instSingleton.flag_3_stars) {
					subo = true;
				}
			}
			
			if (star_number == 3) {
				if (instSingleton.flag_3_stars) {
					subo = true;
				}
			}
			
			if (star_number == 4) {
				if (instSingleton.flag_newRecord)
				{
					subo = true;
				}
			}
		}
		
		if (star_YES == false) {
			if (star_number == 1) {
				if (instSingleton.flag_0_stars) {
					subo = true;
				}
			}
			
			if (star_number == 2) {
				if (instSingleton.flag_1_stars || instSingleton.flag_0_stars) {
					subo = true;
				}
			}
			
			if (star_number == 3) {
				if (instSingleton.flag_2_stars || instSingleton.flag_1_stars || instSingleton.flag_0_stars) {
					subo = true;
				}
			}
		}

			if (subo == true) {
				
				// MoveAdd lifts the star 25 units on y over 2 seconds from where it stands, and a
				// RotateBy y of 1.0 is one full turn.
				Hashtable hash = new Hashtable();

			hash.Add("x", 0);
			hash.Add("y", 25);
			hash.Add("time", 2);
			iTween.MoveAdd(gameObject, hash);
			
			audio.Play();
			
			iTween.RotateBy(gameObject, iTween.Hash("x", 0, "y", 1.0, "easeType", "easeInOutBack", "loopType", "once"));
			// Cleared only when a star rises, so a star that stays put is checked again every
			// frame.
			do_it_once = false;
			}
		}
	}
}
