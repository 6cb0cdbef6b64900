/*
 * Once a stage is finished (flagConcluido), Update turns that stage's star flags into a count,
 * adds it a single time to the tier total chosen by fase_actual and recomputes user_total_stars.
 * It then tests each still-locked bike's criteria on the shared MySingleton. For each bike whose
 * criteria are met, it sets the unlocked flag, opens the popup drawn by OnGUI and ShowGUInewbike,
 * and reports an achievement if the local user is authenticated. HandleProgressReported handles
 * the report's result.
 */
using UnityEngine;
using GlobalNameSpace; // Specifies that this is the name space in use!

public class Bike_Unlock_Check : MonoBehaviour {

    public MySingleton instSingleton = MySingleton.Instance; // Use the same instance in order to acess the objects
    public _GameSaveLoad_Handler instGameSave_handler = _GameSaveLoad_Handler.Instance; 
	public Texture myGuiTexture;
	private GUIStyle myWindowStyle;
	private Font myFont;

	private GUIStyle myButtonStyle;
	private GUIStyle myButtonStyle2;
	private GUIStyle myLabelStyle;

	private bool popup_new_bike = false;
	private bool user_clicked_ok = false;
	/// <summary>
	/// If no star flag is set, this keeps its previous value, which starts at 0.
	/// </summary>
	private int quantas_estrelas_ganhou_nesta_fase = 0;
	/// <summary>
	/// Never reset here, so each component instance adds one stage's stars only once; without it
	/// the total would grow every frame after finishing.
	/// </summary>
	private bool do_it_once = false;
	private bool do_it_once2 = false;
	// Use this for initialization
	void Start () {
		// The unlock thresholds read user_total_stars, so it is rebuilt from the three tier totals
		// before any Update runs.
		instSingleton.user_total_stars = instSingleton.beginner_star_total 
		+ instSingleton.intermediate_star_total 
		+ instSingleton.advanced_star_total;
	}
	
	 /// <summary>
	 /// This is the ReportProgress callback; on success it adds 100 to pontos and saves. Those
	 /// points feed bike3_criterio1 (at least 1000) and bike5_criterio1 (at least 3300).
	 /// </summary>
	 void HandleProgressReported (bool success) { 
        Debug.Log ("*** HandleProgressReported: success = " + success);
        if (success) {
			//------------ UPDATE THE POINTS ------------
			instSingleton.pontos += 100;
            instGameSave_handler.mySaveToXML();


            Debug.Log("Achievement success - HandleProgressReported" + success);
        }
    }
	
