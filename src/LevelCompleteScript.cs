/*
 * On start, shows the rate-us panel after levels 2, 4 and 7. It raises UnlockLevels by one when
 * the finished level is the highest unlocked one, except for level 10.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class LevelCompleteScript : MonoBehaviour
{
    public GameObject RateUsDialig;
    void Start()
    {
        int levelno = PlayerPrefs.GetInt("LevelNo");
        int unlockLevel = PlayerPrefs.GetInt("UnlockLevels");        
        if (levelno == 2 || levelno == 4 || levelno == 7)
        {
            RateUsDialig.SetActive(true);
        }
        if (unlockLevel == levelno && levelno != 10)
        {
            PlayerPrefs.SetInt("UnlockLevels", unlockLevel + 1);
        }
    }

}
