/*
 * Loads the saved totals from PlayerPrefs into static counters on Start and clears the static
 * power and skill state held in control. Other scripts then raise these counters directly, as the
 * enemies do with allEnemyKills and allHits.
 */
using System;
using UnityEngine;
 
[Serializable]
public class daneIn : MonoBehaviour
{

  [NonSerialized]
  public static int poziom;
  [NonSerialized]
  public static int allEnemyKills;
  [NonSerialized]
  public static int allTreasures;
  [NonSerialized]
  public static int allHits;
  [NonSerialized]
  public static int allHearts;
  [NonSerialized]
  public static int allSkulls;
  [NonSerialized]
  public static int allNecro;
  [NonSerialized]
  public static int ch1;
  [NonSerialized]
  public static int ch2;
  [NonSerialized]
  public static int ch3;
  [NonSerialized]
  public static int ch4;

  public virtual void Start()
  {
    // Each total is stored as a float and cast to int, which drops any fraction; a missing key
    // reads as 0, so a first run starts every counter at zero.
    allEnemyKills = (int) PlayerPrefs.GetFloat("allEnemyKills");
    allTreasures = (int) PlayerPrefs.GetFloat("allTreasures");
    allHits = (int) PlayerPrefs.GetFloat("allHits");
    allHearts = (int) PlayerPrefs.GetFloat("allHearts");
    allSkulls = (int) PlayerPrefs.GetFloat("allSkulls");
    allNecro = (int) PlayerPrefs.GetFloat("allNecro");
    ch1 = (int) PlayerPrefs.GetFloat("ch1");
    ch2 = (int) PlayerPrefs.GetFloat("ch2");
    ch3 = (int) PlayerPrefs.GetFloat("ch3");
    ch4 = (int) PlayerPrefs.GetFloat("ch4");
    // Clearing these flags on each Start means no power or skill carries into the scene.
    control.skillNumber = 0;
    control.mocStrength = false;
    control.mocSpeed = false;
    control.mocShield = false;
    control.mocSkull = false;
    control.mocHeart = false;
    control.mocFly = false;
    control.strength = false;
    control.speede = false;
    control.shield = false;
    control.skull = false;
    control.heart = false;
    control.fly = false;
    control.skill1 = 0;
    control.skill2 = 0;
    control.skill3 = 0;
    control.skill4 = 0;
    control.skill5 = 0;
    control.skill6 = 0;
  }
}
