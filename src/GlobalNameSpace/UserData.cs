/*
 * Holds one DemoData value in _iUser, a plain struct of player progress: current phase, name,
 * selected bike, points, stunt records, unlock flags for bikes 2 to 5, a best time for each of
 * phases 1 to 30, and an array of reported achievements.
 */
using UnityEngine;
using System.Security.Cryptography;

namespace GlobalNameSpace
{
public class UserData
{
    /// <summary>
    /// Starts as a default DemoData: every number is zero, every bool is false, and name and
    /// achievements_reportados are null.
    /// </summary>
    public DemoData _iUser = new DemoData();

    /// <summary>
    /// DemoData is a value type, so copying _iUser into a local variable copies all its fields, and
    /// edits to that copy do not reach _iUser.
    /// </summary>
    public struct DemoData
    {//nome da tag , nomew da variavel

        public int UserCurrentFase  ;
        public string name          ;
        public int selected_bike    ;
        public int pontos           ;
        public bool like_us_facebook ;
        public int rear_wheeling_max_time ;
        public int front_wheeling_max_time ;
        public int back_flip_max_amount ;
        public int front_flip_max_amount ;
        public bool bike2_unlocked ;
        public bool bike3_unlocked ;
        public bool bike4_unlocked ;
        public bool bike5_unlocked ;
        /// <summary>
        /// Each phase has its own best-time field rather than an array, so code that reaches a
        /// phase by number has to name the field.
        /// </summary>
        public float fase1_besttime;
        public float fase2_besttime;
        public float fase3_besttime;
        public float fase4_besttime;
        public float fase5_besttime;
        public float fase6_besttime;
        public float fase7_besttime;
        public float fase8_besttime;
        public float fase9_besttime;
        public float fase10_besttime;
        public float fase11_besttime;
        public float fase12_besttime;
        public float fase13_besttime;
        public float fase14_besttime;
        public float fase15_besttime;
        public float fase16_besttime;
        public float fase17_besttime;
        public float fase18_besttime;
        public float fase19_besttime;
        public float fase20_besttime;
        public float fase21_besttime;
        public float fase22_besttime;
        public float fase23_besttime;
        public float fase24_besttime;
        public float fase25_besttime;
        public float fase26_besttime;
        public float fase27_besttime;
        public float fase28_besttime;
        public float fase29_besttime;
        public float fase30_besttime;
        public string[] achievements_reportados;



    
    
    } //end struct


    } //end class
} //end namespace
