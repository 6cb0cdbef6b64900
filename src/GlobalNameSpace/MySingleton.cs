using UnityEngine;

namespace GlobalNameSpace {
/// <summary>
/// Process-wide state that every script shares through Instance. The private constructor makes it
/// the only object.
/// </summary>
public class MySingleton {
    // static OBJECT to this.
   public static MySingleton Instance = new MySingleton();

	// ACHIEVEMENT RELATED VARIABLES  
	public int user_total_stars = 0;
	public int rear_wheeling_max_time = 0; 
	public int front_wheeling_max_time = 0;
	public int back_flip_max_amount = 0;
	public int front_flip_max_amount = 0;
	public int pontos = 0;
	public int pontos_stunts = 0;
	public bool caiu = false;


    // SHARED VARIABLES
	public float current_velocity = 0.0f;
    public float current_player_pos_x = 0.0f; 
	public float current_player_pos_y = 0.0f;
	/// <summary>
	/// Phases 1-30 map in tens onto the beginner, intermediate and advanced star totals.
	/// </summary>
	public int fase_actual = 1;  
	
	public bool acelerando = false;
	

	public float faseactual_timecount = 0.0f;

	// flags so that we can update star count depending the run we had.
	// initialized to false;			
	public bool flag_3_stars = false;  
	/// <summary>
	/// Bike_Unlock_Check reads these flags in the order 3, 2, 1, 0, and the first true one wins.
	/// </summary>
	public bool flag_2_stars = false;
	public bool flag_1_stars = false;
	public bool flag_0_stars = false;
	public bool flag_newRecord = false;



		

	public int beginner_star_total = 0;
	public int intermediate_star_total = 0;
	public int advanced_star_total = 0;
	
	
	public bool like_us_facebook = false; 
	public bool fullVersion = false; 

    public bool bike2_unlocked = false; 
	public bool bike3_unlocked = false;
	public bool bike4_unlocked = false;
	public bool bike5_unlocked = false;

	

#region TO LOAD AND SAVE
	public int savedProgress_Fase = 1;
	/// <summary>
	/// There are 50 per-phase slots, and zero means the phase has not been finished yet.
	/// </summary>
	public float[] faseX_besttime = new float[50];
	public float[] faseX_3stars_time = new float[50];
	// Note: To copy values of the fields of the class, c# only supports the shallow copy.
	
	public bool flagConcluido = false;
	public string leaderboardID = "grp.com.tornelia.bikedownhill.leaderboard"; //ID Atribuído pelo itunes connect
	public bool menuOcorreuDrag = false; 
	
	public int currentFase = 0;
	/// <summary>
	/// The achievements already reported, so that each gives its points once.
	/// </summary>
	public System.Collections.Generic.List<string> achievements_reportados = new System.Collections.Generic.List<string>();
#endregion
	
	public Vector3 menu_position = new Vector3(1.4f, -7.2f, 0f);
	
	//definidor da bike			//P/G/K/S/DM
	public int bicicleta = 1;    // 1  / 2  / 3 / 4 / 5
	
	
	  
	
	private MySingleton ()
   	{
   		// Initialize the 50 fields to 0, so that if user gets stuck in a fase, we do not
		// apply the rand() function when evaluating the game state.
		// unless min finish time is > 0, this function should return false
		// as we need to assume that player hasnt done that fase yet.
		for (int i = 0; i < faseX_besttime.Length; ++i)
            faseX_besttime[i] = 0.0f;
		for (int i = 0; i < faseX_3stars_time.Length; ++i)
            faseX_3stars_time[i] = 0.0f;
	}
	
	
	/// <summary>
	/// Bike 2 criteria are 10 total stars, 2 back flips and the liked page. Bike_Unlock_Check tests
	/// only the first two.
	/// </summary>
	public bool bike2_criterio1 () { // Estrelas
		if ( user_total_stars >= 10) {
		return true;
		}
		return false;
	}
	
	public bool bike2_criterio2 () { // criterio back flips
		if (back_flip_max_amount >= 2) { 
		return true;
		}
		return false;
	}
	
	public bool bike2_criterio3 () { // If we liked the FB page
		if (like_us_facebook) {
		return true;
		}
		return false;
	}

	//----------------------------------  GIRL BIKE ------------------------------------//


	public bool bike3_criterio1 () { // criterio points
		// Bike 3 needs 1000 points and a rear-wheeling record of 3.
		if ( pontos >= 1000) {
		return true;
		}
		return false;
	}
	
	public bool bike3_criterio2 () { // criterio wheelings
		if (rear_wheeling_max_time >= 3) {
		return true;
		}
		return false;
	}

	//------------------------------ // SPEED BIKE // -------------------------------
	public bool bike4_criterio1 () { // Estrelas
		// Bike 4 needs 35 stars and a front-wheeling record of 2. Bike_Unlock_Check does not test
		// criterion 3.
		if ( user_total_stars >= 35) {
		return true;
		}
		return false;
	}
	
	public bool bike4_criterio2 () { // criterio front wheelings
		if (front_wheeling_max_time >= 2) { 
		return true;
		}
		return false;
	}
	
	public bool bike4_criterio3 () { // If we liked the FB page
		if (like_us_facebook) {
		return true;
		}
		return false;
	}

	//------------------------- // CRAZY BIKE // ------------------------------
	public bool bike5_criterio1 () { // criterio points
		// Bike 5 needs all three: 3300 points, a rear-wheeling record of 7 and 4 back flips.
		if ( pontos >= 3300) {
		return true;
		}
		return false;
	}
	
	public bool bike5_criterio2 () { // criterio rear wheelings
		if ( rear_wheeling_max_time >= 7) {
		return true;
		}
		return false;
	}
	
	public bool bike5_criterio3 () { // criterio back flips
		if ( back_flip_max_amount >= 4) {
		return true;
		}
		return false;
	}

	/// <summary>
	/// True only the first time an achievement is asked for, which records it.
	/// </summary>
	public bool primeiro_report (string achievement) {
		if (achievements_reportados.Contains(achievement)) {
		return false;
		}
		achievements_reportados.Add(achievement);
		return true;
	}
	
	
}
}