	// Update is called once per frame
	void Update () {
     
		Debug.Log("instSingleton.user_total_stars" + instSingleton.user_total_stars);

		
		if (instSingleton.flagConcluido) {
		
			// Higher flags win: if flag_3_stars and flag_2_stars are both set, the count is 3.
			if ( instSingleton.flag_3_stars ) {
			quantas_estrelas_ganhou_nesta_fase = 3;
			} else if ( instSingleton.flag_2_stars ) {
				quantas_estrelas_ganhou_nesta_fase = 2;
			} else if ( instSingleton.flag_1_stars ) {
				quantas_estrelas_ganhou_nesta_fase = 1;
			} else if ( instSingleton.flag_0_stars ) {
				quantas_estrelas_ganhou_nesta_fase = 0;
			} 
		
			// Só entra aqui no primeiro frame da fase!!!
			if (!do_it_once){	
			// Stages 1 to 10 feed beginner, 11 to 20 intermediate and 21 to 30 advanced; for
			// example, stage 14 with 2 stars adds 2 to intermediate_star_total. A stage outside 1
			// to 30 adds nothing but is still marked done.
			if(instSingleton.fase_actual >= 1 && instSingleton.fase_actual <= 10 )
			{
				instSingleton.beginner_star_total += quantas_estrelas_ganhou_nesta_fase;
			}
			if(instSingleton.fase_actual>=11 && instSingleton.fase_actual<=20)
			{
			instSingleton.intermediate_star_total += quantas_estrelas_ganhou_nesta_fase;
			}
			if(instSingleton.fase_actual>=21 && instSingleton.fase_actual<=30)
			{
			instSingleton.advanced_star_total += quantas_estrelas_ganhou_nesta_fase;
			}
			
		
		instSingleton.user_total_stars = instSingleton.beginner_star_total 
		+ instSingleton.intermediate_star_total 
		+ instSingleton.advanced_star_total;
			
			
			do_it_once = true;
			Debug.Log("instSingleton.user_total_stars" + instSingleton.user_total_stars);
			}
			

					
		
		
		// Va checkar o total de estrelas obtidas. depois de cada fase é q se ve.
		if (!instSingleton.bike2_unlocked) {
			// Several bikes can unlock in the same frame and share one popup; after the player
			// clicks OK, none of these blocks can unlock a bike for the rest of this instance.
			if (instSingleton.bike2_criterio1() && instSingleton.bike2_criterio2() && !user_clicked_ok) {
				instSingleton.bike2_unlocked = true; // desbloqueou a bike 2
				popup_new_bike = true; // abrir a janelinha
				
				// CRITÉRIO DESBLOQUEADO - TRYING TO REPORT THE ACHIEVEMENT.
                 if (Social.localUser.authenticated) {
					Social.ReportProgress("grp.bikedownhill.achievement.unlockmountainbike", 100, HandleProgressReported);
				}
			 }
		}
	 	if (!instSingleton.bike3_unlocked) {
			if (instSingleton.bike3_criterio1() && instSingleton.bike3_criterio2() && !user_clicked_ok) {
				instSingleton.bike3_unlocked = true; // desbloqueou a bike 3
				popup_new_bike = true; // abrir a janelinha
				if (Social.localUser.authenticated) {
					Social.ReportProgress("grp.bikedownhill.achievement.unlockgirlbike", 100, HandleProgressReported);
				}
			 }
		}
		if (!instSingleton.bike4_unlocked) {
			if (instSingleton.bike4_criterio1() && instSingleton.bike4_criterio2() && !user_clicked_ok) {
				instSingleton.bike4_unlocked = true; // desbloqueou a bike 4
				popup_new_bike = true; // abrir a janelinha
				// The garage may have reported bikes 4 and 5 already.
				if (Social.localUser.authenticated && instSingleton.primeiro_report("grp.bikedownhill.achievement.unlockspeedbike")) {
					Social.ReportProgress("grp.bikedownhill.achievement.unlockspeedbike", 100, HandleProgressReported);
				}
			 }
		}
		if (!instSingleton.bike5_unlocked) {
			// Bike 5 needs three criteria: points, rear-wheeling time and back flips.
			if (instSingleton.bike5_criterio1() && instSingleton.bike5_criterio2() && instSingleton.bike5_criterio3() && !user_clicked_ok) {
				instSingleton.bike5_unlocked = true; // desbloqueou a bike 5
				popup_new_bike = true; // abrir a janelinha
				if (Social.localUser.authenticated && instSingleton.primeiro_report("grp.bikedownhill.achievement.unlockstrangebike")) {
					Social.ReportProgress("grp.bikedownhill.achievement.unlockstrangebike", 100, HandleProgressReported);
				}
			}
		}

		} // END IF FLAGCONCLUIDO
		
	}
	
	/// <summary>
	/// Rect coordinates here are relative to the window; OK closes the popup and sets
	/// user_clicked_ok, which blocks later unlocks.
	/// </summary>
	void ShowGUInewbike(int windowID){
	
	 GUI.Label( new Rect( 60, 40, 250, 60 ), "\nYou have just unlocked a new Bike! \n Check the garage!" , myLabelStyle );
		
	
	int buttonWidth = 240;
		int buttonHeight = 60;
		int spacing = 160;
		 
		if (GUI.Button(new Rect(180, spacing, buttonWidth, buttonHeight), "OK", myButtonStyle)) {
		  popup_new_bike = false;
		  user_clicked_ok = true;
		}
	}
		
	/// <summary>
	/// The styles and font are rebuilt on every GUI event while the popup is open.
	/// </summary>
	void OnGUI () {
		 if (popup_new_bike) {
            GUI.depth = 0;
			myWindowStyle = new GUIStyle(GUI.skin.window);
			
			myFont = (Font)Resources.Load ("Fonts/Bauhaus93",typeof(Font));
			
			myWindowStyle.fontSize = 30;
			myWindowStyle.font = myFont;
			
			myButtonStyle = new GUIStyle(GUI.skin.button);
			myButtonStyle.fontSize = 30;
			
			myLabelStyle = new GUIStyle();
			myLabelStyle.fontSize= 30;
			myLabelStyle.normal.textColor = Color.white;
		
            int iMenuWidth = 600;
			int iMenuHeight = 250;
			// Centred horizontally and raised above centre; for example, a screen height of 1080
			// gives y = 540 - 250 - 50 = 240.
			Rect windowRect = new Rect(Screen.width/2 - iMenuWidth/2,Screen.height/2 - iMenuHeight*1 - 50 ,iMenuWidth, iMenuHeight);
			
			GUI.DrawTexture(windowRect, myGuiTexture);
			// The texture is drawn first at the same rect, so it sits behind the window.
			GUI.Window(1, windowRect, ShowGUInewbike, " - Congratulations! - ", myWindowStyle);
			
		}
	}
	
}
