/*
 * Runs a ring course for the level stored in PlayerPrefs LevelNo. Start picks the ring total text,
 * the timer minutes and which Levels object to activate. checkWhichLevel then activates the ring
 * at index WhichRing in the matching LevelN array and makes it the Target, and the Arrow is turned
 * toward that Target every frame. CheckPointsCheck raises WhichRing and calls checkWhichLevel
 * again, so rings are revealed one at a time in array order. Update also watches PowerButton to
 * start the failure dialog once and writes the ring counter.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class GameLogics : MonoBehaviour
{
    public DialogBoxController DBC;
    public int LevelNumber;
    public GameObject[] Levels;
    public GameObject[] Level1;
    public GameObject[] Level2;
    public GameObject[] Level3;
    public GameObject[] Level4;  
    public GameObject[] Level5;
    public int WhichRing;
    public GameObject Arrow;
    public GameObject Target;
    public bool CheckLevelBool;
    public GameObject PowerButton;
    public TimeCounter Tm;
    public Text Rings;
    public string FinalRingsInEachLev;
    bool Crashed;
#region START
    void Start ()
    {
        Time.timeScale = 1;        
        WhichRing = 0;
        CheckLevelBool = true;
        // A value outside 1 to 10, including the 0 returned for a missing key, matches no case. In
        // that case no level object is activated and the timer minutes stay as set on TimeCounter.
        LevelNumber = PlayerPrefs.GetInt("LevelNo");        
        print("LevelNo# "+LevelNumber);
        // Levels 6 to 8 reuse the ring layouts of levels 3 to 5, and levels 9 and 10 that of
        // level 5, with the same ring counts and minutes.
        switch (LevelNumber)
        {
            case 1:
                FinalRingsInEachLev = "2";
                Tm.Minutes = 2;
                // Levels is indexed from 0, so level 1 uses Levels[0].
                Levels[LevelNumber - 1].SetActive(true);
                break;
            case 2:
                FinalRingsInEachLev = "4";
                Tm.Minutes = 4;
                Levels[LevelNumber - 1].SetActive(true);
                break;
            case 3:
                FinalRingsInEachLev = "6";
                Tm.Minutes = 6;
                Levels[LevelNumber - 1].SetActive(true);
                break;
            case 4:
                FinalRingsInEachLev = "8";
                Tm.Minutes = 7;
                Levels[LevelNumber - 1].SetActive(true);
                break;
            case 5:
                FinalRingsInEachLev = "9";
                Tm.Minutes = 8;
                Levels[LevelNumber - 1].SetActive(true);
                break;
            case 6:
                FinalRingsInEachLev = "6";
                Tm.Minutes = 6;
                Levels[2].SetActive(true);
                break;
            case 7:
                FinalRingsInEachLev = "8";
                Tm.Minutes = 7;
                Levels[3].SetActive(true);
                break;
            case 8:
            case 9:
            case 10:
                FinalRingsInEachLev = "9";
                Tm.Minutes = 8;
                Levels[4].SetActive(true);
                break;
        }                
    }
#endregion
#region UPDATE
    void Update ()
    {
        // CheckLevelBool is only cleared in level 1's branch. For other levels, checkWhichLevel
        // reruns every frame and re-activates the current ring. Level 1 relies on CheckPointsCheck
        // to call it after the first frame.
        if (CheckLevelBool)
        {
          checkWhichLevel();
        }
        CheckCrash();
        // Target stays null until checkWhichLevel has activated a ring, for example on a level
        // number with no case.
        if(Target!=null)
        {
            LookAtArrow();
        }
        RemainingRings();
	}
    public void CheckCrash()
    {
        // wingsCheckCollision deactivates PowerButton on a building hit. Failed is called once, on
        // the first frame that finds it inactive.
        if(!PowerButton.activeInHierarchy && !Crashed)
        {
            Crashed = true;
            DBC.Failed();
        }
    }
    public void RemainingRings()
    {
        // Shows progress as collected/total, for example "3/6" after three rings on level 3 or 6.
        Rings.text=WhichRing+"/"+FinalRingsInEachLev;
    }
#endregion
#region CheckLEvel
    public void checkWhichLevel()
    {
        print("WhichRing " + WhichRing);
        switch (LevelNumber)
        {
            case 1:
                // Once WhichRing reaches the level's ring count (2 here), nothing more is
                // activated and Target keeps pointing at the last ring.
                if (WhichRing < 2)
                {
                    print("WhichRing"+WhichRing);
                    Level1[WhichRing].SetActive(true);
                    Target = Level1[WhichRing];
                    CheckLevelBool = false;
                }
                break;
            case 2:
                if (WhichRing < 4)
                {
                    Level2[WhichRing].SetActive(true);
                    Target = Level2[WhichRing];
                }
                break;
            case 3:
                if (WhichRing < 6)
                {
                    Level3[WhichRing].SetActive(true);
                    Target = Level3[WhichRing];
                }
                break;
            case 4:
                if (WhichRing < 8)
                {
                    Level4[WhichRing].SetActive(true);
                    Target = Level4[WhichRing];
                }
                break;
            case 5://// Back Scene
                if (WhichRing < 9)
                {
                    Level5[WhichRing].SetActive(true);
                    Target = Level5[WhichRing];
                }
                break;
            case 6:
                if (WhichRing < 6)
                {
                    Level3[WhichRing].SetActive(true);
                    Target = Level3[WhichRing];
                }
                break;
            case 7:
                if (WhichRing < 8)
                {
                    Level4[WhichRing].SetActive(true);
                    Target = Level4[WhichRing];
                }
                break;
            case 8:
            case 9:
            case 10:
                if (WhichRing < 9)
                {
                    Level5[WhichRing].SetActive(true);
                    Target = Level5[WhichRing];
                }
                break;
        }
    }
#endregion
#region LookArrow
    public void LookAtArrow()
    {
        // LookAt turns the arrow's forward axis toward the target's position.
        Arrow.transform.LookAt(Target.transform);
    }
#endregion
}
