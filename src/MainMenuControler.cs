/*
 * Main menu buttons each play a click sound on the main camera's AudioSource. They then show or
 * hide the exit prompt, quit, open a Google Play page, or start play. Play shows the loading
 * screen and loads LevelSelection three seconds later through Invoke.
 */
using UnityEngine;

public class MainMenuControler : MonoBehaviour
{
    public AudioClip audio;
    public GameObject Exit;
    public GameObject LoadingScreen;
    void Awake()
    {
        Time.timeScale = 1;
    }
    void Start()
    {
        // Keeps the device screen from dimming while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    void Update()
    {
        // GetKey is true on every frame the key is held, and on Android the back button arrives as
        // Escape.
        if (Input.GetKey(KeyCode.Escape))
        {
            Exit.SetActive(true);
        }
    }
    public void OnExit()
    {
        OnButtonSound();
        Exit.SetActive(true);
    }
    public void OnYes()
    {
        OnButtonSound();
        Application.Quit();
    }
    public void OnNo()
    {
        OnButtonSound();
        Exit.SetActive(false);
    }
    public void OnPlay()
    {
        OnButtonSound();
        LoadingScreen.SetActive(true);
        Invoke("OnPlay1", 3f);
    }
    public void OnPlay1()
    {
        Application.LoadLevel("LevelSelection");
    }
    public void OnMoreApps()
    {
        OnButtonSound();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=ZenlaVan");
    }
    public void OnRateUs()
    {
        OnButtonSound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.ZenlaVan.ParkingTruck");
    }
    public void OnButtonSound()
    {
        Camera.main.GetComponent<AudioSource>().PlayOneShot(audio);
    }
}
