using UnityEngine;
using System;



/// <summary>
/// Detects when the bike passes the finish line, rates the run, updates the record and score, and
/// shows the finish window.
/// </summary>
public class finish_line : MonoBehaviour {


	GameObject quadro_bicileta;
	GameObject my_camera;

  GUIStyle myWindowStyle;
  

	Vector3 camera_final_position = new Vector3(5.57f,-8.24f,-15);

     
    Font myFont;

    GUIStyle myButtonStyle;
    GUIStyle myButtonStyle2;
    GUIStyle myLabelStyle;

    Rect WindowRect;

    string str_LevelScore = "";
    Rect labelPontosAgoraRect; 

    int pontos_base;
    int pontos_agora_da_fase;


    public GlobalNameSpace.MySingleton instSingleton = GlobalNameSpace.MySingleton.Instance;
    public GlobalNameSpace._GameSaveLoad_Handler instGameSave_handler = GlobalNameSpace._GameSaveLoad_Handler.Instance;
    
	/// <summary>
	/// Makes sure stars, record, score and save are handled once per run, even though Update keeps
	/// running after the finish.
	/// </summary>
	bool first_cross = true;

	// Use this for initialization
	void Start () {

      quadro_bicileta = GameObject.Find ("quadro_bike_3D");
      my_camera = GameObject.Find ("MainCamera");

      // The star and record flags are shared through the singleton and read by the finish window,
      // so they are cleared for each track.
      instSingleton.flag_0_stars = false;
      instSingleton.flag_1_stars = false;
      instSingleton.flag_2_stars = false;
      instSingleton.flag_3_stars = false;
      instSingleton.flag_newRecord = false;
      instSingleton.flagConcluido = false;


    int help_Height=32;
		int help_Width=250;


    labelPontosAgoraRect = new Rect((Screen.width/2 - help_Width/2), Screen.height -100 -help_Height/2,help_Width, help_Height);

    myFont = (Font)Resources.Load("Fonts/Bauhaus93", typeof(Font));
    
    myLabelStyle = new GUIStyle();
    myLabelStyle.fontSize = 30;
    myLabelStyle.font = myFont;



	}


    // Handle Achievements or Leaderboards results
    private void HandleProgressReported(bool success)
    {
      Debug.Log("*** HandleProgressReported: success = " + success);

        if (success)
        {
      
      instSingleton.pontos = instSingleton.pontos +50; 
      instGameSave_handler.mySaveToXML();
      Debug.Log("Achievement start playing - Salvei 50 pontos a mais no XML" + success);

        }

    }

    //you can call this function from your game when you want to report a score. You only need to provide the current score or times and the leaderboard id
    void ReportScore(long score, string leaderboardID)
    {
        Debug.Log("Reporting score " + score + " on leaderboard " + leaderboardID);
        Social.ReportScore(score, leaderboardID, (bool success) =>
        {
            Debug.Log(success ? "Reported score successfully" : "Failed to report score");
        });
    }



    //This function gets called everytime a new round ends, using the player's time on this round
    private void defineEstrelas(float faseactual_3_starts_time)
    {
    

    if (instSingleton.faseactual_timecount <= faseactual_3_starts_time)
    {
      instSingleton.flag_3_stars = true;
      
    }

    if ((!instSingleton.flag_3_stars) && (instSingleton.faseactual_timecount <= ((faseactual_3_starts_time / 100)*120)) )
    {
      instSingleton.flag_2_stars = true;
    }

    if ((!instSingleton.flag_3_stars) && (!instSingleton.flag_2_stars) && (instSingleton.faseactual_timecount <= ((faseactual_3_starts_time / 100)*140)) )
    {
      instSingleton.flag_1_stars = true;
    }

    if ((!instSingleton.flag_1_stars) && (!instSingleton.flag_3_stars) && (!instSingleton.flag_2_stars))
    {
      instSingleton.flag_0_stars = true;
    }

    } //end function 



