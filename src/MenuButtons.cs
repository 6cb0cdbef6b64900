/*
 * A menu button behaviour whose public flags decide what each instance is: a title, bike, back,
 * new-game, rate, social, submenu or level button. OnEnable loads saved data for some buttons and
 * fills the singleton's three-star time table. Start grades a level button's best time into stars
 * and adds them to its tier total. Update recolours buttons by lock state each frame. OnMouseUp
 * either loads a scene or raises a popup flag, which OnGUI turns into a modal window. OnMouseUp
 * ignores clicks that Menu_Slider marked as drags.
 */
using UnityEngine;
using GlobalNameSpace;
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class MenuButtons : MonoBehaviour {

    private Vector3 screenPoint;
	
	/// <summary>
	/// Shared singleton captured at field initialisation; it holds progress, best times, star
	/// totals, the chosen bike and the drag flag that Menu_Slider writes.
	/// </summary>
	public GlobalNameSpace.MySingleton instSingleton = GlobalNameSpace.MySingleton.Instance;
	/// <summary>
	/// Save/load handler; this class calls its XML load in OnEnable and its XML save after giving
	/// points, resetting progress or leaving scene 36.
	/// </summary>
	public GlobalNameSpace._GameSaveLoad_Handler instGameSave_handler = GlobalNameSpace._GameSaveLoad_Handler.Instance;

    /// <summary>
    /// Role flags are set per instance and tested in separate branches, so a button can fall into
    /// more than one branch.
    /// </summary>
    public bool isTitleButton;
    public bool isBikeButton;
    public bool isBackButton;
    public bool isNovoJogoButton;
	public bool isRateApp_Button;
	public bool isFacebook_Button;
    public bool isSubMenu_Button;
	
	/// <summary>
	/// Popup flags: while any of them is true, OnGUI draws the matching window, and that window's
	/// buttons clear it.
	/// </summary>
	private bool locked_fase;
	private bool popup_passarfaseanterior;
	private bool popup_novojogo;
	
	/// <summary>
	/// Set to true in Update once the weighted criteria reach 4; nothing in this class sets it back
	/// to false.
	/// </summary>
	private bool this_bike_is_unlocked;
	public bool isMenuFase = true;
    /// <summary>
    /// For level buttons this is the level number; submenu and back buttons reuse it as a scene or
    /// menu id (31–34, 36).
    /// </summary>
    public int Numero_Da_Fase = 1;
	/// <summary>
	/// Bike index for bike buttons; on the submenu case 36 it instead picks which tier scene to
	/// open.
	/// </summary>
	public int numero_da_bike = 1;
	
	/// <summary>
	/// Drawn behind every modal window before GUI.Window is called.
	/// </summary>
	public Texture myGuiTexture;
	private GUIStyle myWindowStyle;	
	private Font myFont;
	private GUIStyle myButtonStyle;
	private GUIStyle myButtonStyle2;
	private GUIStyle myLabelStyle;
	
	/// <summary>
	/// Scale taken in OnEnable; hover enlarges from it and OnMouseExit restores it.
	/// </summary>
	private Vector3 escala_inicial;

	/// <summary>
	/// defineMenuEstrelas sets exactly one of these, provided all four start false.
	/// </summary>
	private bool flag_3_stars;
	private bool flag_2_stars;
	private bool flag_1_stars;
	private bool flag_0_stars;
	
	/// <summary>
	/// Computed in Update for submenu buttons 32 and 33 and read in OnMouseUp to choose between
	/// loading the scene and raising the popup.
	/// </summary>
	private bool intermediate_locked;
	private bool intermediate_locked_popup;
	private bool advanced_locked;
	private bool advanced_locked_popup;
	
	/// <summary>
	/// Weighted sum rebuilt every frame; weights are chosen so each bike reaches 4 only when all
	/// its criteria pass (bike 2: 1+1+2, bike 3: 1+3, bikes 4 and 5: 1+1+2).
	/// </summary>
	private int bike_criterios_satisfeitos;
	
	// One banner for all the buttons of a scene: later requests keep it, and OnDestroy releases it.
	private static BannerView bannerView;
	
    /// <summary>
    /// Called from both OnEnable and Start of every button; only the first call creates and loads
    /// the bottom banner.
    /// </summary>
    void RequestBanner()
	{
		if (bannerView != null) {
			return;
		}
 
		string adUnitId = "YOUR_AD_UNIT_ID";
         
		bannerView = new BannerView
		(
		    adUnitId,
		    AdSize.Banner,
		    AdPosition.Bottom
		);
 
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder()
			                     .Build();
 
		// Load the banner with the request.
		bannerView.LoadAd(request);
        
    }

	
	
	
	/// <summary>
	/// Callback passed to Social.ReportProgress. A failed report only logs; a successful one adds
	/// 100 points and saves at once.
	/// </summary>
	void HandleProgressReported(bool success)
	{
		Debug.Log("*** HandleProgressReported: success = " + success);
		if (success)
		{
			instSingleton.pontos += 100;
            instGameSave_handler.mySaveToXML ();
			Debug.Log("Achievement success - HandleProgressReported" + success);
		}
	}

        void Awake()
        {
        }

	/// <summary>
	/// Because the banner field is static, the first button destroyed removes the banner for all of
	/// them. Nulling the field lets a later RequestBanner create a new one.
	/// </summary>
	void OnDestroy()
	{
		if (bannerView != null) {
			bannerView.Destroy();
			bannerView = null;
		}
	}


	void OnEnable()
	{
        RequestBanner();

		// Captured before any hover so OnMouseExit has the unscaled size to restore.
		escala_inicial = transform.localScale;
		
		// Only the level-1 button and submenu buttons trigger the load; other buttons read
		// whatever the singleton currently holds.
		if (Numero_Da_Fase == 1 || isSubMenu_Button)
		{	
			// Mono reads this variable to make its XmlSerializer use reflection instead of
			// generating code at run time, so it must be set before the XML load.
			System.Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
			instGameSave_handler.myLoadFromXML ();
            Debug.Log("Menu fez load do XML");
		}


        // Three-star target times for levels 1–30, indexed by level number, with index 0 left
        // untouched. They are rewritten on every enable and read by Start through
        // defineMenuEstrelas.
        instSingleton.faseX_3stars_time[1] = 26f;
        instSingleton.faseX_3stars_time[2] = 28.1f;
        instSingleton.faseX_3stars_time[3] = 32.5f;
        instSingleton.faseX_3stars_time[4] = 45f;
        instSingleton.faseX_3stars_time[5] = 51.1f;
        instSingleton.faseX_3stars_time[6] = 35f;
        instSingleton.faseX_3stars_time[7] = 35f;
        instSingleton.faseX_3stars_time[8] = 46f;
        instSingleton.faseX_3stars_time[9] = 35f;
        instSingleton.faseX_3stars_time[10] = 47.1f;
        instSingleton.faseX_3stars_time[11] = 50f;
        instSingleton.faseX_3stars_time[12] = 55f;
        instSingleton.faseX_3stars_time[13] = 53f;
        instSingleton.faseX_3stars_time[14] = 63.1f;
        instSingleton.faseX_3stars_time[15] = 45f;
        instSingleton.faseX_3stars_time[16] = 63f;
        instSingleton.faseX_3stars_time[17] = 76.1f;
        instSingleton.faseX_3stars_time[18] = 84f;
        instSingleton.faseX_3stars_time[19] = 26f;
        instSingleton.faseX_3stars_time[20] = 46f;
        instSingleton.faseX_3stars_time[21] = 83f;
        instSingleton.faseX_3stars_time[22] = 60f;
        instSingleton.faseX_3stars_time[23] = 33.01f;
        instSingleton.faseX_3stars_time[24] = 139.1f;
        instSingleton.faseX_3stars_time[25] = 145.1f;
        instSingleton.faseX_3stars_time[26] = 79.1f;
        instSingleton.faseX_3stars_time[27] = 109f;
        instSingleton.faseX_3stars_time[28] = 116f;
        instSingleton.faseX_3stars_time[29] = 38.1f;
        instSingleton.faseX_3stars_time[30] = 65f;

	}
	
	/// <summary>
	/// Grades a best time against the target. A best time of 0 means no recorded time and gives 0
	/// stars. Example with a target of 50: 50 gives 3 stars; 60 (at most 120% = 60) gives 2; 70 (at
	/// most 140% = 70) gives 1; 71 gives 0. Flags are only ever set here, never cleared.
	/// </summary>
	void defineMenuEstrelas(float faseX_best_time, float faseX_3_starts_time){
		
		if (faseX_best_time != 0) {
			if (faseX_best_time <= faseX_3_starts_time){
				flag_3_stars = true;
			}
			// The preceding-flag checks keep a time that meets several thresholds at its best
			// grade only.
			if (!flag_3_stars && faseX_best_time <= (faseX_3_starts_time/100) * 120){
				flag_2_stars = true;
			}
			if (!flag_3_stars && !flag_2_stars && faseX_best_time <= (faseX_3_starts_time/100) * 140){
				flag_1_stars = true;
			}
			if (!flag_1_stars && !flag_3_stars && !flag_2_stars){
				flag_0_stars = true;
			}
			
		} else {
			flag_0_stars = true;
		}
	}
	
	// Use this for initialization
	void Start () {
        RequestBanner();

		if (isMenuFase)  {			
			defineMenuEstrelas (instSingleton.faseX_besttime[Numero_Da_Fase],instSingleton.faseX_3stars_time[Numero_Da_Fase]);

			// Only one flag is set, so this total is the star count, from 0 to 3.
			int temp_star_total = 0;
			
			if (flag_1_stars) {
				temp_star_total += 1;	
			}
			if (flag_2_stars) {
				temp_star_total += 2;	
			}
			if (flag_3_stars) {
				temp_star_total += 3;
				Debug.Log("temp_star_total+=3");
			}
			
			// Levels 1–10, 11–20 and 21–30 feed the beginner, intermediate and advanced totals,
			// which Update and ShowGUI_submenu_Locked compare with 20 and 40.
			if (Numero_Da_Fase >= 1 && Numero_Da_Fase <= 10) {
				instSingleton.beginner_star_total = instSingleton.beginner_star_total + temp_star_total;
			}
			if (Numero_Da_Fase >= 11 && Numero_Da_Fase <= 20) {
				instSingleton.intermediate_star_total = instSingleton.intermediate_star_total + temp_star_total;
			}
			if (Numero_Da_Fase >= 21 && Numero_Da_Fase <= 30) {
				instSingleton.advanced_star_total = instSingleton.advanced_star_total + temp_star_total;
			}
			
			// Star children are found by name, and a matched child is moved to local y -0.8, z 0
			// rather than removed. Example with 2 stars: SIM_1, SIM_2 and NO_3 are moved, while
			// SIM_3, NO_1 and NO_2 stay.
			int qtd_children= transform.childCount;
			for (int i = 0; i < qtd_children; i++) {
				bool delete_child = false;
				string child_name = transform.GetChild(i).name; 
				
				if (child_name == "estrela_SIM_1" ) {
					if (flag_1_stars || flag_2_stars || flag_3_stars) {					
						delete_child = true;
					}
				}
				
				if (child_name == "estrela_SIM_2" ) {
					if (flag_2_stars || flag_3_stars) {
						delete_child = true;
					}
				}
				
				if (child_name == "estrela_SIM_3" ) {
					if (flag_3_stars) {
						delete_child = true;
					}
				}
				
				if (child_name == "estrela_NO_1" ) {
					if (flag_0_stars) {
						delete_child = true;
					}
				}
				
				if (child_name == "estrela_NO_2" ) {
					if (flag_1_stars || flag_0_stars) {
						delete_child = true;
					}
				}
				
				if (child_name == "estrela_NO_3" ) {
					if (flag_0_stars || flag_1_stars || flag_2_stars) {
						delete_child = true;
					}
				}
				
				if (delete_child) {
					transform.GetChild(i).localPosition =  new Vector3 (transform.GetChild(i).localPosition.x, -0.8f, 0);
				}
				
				// The number label child shows this level's number.
				if (child_name == "zFase_numero") {
					Debug.Log("---Fim do Start da zFase_numero" + Numero_Da_Fase.ToString());
					transform.GetChild(i).gameObject.GetComponent<TextMesh>().text = Numero_Da_Fase.ToString();
				}
			}
		}
	RequestBanner();
	}
	
	// Update is called once per frame
	void Update () {
		
		if (isBikeButton) {
			// Reset before the child loop so the sum reflects only this frame's checks.
			bike_criterios_satisfeitos = 0;
		
		// The colour uses the unlock state from earlier frames, because the flag is only updated
		// at the end of the child loop, so a newly unlocked bike turns white one frame later.
		if (this_bike_is_unlocked) {
			renderer.material.color = Color.white;
				
			// Once bike 4 or 5 is unlocked and the user is signed in, its progress is reported, and
			// its points given, the first time only.
			if (numero_da_bike == 4 && Social.localUser.authenticated && instSingleton.primeiro_report("grp.bikedownhill.achievement.unlockspeedbike")) {
						Social.ReportProgress("grp.bikedownhill.achievement.unlockspeedbike", 100.0f, HandleProgressReported);
					}
			if (numero_da_bike == 5 && Social.localUser.authenticated && instSingleton.primeiro_report("grp.bikedownhill.achievement.unlockstrangebike")) {
				Social.ReportProgress("grp.bikedownhill.achievement.unlockstrangebike", 100.0f, HandleProgressReported);
			}
				
			} else {
			renderer.material.color = Color.gray;
			}					
							
				int qtd_children_ = transform.childCount;
				for (int i = 0; i < qtd_children_; i++) {
					string child_name = transform.GetChild(i).name;
					
					// The frame child is greyed for the bike that is currently selected.
					if (child_name == "zMoldura") {
						if (numero_da_bike == instSingleton.bicicleta) {
							transform.GetChild(i).renderer.material.color = Color.gray;
						} else {
							transform.GetChild(i).renderer.material.color = Color.white;
						}
					}					
					// Bike 1 has no real condition: its criterion child is always green and sets
					// the sum straight to 4, so it unlocks on its first frame.
					if (child_name == "criterio1_bike1") {
						transform.GetChild(i).renderer.material.color = Color.green;
						bike_criterios_satisfeitos = 4;
					}
					//BIKE 2
					if (child_name == "criterio1_bike2") {							
						if (instSingleton.bike2_criterio1()) {
							transform.GetChild(i).renderer.material.color = Color.green;
							bike_criterios_satisfeitos += 1;
						} else {
							transform.GetChild(i).renderer.material.color = Color.red;
						}
					}											
					if (child_name == "criterio2_bike2") {
						
						if (instSingleton.bike2_criterio2()) {
							transform.GetChild(i).renderer.material.color = Color.green;
							bike_criterios_satisfeitos += 1;
						} else {
							transform.GetChild(i).renderer.material.color = Color.red;
						}
					}
					if (child_name == "criterio3_bike2") {
						if (instSingleton.bike2_criterio3()) {
							transform.GetChild(i).renderer.material.color = Color.green;							
							bike_criterios_satisfeitos += 2;
						} else {
							transform.GetChild(i).renderer.material.color = Color.red;
						}
					}
					//BIKE 3
					if (child_name == "criterio1_bike3") {						
						if (instSingleton.bike3_criterio1()) {
							transform.GetChild(i).renderer.material.color = Color.green;
							bike_criterios_satisfeitos += 1;
						} else {
							transform.GetChild(i).renderer.material.color = Color.red;
						}
					}					
					if (child_name == "criterio2_bike3") {						
						if (instSingleton.bike3_criterio2()) {
							transform.GetChild(i).renderer.material.color = Color.green;
							bike_criterios_satisfeitos += 3;
						} else {
							transform.GetChild(i).renderer.material.color = Color.red;
						}
					}
					//BIKE 4
					if (child_name == "criterio1_bike4") {						
						if (instSingleton.bike4_criterio1()) {
							transform.GetChild(i).renderer.material.color = Color.green;
							bike_criterios_satisfeitos += 1;
						} else {
							transform.GetChild(i).renderer.material.color = Color.red;
						}
					}

					
					if (child_name == "criterio2_bike4") {						
						if (instSingleton.bike4_criterio2()) {
							transform.GetChild(i).renderer.material.color = Color.green;
							bike_criterios_satisfeitos += 1;
						} else {
							transform.GetChild(i).renderer.material.color = Color.red;
						}
					}
					
					
					if (child_name == "criterio3_bike4") {						
						if (instSingleton.bike4_criterio3()) {
							transform.GetChild(i).renderer.material.color = Color.green;
							bike_criterios_satisfeitos += 2;
						} else {
							transform.GetChild(i).renderer.material.color = Color.red;
						}
					}
					//BIKE 5
					if (child_name == "criterio1_bike5") {						
						if (instSingleton.bike5_criterio1()) {
							transform.GetChild(i).renderer.material.color = Color.green;
							bike_criterios_satisfeitos += 1;
						} else {
							transform.GetChild(i).renderer.material.color = Color.red;
						}
					}
					
					if (child_name == "criterio2_bike5") {						
						if (instSingleton.bike5_criterio2()) {
							transform.GetChild(i).renderer.material.color = Color.green;
							bike_criterios_satisfeitos += 1;
						} else {
							transform.GetChild(i).renderer.material.color = Color.red;
						}
					}
					
					if (child_name == "criterio3_bike5") {						
						if (instSingleton.bike5_criterio3()) {
							transform.GetChild(i).renderer.material.color = Color.green;
							bike_criterios_satisfeitos += 2;
						} else {
							transform.GetChild(i).renderer.material.color = Color.red;
						}
					}
					// Checked after each child, so the bike unlocks as soon as the running sum
					// hits 4.
					if (bike_criterios_satisfeitos == 4) {
						this_bike_is_unlocked = true;
					}
				}
			}
		
		// Submenu 32 unlocks at 20 beginner stars and submenu 33 at 40 beginner plus intermediate
		// stars; all other submenu ids stay white.
		if (isSubMenu_Button) {
			switch (Numero_Da_Fase) {
				case 32: 
					if (instSingleton.beginner_star_total >= 20) {
						renderer.material.color = Color.white;
						intermediate_locked = false;
						if (Social.localUser.authenticated) {
										}
					
					}	else {
						renderer.material.color = Color.gray;
						intermediate_locked = true;
					}
	            break; 
			case 33: 
				if (instSingleton.beginner_star_total + instSingleton.intermediate_star_total >= 40) {
					renderer.material.color = Color.white;
					advanced_locked = false;
					if (Social.localUser.authenticated && instSingleton.primeiro_report("grp.bikedownhill.achievement.unlockadvanced")) {
						Social.ReportProgress("grp.bikedownhill.achievement.unlockadvanced", 100.0f, HandleProgressReported);
					}
				}	else {
					renderer.material.color = Color.gray;
					advanced_locked = true;
				}
	            break;
				default: 
	            renderer.material.color = Color.white;
				break;
	        }
		}
			
		// Level buttons 2–30 are grey until savedProgress_Fase reaches them; level 1 is never
		// recoloured here.
		if (isMenuFase && Numero_Da_Fase > 1 && Numero_Da_Fase <= 30) {			
					if (Numero_Da_Fase <=instSingleton.savedProgress_Fase) {
						renderer.material.color = Color.white;
					} else {
						renderer.material.color = Color.gray;
					}
				}
	}
	
	
	void OnMouseEnter () {
		if (!isTitleButton) {
		// Only x and y grow by 10%, z is kept; for example, a scale of (2, 1, 1) becomes (2.2,
		// 1.1, 1).
		transform.localScale = new Vector3(escala_inicial.x*1.1f, escala_inicial.y*1.1f, escala_inicial.z*1f);
		}
	}

	void OnMouseExit () {
		// Resets the tint to white; for lock-coloured buttons, Update sets the colour again on the
		// next frame.
		renderer.material.color = Color.white;
		if (!isTitleButton) {
			transform.localScale = escala_inicial;
		}
	}
	void OnMouseDown() {
        // Plays the AudioSource on this object. Title buttons reset to scale 1 here, and OnMouseUp
        // shrinks them to 0.9.
        audio.Play();

		if (!isTitleButton) {
			GameObject My_cube = GameObject.Find("MenuCube");
			My_cube.renderer.material.color = Color.white;
		} else {
			transform.localScale = new Vector3(1f, 1f, 1f);
		}
	}
	
	/// <summary>
	/// Draws the erase-progress dialog. The "YES" button resets progress, best times, bikes, points,
	/// trick records and reported achievements, saves, and reloads scene 0.
	/// </summary>
	void ShowGUInovojogo(int windowID) {
		GUI.Label(new Rect(150, 100, 600, 200), "\nAre you sure you wish to ERASE all progress?", myLabelStyle);
		
		int button_width_scaled = 400;
		int button_height_scaled = 100;
		
		int botao_y_scaled = 250;
		// The second button starts at 400 + 90 = 490, leaving a 40-pixel gap after the first
		// button, which spans 50–450.
		int botao_x_scaled = button_width_scaled+90;
		
		//1920 x 1080
		if (GUI.Button(new Rect(50,botao_y_scaled, button_width_scaled, button_height_scaled), "YES",myButtonStyle)) {
			// Setting progress back to 1 makes Update grey out levels 2–30 and makes OnMouseUp
			// send them to the "complete previous level" popup.
			instSingleton.savedProgress_Fase = 1;
			for (int i = 0; i < instSingleton.faseX_besttime.Length; i++) {
				instSingleton.faseX_besttime[i] = 0;
			}
			instSingleton.bike2_unlocked = false;
			instSingleton.bike3_unlocked = false;
			instSingleton.bike4_unlocked = false;
			instSingleton.bike5_unlocked = false;
			instSingleton.bicicleta = 1;
			instSingleton.pontos = 0;
            instSingleton.like_us_facebook = false;
			instSingleton.back_flip_max_amount = 0;
			instSingleton.front_flip_max_amount = 0;
			instSingleton.front_wheeling_max_time = 0;
			instSingleton.rear_wheeling_max_time = 0;
			instSingleton.achievements_reportados.Clear();
                        instGameSave_handler.mySaveToXML ();
                        Application.LoadLevel(0);
			popup_novojogo = false; 
		}
		if (GUI.Button(new Rect(botao_x_scaled,botao_y_scaled, button_width_scaled, button_height_scaled), "NO",myButtonStyle)) {
			popup_novojogo = false; 
		}
	}
	
	/// <summary>
	/// Builds its own styles on every GUI call, replacing OnGUI's 30-point button with a 50-point
	/// one and adding a 30-point style for the second button. Both buttons clear locked_fase, and
	/// "Upgrade NOW" also opens the store page.
	/// </summary>
	void ShowGUIupgradeToFullVersion(int windowID) {
		myFont = (Font)Resources.Load("Fonts/Bauhaus93", typeof(Font));
		
		myButtonStyle = new GUIStyle(GUI.skin.button);
		myButtonStyle2 = new GUIStyle(GUI.skin.button);
		myLabelStyle = new GUIStyle();
		
		myButtonStyle.fontSize = 50;
		myButtonStyle.font = myFont;
		myButtonStyle.normal.textColor = Color.white;
		myButtonStyle.hover.textColor = Color.white;
		
		myButtonStyle2.fontSize = 30;
		myButtonStyle2.font = myFont;
		myButtonStyle2.normal.textColor = Color.white;
		
		
		
		myLabelStyle.fontSize = 40;
		myLabelStyle.font = myFont;
		myLabelStyle.normal.textColor	 = Color.white;
		
		GUI.Label(new Rect(260, 30, 600, 200), "\nTo play all levels\nupgrade to Full Version", myLabelStyle);
			
			int button_width_scaled = 400;
			int button_height_scaled = 100;
		
			int botao_y_scaled = 250;
			int botao_x_scaled = button_width_scaled+90;
		
			//1920 x 1080
		if (GUI.Button(new Rect(50,botao_y_scaled, button_width_scaled, button_height_scaled), "Upgrade NOW", myButtonStyle)) {
			locked_fase = false;
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.tornelia.bikedownhill");
		}
		if (GUI.Button(new Rect(botao_x_scaled,botao_y_scaled, button_width_scaled, button_height_scaled), "Maybe Later", myButtonStyle2)) {
			locked_fase = false;
		}
		
	}
	
	void ShowGUIpassarfaseanterior(int windowID) {

		// Names the previous level; for example, level 7 asks the player to complete level 6.
		GUI.Label(new Rect(60, 40, 250, 60), "\nFirst you have to complete level " + (Numero_Da_Fase-1) + ".\n No matter the number of stars.", myLabelStyle);
		
		int button_width_scaled = 240;
		int button_height_scaled = 80;
		
		int botao_y_scaled = 175;
		int botao_x_scaled = button_width_scaled+90;
		//1920 x 1080
		if (GUI.Button(new Rect(180,botao_y_scaled, button_width_scaled, button_height_scaled), "OK", myButtonStyle)) {
			popup_passarfaseanterior = false;
		}
	}
	/// <summary>
	/// Shows how many stars are still needed. For example, with 14 beginner stars the button for 32
	/// shows "6 missing". OK clears both submenu popup flags.
	/// </summary>
	void ShowGUI_submenu_Locked(int windowID) {
		
		if (Numero_Da_Fase == 32) {
			int missing20 = 20 - instSingleton.beginner_star_total;
			GUI.Label(new Rect(60, 40, 250, 60), "\nYou need 20 stars. " + missing20 + " missing", myLabelStyle);
		}
		
		if (Numero_Da_Fase == 33) {
			int missing40 = 40 - (instSingleton.beginner_star_total+instSingleton.intermediate_star_total);
			GUI.Label(new Rect(60, 40, 250, 60), "\nYou need 40 stars. " + missing40 + " missing", myLabelStyle);
		}
		
		int button_width_scaled = 240;
		int button_height_scaled = 80;
		
		int botao_y_scaled = 175;
		int botao_x_scaled = button_width_scaled+90;
		//1920 x 1080
		if (GUI.Button(new Rect(180,botao_y_scaled, button_width_scaled, button_height_scaled), "OK", myButtonStyle)) {
			intermediate_locked_popup = false;
			advanced_locked_popup = false;
			
		}
	}
	
	void OnGUI() {
		
		// Styles are rebuilt on every GUI event while any popup is open, and they are left unset
		// while none is.
		if (locked_fase || popup_passarfaseanterior || intermediate_locked_popup || advanced_locked_popup || popup_novojogo) {
			myWindowStyle = new GUIStyle(GUI.skin.window);
			myFont = (Font)Resources.Load("Fonts/Bauhaus93", typeof(Font));
			myWindowStyle.fontSize = 30;
			myWindowStyle.font = myFont;
			
			myButtonStyle = new GUIStyle(GUI.skin.button);
			myButtonStyle.fontSize = 30;
			
			myLabelStyle = new GUIStyle();
			myLabelStyle.fontSize = 30;
			myLabelStyle.normal.textColor = Color.white;
		}
		
		if (locked_fase) {
			int width = 950;
			int height = 400;
			
			// Centres the window on screen; for example, a 950×400 window on a 1920×1080 screen is
			// placed at (485, 340).
			Rect window_pos = new Rect((Screen.width / 2) - (width / 2), (Screen.height / 2) - (height / 2), width, height);
			GUI.DrawTexture(window_pos, myGuiTexture);
			GUI.Window(0, window_pos, ShowGUIupgradeToFullVersion, " - Upgrade - ", myWindowStyle);
		}
		if (popup_passarfaseanterior) {
			int width = 600;
			int height = 300;
			
			Rect window_pos = new Rect((Screen.width / 2) - (width / 2), (Screen.height / 2) - (height / 2), width, height);
			GUI.DrawTexture(window_pos, myGuiTexture);
			GUI.Window(0, window_pos, ShowGUIpassarfaseanterior, " - Not yet - ", myWindowStyle);
		}
		
		if (intermediate_locked_popup) {
			int width = 600;
			int height = 300;
			
			Rect window_pos = new Rect((Screen.width / 2) - (width / 2), (Screen.height / 2) - (height / 2), width, height);
			GUI.DrawTexture(window_pos, myGuiTexture);
			GUI.Window(0, window_pos, ShowGUI_submenu_Locked, " - Not yet - ", myWindowStyle);
		}
		
		if (advanced_locked_popup) {
			int width = 600;
			int height = 300;
			
			Rect window_pos = new Rect((Screen.width / 2) - (width / 2), (Screen.height / 2) - (height / 2), width, height);
			GUI.DrawTexture(window_pos, myGuiTexture);
			GUI.Window(0, window_pos, ShowGUI_submenu_Locked, " - Not yet - ", myWindowStyle);
		}
		if (popup_novojogo) {
			int width = 950;
			int height = 400;
			
			Rect window_pos = new Rect((Screen.width / 2) - (width / 2), (Screen.height / 2) - (height / 2), width, height);
			GUI.DrawTexture(window_pos, myGuiTexture);
			GUI.Window(0, window_pos, ShowGUInovojogo, " - New Game? - ", myWindowStyle);
		}
	}
	
	void OnMouseUp() {
		
		// A click selects a bike only once Update has marked it unlocked.
		if (isBikeButton) {
			if (this_bike_is_unlocked) {
				instSingleton.bicicleta = numero_da_bike;				
			}
		}

		if (isBackButton) {
			// From screen 36 the back button saves and returns to the scene stored in currentFase;
			// from anywhere else it loads scene 0.
			if (Numero_Da_Fase == 36) {
				instGameSave_handler.mySaveToXML();
                Application.LoadLevel(instSingleton.currentFase);
			} else {
				Application.LoadLevel(0);
			}
		}
		
		if (!isTitleButton) {

		// Submenu 36 is handled before the drag check. Bike values 1, 2, 3 and 0 store 31, 32, 33
		// or 0 in currentFase and then load scene 36.
		if (isSubMenu_Button) {
			switch (Numero_Da_Fase) {
				case 36: 				
					
					
					
					if (numero_da_bike == 1) {
						instSingleton.currentFase = 31;
						Application.LoadLevel(36);
					}
					if (numero_da_bike == 2) { 
	            		instSingleton.currentFase = 32;
						Application.LoadLevel(36);
					}
			
					if (numero_da_bike == 3) {
						instSingleton.currentFase = 33;
						Application.LoadLevel(36);
					}
			
					if (numero_da_bike == 0) {
						instSingleton.currentFase = 0;
						Application.LoadLevel(36);
					}
					break;
				default:
                	break;
				}
		}
	
		// Menu_Slider sets this flag when the menu moves more than 0.5 units during a press, so a
		// drag is not treated as a click.
		if (!instSingleton.menuOcorreuDrag) {
		
			// The social and rate buttons return right away, while the new-game button only raises
			// its confirmation popup and then continues.
			if (isFacebook_Button) {
				Application.OpenURL("https://m.facebook.com/Tornelia");
				instSingleton.like_us_facebook = true;
				return;
				} else if (isRateApp_Button) { 	
					Application.OpenURL("https://itunes.apple.com/us/app/bike-down-hill/id878406885?l=pt&ls=1&mt=8");
					return;
				} else if (isNovoJogoButton) {
					popup_novojogo = true;				
				}
			
			if (isSubMenu_Button) {
				switch (Numero_Da_Fase) {
				case 31: Application.LoadLevel(Numero_Da_Fase);
						break;
				// Submenus 32 and 33 use the lock state computed in Update; 31 and 34 always load.
				case 32: if (!intermediate_locked){
							Application.LoadLevel(Numero_Da_Fase);
						} else {
							intermediate_locked_popup = true;
						}
	            		break; 
				case 33: if (!advanced_locked){
					Application.LoadLevel(Numero_Da_Fase);
				} else {
					advanced_locked_popup = true;
				}
					break; 
				case 34: Application.LoadLevel(Numero_Da_Fase);
					break;
				}
			}
			
			if (isMenuFase) {
				switch (Numero_Da_Fase) {
				
				case 34: Application.LoadLevel(Numero_Da_Fase);
					break;
				case 1: Application.LoadLevel(Numero_Da_Fase);
            		break; 
				case   2:   case 3: case 4: case 5: 
				// Levels 2–9 need only saved progress. Higher levels also need fullVersion,
				// otherwise the upgrade window opens. For example, level 12 with progress 15 loads
				// in the full version and shows the upgrade window otherwise.
				case   6:   case 7: case 8: case 9: if (Numero_Da_Fase <=instSingleton.savedProgress_Fase) {
						Application.LoadLevel(Numero_Da_Fase);
					} else {
						popup_passarfaseanterior = true;
					}
					break;
				default: if (instSingleton.fullVersion) {
							if (Numero_Da_Fase <=instSingleton.savedProgress_Fase) {
								Application.LoadLevel(Numero_Da_Fase);
							} else {
								popup_passarfaseanterior = true;
							}
					} else {
					 locked_fase = true;
					}
					break;
				}
			}
		}			
	} else {
			// Title buttons shrink to 0.9 on release, and OnMouseDown resets them to 1.
			transform.localScale = new Vector3(0.9f, 0.9f, 1f);
		}
	}
}
