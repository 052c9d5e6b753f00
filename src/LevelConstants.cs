/*
 * Holds static per-level tables indexed by level number minus one, the way Gameplayscript reads
 * levelObjective[levelNo - 1].
 */
using UnityEngine;

public class LevelConstants : MonoBehaviour {

    public static string[] levelObjective = new string[]{
    "Beat all champion wrestlers in this ultimate wrestling battle ",
    "Show your pro wrestler skills & be the wrestling champion ",
    "Defeat all your opponents and win the Championship ",
    "Fight in pro wrestling mode for the honor of tag battle ",
    "Beat down all the opponents using punches, kicks & boxing ",
    "Crush your enemies in this ultimate wrestling fight ",
    "Knock out rivals using different fighting techniques ",
    "Dodge your rivals & be super quick to leave no time for rival to attack ",
    "Defeat all the players in ring and win wrestling fight championship ",
    "Hit rivals with different wrestling & boxing fighting techniques "
    };


    /// <summary>
    /// The reward rises by 500 per level, from 500 for level 1 to 5000 for level 10.
    /// </summary>
    public static int[] levelReward =
  {
      500,1000,1500,2000,2500,3000,3500,4000,4500,5000
  };



    /// <summary>
    /// These are level times in seconds. levelTime_LS gives the same values as mm:ss text, so the
    /// two lists must change together: 200 is 03:20 and 580 is 09:40.
    /// </summary>
    public static int[] levelTime =
  {
     200, 300,400, 400, 400, 400, 540, 540, 540, 580
  };


    public static string[] levelTime_LS =
  {
     "03:20", "05:00", "06:40", "06:40", "06:40", "06:40", "09:00", "09:00", "09:00", "09:40"
  };



    public static int[] levelMistakes =
  {
      6, 6, 5, 5, 4, 4, 4, 3, 3, 3, 100
  };

    public static int[] totalCarsHit =
   {
      2, 3, 3, 4, 4, 5, 5, 6,6,7
      };

    public static string[] bounsHint =
  {
      "Perfect Hit",
      "Awesome Hit",
      "Good Hit"
  };


    public static string[] LevelRank =
  {
    "SpecialistII",  "Staff Sergant", "Sergeant First", 
    "Sergeant I","Sergeant Major","First Sergeant","Master Sergeant",
    "Corpoal","Command Sergeant Major","Command Sergeant Major I"

   };


    public static int[] Hits =
  {
      3, 4,  5, 6, 7, 8, 9, 7,8,9,4
  };
}