	// Update is called once per frame
	void Update () {
    //Verifica se bicicleta cruzou a linha de chegada
		if ((transform.position.x <= quadro_bicileta.transform.position.x) || instSingleton.flagConcluido) 
		{



			//Preenche sao dados importantes so na primeira vez que cruza a linha de chegada
		    if (first_cross) {

				
    			camera_final_position.x = transform.position.x + 3;
    			camera_final_position.y = quadro_bicileta.transform.position.y + 3;
    			first_cross = false;

          // The next track is unlocked only when this one is at or beyond the furthest track
          // reached so far.
          if (instSingleton.fase_actual >= instSingleton.savedProgress_Fase)
          {
            instSingleton.savedProgress_Fase = instSingleton.fase_actual + 1;
          }



    // Stars must be worked out before the best time is replaced, though they use only this run's
    // time.
    defineEstrelas( instSingleton.faseX_3stars_time[ instSingleton.fase_actual]);


      //Atualizacao do bestime da fase se a do usuario forum menor que o bestime atual ou se nao existe (=0)
 		if ((instSingleton.faseactual_timecount < instSingleton.faseX_besttime[ instSingleton.fase_actual]) ||
    	(instSingleton.faseX_besttime[ instSingleton.fase_actual] == 0) )
        
    	{
      
		//Nos aqui fazemos todas as atribuicoes necessarias para o recorde ao dar a volta pelo circuito 
		//Tambem esta aqui a parte da pontuação :

      instSingleton.flag_newRecord = true;
    	
        //Atualiza o recorde de tempo
       	instSingleton.faseX_besttime[instSingleton.fase_actual] = instSingleton.faseactual_timecount;
				
				//Faz a conta para encontrar a quantidade de pontos no new record
				
		//Atribui os pontos ao total
		//pontos_base(initial amunt of points) = 3 x the amunt of seconds to finish the track with 3 stars                     
		//pontos_agora (points in the second (time) this user has taken to finish a track) = pontos de partida - tempo usado  
		//pontos availeble in this track =  pontos_agora -tempo usado 
		pontos_base = (int) Mathf.Abs( instSingleton.faseX_3stars_time[instSingleton.fase_actual] *3);
		// The base is three times the three-star time, for example 60 s gives 180 points, less 70
		// s taken gives 110 points.
		pontos_agora_da_fase = pontos_base - (int) Mathf.Abs(instSingleton.faseactual_timecount);

		// Slow runs get zero points rather than a negative number.
		if (pontos_agora_da_fase < 0)
		{
		pontos_agora_da_fase =0;
		}

		//Como esta ganhando pontos variação do tempo e de pontos extras por stunt, ganha pontos aqui
		instSingleton.pontos = instSingleton.pontos + pontos_agora_da_fase + instSingleton.pontos_stunts;

      Debug.Log("pontos_agora_da_fase " + pontos_agora_da_fase + "pontos.");

      Debug.Log("Vou Reportar " + instSingleton.pontos + "pontos.");

      ReportScore(instSingleton.pontos, instSingleton.leaderboardID);

      //Vou verificar se este é o primeiro recorde e se for dou os pontos de reconhecimento por jogar pela primeira vez
      if ((instSingleton.fase_actual == 1) && (Social.localUser.authenticated) && instSingleton.primeiro_report("grp.bikedownhill.achievement.startplaying") )
      {
        Social.ReportProgress("grp.bikedownhill.achievement.startplaying", 100, HandleProgressReported);
      }

    	} //end if ((instSingleton.faseactual_timecount < instSingleton.faseX_besttime[ instSingleton.fase_actual]) ||( instSingleton.faseX_besttime[ instSingleton.fase_actual] == 0) )
 		else 
 		{

    	//SO somo os pontos do stunt mesmo ou foi recorde ou nao esta parte acontece sempre que vc dar a volta no circuito 
			instSingleton.pontos = instSingleton.pontos + pontos_agora_da_fase + instSingleton.pontos_stunts;

			Debug.Log("Vou Reportar " + instSingleton.pontos + "pontos.");

      ReportScore(instSingleton.pontos, instSingleton.leaderboardID);

		}	

				

				// Saved once per finish, after the points and the best time are set.
				instGameSave_handler.mySaveToXML();
				Debug.Log ("Salvei os pontos no XML.");

			} //end if first_cross

				my_camera.transform.position = camera_final_position;
				// Keeps the finish state on, so this branch and the finish window keep running
				// after the first frame.
				instSingleton.flagConcluido = true;
				}

	} //end update


  void  OnGUI ()
	{


  if (instSingleton.flagConcluido)
  {
   GUI.depth = 1;
   
    str_LevelScore = "Points Earned: " + pontos_agora_da_fase + " + " + instSingleton.pontos_stunts;
    GUI.SetNextControlName("Points Earned: ");
    GUI.Label (labelPontosAgoraRect, str_LevelScore, myLabelStyle);


    myWindowStyle = new GUIStyle(GUI.skin.window);
   

    myFont = (Font)Resources.Load("Fonts/Bauhaus93", typeof(Font));
    

    myWindowStyle.fontSize = 30;
    myWindowStyle.font = myFont;
		
		int help_Width=950;
		int help_Height=180;
		int help_yDelta=50;
		WindowRect = new Rect(Screen.width/2-help_Width/2, Screen.height/2-help_Height/2+help_yDelta, help_Width, help_Height);
		GUI.Window(0, WindowRect, ShowGUI_NextLevel, " - Finish - ", myWindowStyle);

  }//end if


	} //end function

