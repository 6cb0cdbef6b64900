/*
 * Runs the in-race HUD for the player's bike: it times the run and uses OnGUI labels to show
 * speed, elapsed time, the phase's best time, total points and stunt points. It also plays or
 * stops the engine sound depending on horizontal speed. OnEnable clears flagConcluido, sets
 * Time.timeScale to 0 and loads the saved data, and Start lays out the label rectangles and reads
 * the best time for fase_actual. Each frame, Update copies velocity, position and elapsed time
 * into the singleton. Once flagConcluido is set, it stops the timer and rereads the best time so
 * that a new record shows on the HUD.
 */
using UnityEngine;
using System;

public class bikeStatus_init  : MonoBehaviour {
    string str_vel = "";
    string timeCounter = "";
    string str_BestTime = "";
    string str_Score = "";
    string str_StuntPoints = "";

 
    Rect labelVelocityRect; 
    Font myFont;



    GUIStyle myLabelStyle;




    Rect labelTimeCounterRect; 
	/// <summary>
	/// Elapsed time split for display: whole minutes, seconds within the minute, and tenths.
	/// </summary>
	int min;
	int sec;
	int fraction;
	float timecount;
	float starttime;




  Rect labelBestTimeRect; 

  float local_besttime;

  int bt_min;
  int bt_sec;
  int bt_fraction;

  Rect labelScoreRect; 
  
  Rect labelStuntPointsRect; 

  public GlobalNameSpace.MySingleton instSingleton = GlobalNameSpace.MySingleton.Instance;
  public GlobalNameSpace._GameSaveLoad_Handler instGameSave_handler = GlobalNameSpace._GameSaveLoad_Handler.Instance;

	void  Awake ()
	{
    

	}

    void OnEnable()
	{

        // Clearing the finish flag lets Update run the timer. With timeScale at 0, Time.time stops
        // advancing, so elapsed time stays at zero until the time scale is raised again.
        instSingleton.flagConcluido = false;
        Time.timeScale = 0.0f;


        instGameSave_handler.myLoadFromXML();


	}


    // Handle Achievements or Leaderboards results
    private void HandleProgressReported(bool success)
    {
      Debug.Log("*** HandleProgressReported: success = " + success);

        if (success)
        {
      

      // Each successful achievement report adds 100 points and saves them at once.
      instSingleton.pontos = instSingleton.pontos +100; 
      instGameSave_handler.mySaveToXML();
      

      Debug.Log("Achievement success - HandleProgressReported" + success);

        }

    }



    // Use this for initialization
    void Start () {



	    int help_Height = 32;
		int help_Width = 150;


    myFont = (Font)Resources.Load("Fonts/Bauhaus93", typeof(Font));
    
    myLabelStyle = new GUIStyle();
    myLabelStyle.fontSize = 30;
    myLabelStyle.font = myFont;




    // Centred horizontally; the y value puts a 32-pixel label about 1/32 of the way down the
    // screen.
    labelVelocityRect   = new Rect( (Screen.width / 2 - help_Width/2), Screen.height/32-help_Height/2, help_Width, help_Height);

    labelTimeCounterRect   = new Rect( (Screen.width - (help_Width + 150)), Screen.height/32-help_Height/2, help_Width, help_Height);

    starttime = Time.time;

   

    labelBestTimeRect   = new Rect( (Screen.width - (help_Width + 150)), Screen.height/12-help_Height/2, help_Width, help_Height);

    labelScoreRect   = new Rect( 100, Screen.height/32-help_Height/2, help_Width, help_Height);

    labelStuntPointsRect   = new Rect( 100, Screen.height/12-help_Height/2, help_Width, help_Height);


    local_besttime = instSingleton.faseX_besttime[ instSingleton.fase_actual];

    // For a best time of 75.4 s this gives 1 min, 15 s and 4 tenths (754 % 10).
    bt_min = (int) (local_besttime / 60);
    bt_sec = (int) (local_besttime % 60);
    bt_fraction = (int) ((local_besttime * 10) % 10);

	}
	
