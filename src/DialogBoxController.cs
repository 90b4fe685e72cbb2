/*
 * Drives the in-level dialogs. Button handlers load scenes, pause by zeroing Time.timeScale and
 * muting the main camera's AudioListener, and resume by restoring both. OnComplete and Failed
 * schedule their dialog with Invoke, so the moment of the hit or finish plays out before Complete
 * or OnFailed freeze time and show the panel. Progress is kept in PlayerPrefs: case 1 of OnPress
 * advances LevelNo and Complete advances UnlockLevels.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class DialogBoxController : MonoBehaviour
{
    public GameObject LevelComplete;
    public GameObject LevelFailed;
    public GameObject PausedDialogBox;
    public Camera MainCam;
    public GameObject _2ndCamOnLev5;
    public GameObject RateUsDialig;
    public AudioClip audio;
    public AudioClip CrashSound;
    public GameObject Loading;
	void Start ()
    {
        // Resets the time scale because the pause and end dialogs leave it at 0, and Unity keeps
        // that value across scene loads.
        Time.timeScale = 1;
    }    
    void Update ()
    {	
	}
    public void LevelSel()
    {        
        Loading.SetActive(true);
        OnButtonSound();
        SceneManager.LoadScene("LevelSelection");
    }
    public void MainMenu()
    {
        Loading.SetActive(true);
        OnButtonSound();
        SceneManager.LoadScene("MainMenu");
    }
    public void InReplay()
    {
        Loading.SetActive(false);
    }
    public void OnButtonSound()
    {
        MainCam.GetComponent<AudioSource>().PlayOneShot(audio);
    }
    public void OnPress(int Choice)
    {
        switch (Choice)
        {
            case 1: //// Change LEvel
                Loading.SetActive(true);
                OnButtonSound();
                Time.timeScale =1;
                // Wraps after level 10, so LevelNo 3 becomes 4 and LevelNo 10 becomes 1. A missing
                // key reads as 0 and becomes 1.
                int levelNo = PlayerPrefs.GetInt("LevelNo");                
                if (levelNo < 10)
                {
                    PlayerPrefs.SetInt("LevelNo", levelNo + 1);
                }
                else
                {
                    PlayerPrefs.SetInt("LevelNo", 1);

                }
                SceneManager.LoadScene("LevelSelection");
            break;
            case 2://// MainMenu
                Loading.SetActive(true);             
                OnButtonSound();                
                SceneManager.LoadScene("MainMenu");
                break;
            case 3://// PauseUPButton
                OnButtonSound();
                // Muting the listener silences game audio while paused, and case 4 turns it back
                // on.
                MainCam.GetComponent<AudioListener>().enabled = false;
                PausedDialogBox.SetActive(true);
                Time.timeScale = 0.0f;
                break;
            case 4: // PlayButtonin PauseButton
                Time.timeScale = 1;
                OnButtonSound();
                MainCam.GetComponent<AudioListener>().enabled = true;
                PausedDialogBox.SetActive(false);
                break;
            case 5: // ReplayButton
                // LoadScene takes effect at the next frame, so the loading panel and click sound
                // below still run.
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                Loading.SetActive(true);  
                OnButtonSound();
                break;
        }
    }
    public void OnComplete()
    {
        // Invoke runs on scaled time, so the 2 second delay only passes while timeScale is above
        // 0.
        Invoke("Complete", 2f);
    }
    void Complete()
    {
        MainCam.GetComponent<AudioListener>().enabled = false;
        LevelComplete.SetActive(true);
        int levelno = PlayerPrefs.GetInt("LevelNo");
        int unlockLevel = PlayerPrefs.GetInt("UnlockLevels");
        if (levelno == 2 || levelno == 4 || levelno == 7)
        {
            RateUsDialig.SetActive(true);
        }
        // Unlocks the next level only when the finished level is the highest unlocked one. For
        // example, LevelNo 3 with UnlockLevels 3 sets it to 4, while replaying level 2 leaves it
        // at 3. Finishing level 10 never raises it.
        if (unlockLevel == levelno && levelno!=10)
        {
            PlayerPrefs.SetInt("UnlockLevels", unlockLevel + 1);
            print("in "+PlayerPrefs.GetInt("UnlockLevels"));
        }              
        Time.timeScale = 0.0f;           
    }
    public void Failed()
    {        
        Camera.main.GetComponent<AudioSource>().PlayOneShot(CrashSound);        
        Invoke("OnFailed", 1.5f);
    }
    void OnFailed()
    {
        MainCam.GetComponent<AudioListener>().enabled = false;
        LevelFailed.SetActive(true);
        Time.timeScale = 0.0f;  
    }
}