  /// <summary>
  /// Draws the finish window with the time needed for the next star and the Restart, Menu and Next
  /// Level buttons.
  /// </summary>
  void ShowGUI_NextLevel(int windowID) {
    myFont = (Font)Resources.Load("Fonts/Bauhaus93", typeof(Font));
    
    myButtonStyle = new GUIStyle(GUI.skin.button);
    myButtonStyle.fontSize = 30;
    myButtonStyle.font = myFont;

    myLabelStyle = new GUIStyle();
    myLabelStyle.fontSize = 30;
    myLabelStyle.font = myFont;




        //Calculo do Tempo da prxima estrela caso nao tenha as 3
            float local_time = 0;
            int local_min = 0;
            int local_sec = 0;
            int local_fraction = 0;


            // The flags are checked in order, so the last one set decides the target: 140%, 120%
            // or the three-star time.
            if (instSingleton.flag_0_stars)
            {
                 local_time = ((instSingleton.faseX_3stars_time[instSingleton.fase_actual] / 100) * 140);
                 
            }

     if (instSingleton.flag_1_stars)
            {

                local_time = ((instSingleton.faseX_3stars_time[instSingleton.fase_actual] / 100) * 120);
            }


     if (instSingleton.flag_2_stars)
            {

                local_time = instSingleton.faseX_3stars_time[instSingleton.fase_actual];
            }

             local_min = (int) (local_time / 60);
             local_sec = (int) (local_time % 60);
             local_fraction = (int) ((local_time * 10) % 10);

    // With three stars there is no next star, so no target time is shown.
    if (!instSingleton.flag_3_stars)
    {

    //Escreve o tempo da prxima estrela se nao tiver as 3
    string local_str_NextStarTimeText = String.Format("Time for next star: {00:00}:{1:00}:{2:00}", local_min, local_sec, local_fraction);
    GUI.Label (new Rect (10, 30, 600, 200),local_str_NextStarTimeText, myLabelStyle);

    }




/******** Buttons *************/

	int left_positionX_button=60;
	int help_Width_button=200;
	int help_Height_button=100;

	int positionY_button=70;

    
     
      if (GUI.Button (new Rect (left_positionX_button + 70, positionY_button, help_Width_button, help_Height_button),
        "Restart", myButtonStyle)) 
				
				{ 

				instSingleton.flagConcluido = false;
				// Scene numbers match track numbers, so reloading fase_actual restarts this track.
				Application.LoadLevel(instSingleton.fase_actual);
				} // end if


			if (GUI.Button (new Rect (left_positionX_button + help_Width_button + 110 , positionY_button, help_Width_button, help_Height_button),
				"Menu", myButtonStyle)) 
				{ 
				
				instSingleton.flagConcluido = false;

				//Vai para o menu e salva os dados antes de ir		
				
				if ((instSingleton.fase_actual>=1) && (instSingleton.fase_actual<=10))
				{
				instGameSave_handler.mySaveToXML();
					// Scenes 31, 32 and 33 are the menus for tracks 1-10, 11-20 and 21-30.
					Application.LoadLevel(31);
				} // if

				if ((instSingleton.fase_actual>=11) && (instSingleton.fase_actual<=20))
				{
				instGameSave_handler.mySaveToXML();
				Application.LoadLevel(32);
				} // if

				if ((instSingleton.fase_actual>=21) && (instSingleton.fase_actual<=30))
				{
				instGameSave_handler.mySaveToXML();
				Application.LoadLevel(33);
					
				} // if

				} // end if
				 


				if (GUI.Button (new Rect (left_positionX_button + help_Width_button + 340 ,positionY_button, help_Width_button, help_Height_button),
				"Next Level", myButtonStyle))
				
				{ 
					
					// Without the full version only tracks up to 9 can be reached this way;
					// otherwise scene 0 is loaded.
					if (instSingleton.fullVersion || instSingleton.fase_actual <=8)
					{
						if (instSingleton.fase_actual == 30)
						{
					   // Track 30 is the last, so scene 35 follows it instead of track 31.
					   Application.LoadLevel(35);
						}
						else 
						{
            Application.LoadLevel(instSingleton.fase_actual+1);
          }
					} else {
          Application.LoadLevel(0);
					} //end if


				}// if

	}// button next level


}// end class
