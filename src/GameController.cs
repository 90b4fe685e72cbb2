/*
 * Handles a dialog set looked up by child name under Dialogs, covering pause, resume, restart,
 * home, next level, rate-us and the end panels. Each scene-changing handler resets timeScale to 1
 * and shows LoadingImage before calling Application.LoadLevel. Update freezes time and shows
 * LevelFail once the health bar, which HealthController drains, is at 0.05 or below.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class GameController : MonoBehaviour
{
    public GameObject Dialogs;
    public GameObject LoadingImage;
    public AudioClip Buttonaudio;
    public Image HealthBar;
    int levelNo;
    void Start()
    {
        levelNo =PlayerPrefs.GetInt("LevelNo");
        levelNo = 1;
    }
    void Update()
    {
        // HealthController only subtracts while the fill is above 0.05, so the fill ends at or
        // just under 0.05. This check then runs every frame, keeping time frozen with LevelFail
        // shown.
        if (HealthBar.fillAmount <= 0.05f)
        {
            Time.timeScale = 0.0f;
            Dialogs.transform.FindChild("LevelFail").gameObject.SetActive(true);
        }      
    }
    public void OnPause()
    {
        OnButtonSound();
        Time.timeScale = 0.0f;
        Dialogs.transform.FindChild("Pause").gameObject.SetActive(true);
    }
    public void OnResume()
    {
        OnButtonSound();
        Time.timeScale = 1.0f;
        Dialogs.transform.FindChild("Pause").gameObject.SetActive(false);
    }
    public void OnRestart()
    {
        OnButtonSound();        
        Time.timeScale = 1;
        LoadingImage.SetActive(true);
        Application.LoadLevel("GamePlay");
    }
    public void OnHome()
    {
        OnButtonSound();   
        Time.timeScale = 1;
        LoadingImage.SetActive(true);
        Application.LoadLevel("MainMenu");
    }
    public void OnNext()
    {
        OnButtonSound();        
        Time.timeScale = 1;
        LoadingImage.SetActive(true);
        int levelNo = PlayerPrefs.GetInt("LevelNo");
        // Same wrap as in DialogBoxController: after level 10 the number returns to 1.
        if (levelNo < 10)
        {
            PlayerPrefs.SetInt("LevelNo", levelNo + 1);
        }
        else
        {
            PlayerPrefs.SetInt("LevelNo", 1);

        }
        Application.LoadLevel("GamePlay");
    }
    public void OnRateUsDisable()
    {
        OnButtonSound();
        Dialogs.transform.FindChild("RateUs").gameObject.SetActive(false);
    }
    public void OnLevelComplete()
    {        
        Dialogs.transform.FindChild("LevelComplete").gameObject.SetActive(true);
    }
    public void OnLevelFail()
    {
        Dialogs.transform.FindChild("LevelFail").gameObject.SetActive(true);
    }
    public void OnButtonSound()
    {
        Camera.main.GetComponent<AudioSource>().PlayOneShot(Buttonaudio);
    }
}
