/*
 * On Start, an instance with SubMenu_number 1 recomputes the stars for phases 1 to 30 from the
 * singleton's best times and three-star target times. It adds them into the beginner, intermediate
 * and advanced totals, reports the points to the leaderboard, and reports an achievement when a
 * band or the whole game has every star. Awake zeroes the three totals first so that Start's sums
 * begin at zero. Update then writes this instance's total into the attached TextMesh each frame.
 * The four star flags are shared between Start and defineMenuEstrelas, and Start resets them
 * before each phase.
 */
using UnityEngine;


public class StarsTotalMainMenu : MonoBehaviour
{

    private bool flag_3_stars=false;
    private bool flag_2_stars=false;
    private bool flag_1_stars=false;
    private bool flag_0_stars=false;

    /// <summary>
    /// Picks the total that Update shows (1 beginner, 2 intermediate, 3 advanced); only an instance
    /// set to 1 does the counting and reporting in Start.
    /// </summary>
    public int SubMenu_number = 1;

    /// <summary>
    /// Both references are read from the Instance properties when the component object is
    /// constructed.
    /// </summary>
    public GlobalNameSpace.MySingleton instSingleton = GlobalNameSpace.MySingleton.Instance;
    public GlobalNameSpace._GameSaveLoad_Handler instGameSave_handler = GlobalNameSpace._GameSaveLoad_Handler.Instance;

    /// <summary>
    /// Unity runs every Awake in the scene before any Start, so the totals are cleared before the
    /// counting instance adds to them.
    /// </summary>
    void Awake()
    {
      Debug.Log ("Main Menu - Zerou o total dos 3 subMenus");
      instSingleton.beginner_star_total = 0;
      instSingleton.intermediate_star_total = 0;
      instSingleton.advanced_star_total = 0;

    }

    // Handle Achievements or Leaderboards results
    private void HandleProgressReported(bool success)
    {
      Debug.Log("*** HandleProgressReported: success = " + success);

        // A successful report adds 50 points and saves at once, so the reward is stored even if
        // the menu is left straight away.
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
        // The report runs asynchronously, and its result is only logged.
        Social.ReportScore(score, leaderboardID, (bool success) =>
        {
            Debug.Log(success ? "Reported score successfully" : "Failed to report score");
        });
    }

    /// <summary>
    /// Only ever sets flags to true, so the caller must clear them first. A zero best time (phase
    /// not played) or a zero target gives 0 stars. Otherwise the result is 3 stars at or under the
    /// target, 2 within 120% of it, and 1 within 140% of it. With a target of 50 s, a best time of
    /// 55 gives 2 stars, 68 gives 1, and 71 gives 0.
    /// </summary>
    private void defineMenuEstrelas(float faseX_best_time, float faseX_3_starts_time)
    {
      
      if (faseX_best_time == 0)
      {
        flag_0_stars = true;
       
      } else if (faseX_3_starts_time == 0)
      {
     
        flag_0_stars = true;

      } else 
      {

      Debug.Log("faseX_best_time: " + faseX_best_time);
      Debug.Log("faseX_3_starts_time: " + faseX_3_starts_time);

    if (faseX_best_time <= faseX_3_starts_time)
    {
      flag_3_stars=true;
      
    }

    // (target / 100) * 120 is 1.2 times the target; a target of 50 gives 60.
    if ((!flag_3_stars) && (faseX_best_time <= ((faseX_3_starts_time / 100)*120)) )
    {
      flag_2_stars = true;
    }

    if ((!flag_3_stars) && (!flag_2_stars) && (faseX_best_time <= ((faseX_3_starts_time / 100)*140)) )
    {
      flag_1_stars=true;
    }

    if ((!flag_1_stars) && (!flag_3_stars) && (!flag_2_stars))
    {
      flag_0_stars=true;
    }
     }//end else

    } //end function 

