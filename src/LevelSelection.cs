/*
 * Each level button in Level carries a lock overlay as child 0. Start hides the overlay on the
 * first UnlockLevels buttons. Clicking an unlocked button tints it gray, stores its number as
 * LevelNo and loads GamePlay1.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour
{
    int lastno;
    public GameObject[] Level;
    public GameObject Loading;
    public AudioClip buttonaudio;
    Sprite NormelImg;
#region AWAKE
    void Awake()
    {
        Time.timeScale = 1;
    }
    #endregion
#region START
    void Start()
    {
        lastno = 0;
        int levelno = PlayerPrefs.GetInt("UnlockLevels");
        // A fresh install has no key, so level 1 is unlocked and saved.
        if (levelno == 0)
        {
            levelno = 1;
            PlayerPrefs.SetInt("UnlockLevels", 1);
        }
        for (int i = 0; i < levelno; i++)
        {
            Level[i].transform.GetChild(0).gameObject.SetActive(false);
        }
    }
    #endregion
#region UPDATE
    void Update()
    {
    }
    #endregion
#region LEVELSELECT
    public void OnLevelSelect(int no)
    {
        if (!Level[no - 1].transform.GetChild(0).gameObject.activeInHierarchy)
        {
            Camera.main.GetComponent<AudioSource>().PlayOneShot(buttonaudio);
            // lastno holds a 1-based level number, with 0 meaning none, so it is turned into an
            // index before that button's tint is reset. With 0, the first button is reset.
            if (lastno != 0)
            {
                lastno--;
            }
            Level[lastno].gameObject.GetComponent<UnityEngine.UI.Image>().color = Color.white;
            Level[no - 1].gameObject.GetComponent<UnityEngine.UI.Image>().color = Color.gray;
            lastno = no;
            OnPlay();
        }
    }
    #endregion
#region PLAY
    public void OnPlay()
    {
        if (lastno != 0)
        {
            print(lastno);
            Loading.SetActive(true);
            PlayerPrefs.SetInt("LevelNo", lastno);
            Application.LoadLevel("GamePlay1");
        }
    }
    #endregion
#region BACK
    public void OnBack()
    {
        Loading.SetActive(true);
        Camera.main.GetComponent<AudioSource>().PlayOneShot(buttonaudio);
        Application.LoadLevel("MainMenu");
    }
    #endregion
}