	// Update is called once per frame
	void Update () {

        instSingleton.current_velocity = gameObject.rigidbody.velocity.x;
        instSingleton.current_player_pos_x = transform.position.x;
        instSingleton.current_player_pos_y = transform.position.y;

    instSingleton.faseactual_timecount = timecount;   


    // While paused, a negative speed is shown as zero.
    if ((Time.timeScale == 0.0f) && (instSingleton.current_velocity <0))
    {
    instSingleton.current_velocity = 0;
    }

    // After the finish flag is set the timer values stop changing, which freezes the displayed run
    // time.
    if (! instSingleton.flagConcluido)
    {
    timecount = Time.time - starttime;
    min = (int) (timecount / 60);
    sec = (int) (timecount % 60);
    fraction = (int) ((timecount * 10) % 10);
    }//end if

	    {
		// Between 10 and 18 the sound starts at volume 0.2, and between 5 and 10 at volume 1. A
		// clip starts only when none is playing, so a volume change waits until the current play
		// ends.
		if (gameObject.rigidbody.velocity.x <18)
		{
			if (gameObject.rigidbody.velocity.x >10)
			{
				if (!gameObject.audio.isPlaying)
				{
					gameObject.audio.volume = .2f;
					gameObject.audio.Play();
                    
				}
			}
		}
		//
		if (gameObject.rigidbody.velocity.x <10)
		{
			if (gameObject.rigidbody.velocity.x >5)
			{
				if (!gameObject.audio.isPlaying)
				{
					gameObject.audio.volume = 1f;
					gameObject.audio.Play();
                   
				}
			}
		}
		//

    if (instSingleton.current_velocity <4)
    {
					// Also stops the sound for any negative speed, since those are below 4 too.
					gameObject.audio.Stop();
    }
    
    
        if (instSingleton.flagConcluido)
        {
        // Reread after finishing, because the finish logic may have just stored a new best time
        // for this phase.
        local_besttime = instSingleton.faseX_besttime[ instSingleton.fase_actual];

        bt_min = (int) (local_besttime / 60);
        bt_sec = (int) (local_besttime % 60);
        bt_fraction = (int) ((local_besttime * 10) % 10);

        }//end if

	}


	}//end update


	void OnGUI ()
	{
       

    	// The speed shown is the absolute value of velocity.x times 3, cut to an integer; 84.2
    	// gives 252.
    	str_vel = "Speed: " +  Mathf.Abs((int)(instSingleton.current_velocity *3)) + " Km/h";

	    GUI.SetNextControlName("velocity_label");
        GUI.Label (labelVelocityRect, str_vel, myLabelStyle);

     // This check runs on every GUI event while the speed is at least 250; it reports, and adds
     // points, only the first time.
     if ((Mathf.Abs((int)(instSingleton.current_velocity *3)) >= 250) && (Social.localUser.authenticated) && instSingleton.primeiro_report("grp.bikedownhill.achievement.speedup250") )
     {
      Social.ReportProgress("grp.bikedownhill.achievement.speedup250", 100, HandleProgressReported);
     }


    instSingleton.faseactual_timecount = timecount;
    // Each part is padded to two digits, so 1 min, 15 s and 4 tenths shows as 01:15:04.
    timeCounter = String.Format ("Your Time: {00:00}:{1:00}:{2:00}", min, sec, fraction);
	    GUI.SetNextControlName("time_label");  
	GUI.Label (labelTimeCounterRect, timeCounter, myLabelStyle);


    

    str_BestTime = String.Format ("Best Time: {00:00}:{1:00}:{2:00}", bt_min, bt_sec, bt_fraction);
	    GUI.SetNextControlName("besttime_label");
    GUI.Label (labelBestTimeRect, str_BestTime, myLabelStyle);


    str_Score = "Score: " + instSingleton.pontos  +  " points";
	    GUI.SetNextControlName("score_label");
    GUI.Label (labelScoreRect, str_Score, myLabelStyle);

    str_StuntPoints = "Stunt Points: " + instSingleton.pontos_stunts  +  " points";
	    GUI.SetNextControlName("stunt_points_label");
    GUI.Label (labelStuntPointsRect, str_StuntPoints, myLabelStyle);

	}


}