    void Start()
    {

      if (SubMenu_number == 1)
      {


      // Phases are indexed from 1 to 30, so both time arrays need at least 31 entries.
      for(int N_Fase=1;N_Fase<=30;N_Fase++)
      {

        flag_3_stars = false;
        flag_2_stars = false;
        flag_1_stars = false;
        flag_0_stars = false;

        Debug.Log( "instSingleton.faseX_besttime[N_Fase]: " + instSingleton.faseX_besttime[N_Fase]);
      

      //define as estrelas para esta fase

      defineMenuEstrelas(instSingleton.faseX_besttime[N_Fase],instSingleton.faseX_3stars_time[N_Fase]);

      int Fase_total_stars=0;

      // At most one flag is set, so a phase adds 0 to 3 stars, and a band of ten phases can total
      // at most 30.
      if (flag_1_stars) {Fase_total_stars = Fase_total_stars +1;}
      if (flag_2_stars) {Fase_total_stars = Fase_total_stars +2;}
      if (flag_3_stars) {Fase_total_stars = Fase_total_stars +3;}

          Debug.Log(("Fase" + N_Fase) + " tem " + Fase_total_stars + "Estrelas");


      /// configura o total para este menu em particular
      if (N_Fase >= 1 && N_Fase <= 10)
      {
        instSingleton.beginner_star_total = instSingleton.beginner_star_total + Fase_total_stars;
      }

      if (N_Fase >= 11 && N_Fase <= 20)
      {
        instSingleton.intermediate_star_total = instSingleton.intermediate_star_total + Fase_total_stars;
      }

      if (N_Fase >= 21 && N_Fase <= 30)
      {
        instSingleton.advanced_star_total = instSingleton.advanced_star_total + Fase_total_stars;
      }


      }//end for 

      Debug.Log("Vou Reportar " + instSingleton.pontos + "pontos.");

      // Reports the current total points every time this menu starts, whether or not they changed.
      ReportScore(instSingleton.pontos, instSingleton.leaderboardID);


    //Reporta os achievements

    if ( (instSingleton.beginner_star_total == 30) && (Social.localUser.authenticated) && instSingleton.primeiro_report("grp.bikedownhill.achievement.3starbeginner") )
      {
        // Reached only when all ten beginner phases have 3 stars, the player is signed in, and
        // primeiro_report returns true for this id; progress 100 marks the achievement complete.
        Social.ReportProgress("grp.bikedownhill.achievement.3starbeginner", 100, HandleProgressReported);
        Debug.Log("grp.bikedownhill.achievement.3starbeginner");
      }

      if ( (instSingleton.intermediate_star_total == 30) && (Social.localUser.authenticated) && instSingleton.primeiro_report("grp.bikedownhill.achievement.3starintermediate") )
      {
        Social.ReportProgress("grp.bikedownhill.achievement.3starintermediate", 100, HandleProgressReported);
        Debug.Log("grp.bikedownhill.achievement.3starintermediate");
      }

      if ( (instSingleton.advanced_star_total == 30) && (Social.localUser.authenticated) && instSingleton.primeiro_report("grp.bikedownhill.achievement.3staradvanced") )
      {
        Social.ReportProgress("grp.bikedownhill.achievement.3staradvanced", 100, HandleProgressReported);
        Debug.Log("grp.bikedownhill.achievement.3staradvanced");
      }

      // The three totals are summed here, since user_total_stars is only worked out in Update.
      if ( (instSingleton.beginner_star_total + instSingleton.intermediate_star_total + instSingleton.advanced_star_total == 90) && (Social.localUser.authenticated) && instSingleton.primeiro_report("grp.bikedownhill.achievement.3starentiregame") )
      {
        Social.ReportProgress("grp.bikedownhill.achievement.3starentiregame", 100, HandleProgressReported);
        Debug.Log("grp.bikedownhill.achievement.3starentiregame");
      }
  

      }//enf if submenu

    } //End Start

    // Update is called once per frame
    void Update()
    {
      if (SubMenu_number == 1)
      {
      // Rewritten every frame, so the label follows any later change to the totals.
      GetComponent<TextMesh>().text = "("+ instSingleton.beginner_star_total + "/30)";
      }

      if (SubMenu_number == 2)
      {
      GetComponent<TextMesh>().text = "("+ instSingleton.intermediate_star_total + "/30)";
      }

      if (SubMenu_number == 3)
      {
      GetComponent<TextMesh>().text = "("+ instSingleton.advanced_star_total + "/30)";
      }

      // Keeps user_total_stars equal to the sum of the three totals after each frame.
      instSingleton.user_total_stars = instSingleton.beginner_star_total + instSingleton.intermediate_star_total + instSingleton.advanced_star_total;

    } //end Update

    } //end class
