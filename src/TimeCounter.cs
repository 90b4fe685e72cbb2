/*
 * Counts down Minutes and Seconds once per second. Start launches the Wait coroutine, which calls
 * CountDown after one scaled second. CountDown calls Start again to schedule the next tick, until
 * both values reach 0 and the times-up dialog is shown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class TimeCounter : MonoBehaviour
{
    public Text TimerText;
    public float Minutes;
    public float Seconds;
    public GameObject TimesUpDialog;
    bool flag=true;
#region START
    void Start()
    {
        StartCoroutine(Wait());
    }
    #endregion
#region UPDATE
    void Update()
    {
        // Pads single-digit seconds, so 1 minute 5 seconds shows as "1 : 05".
        if (Seconds < 10)
        {
            TimerText.text = Minutes + " : 0" + Seconds;
        }
        if (Seconds > 9)
        {
            TimerText.text = Minutes + " : " + Seconds;
        }
    }
    #endregion
#region COUNTDOWN
    public void CountDown()
    {
        // When Seconds reaches 0 it borrows a minute: 2:00 goes to 1:60, then to 1:59 within the
        // same tick.
        if (Seconds <= 0)
        {
            MinusMinute();
            Seconds = 60;
        }
        if (Minutes >= 0)
        {
            MinusSeconds();
        }
        if (Minutes <= 0 && Seconds <= 0)
        {
            TimesUpDialog.SetActive(true);
            StopTimer();
            ////////////Time Up Dialog 
        }
        else
        {
            Start();
        }
    }
    #endregion
#region MINUSMINUTE
    public void MinusMinute()
    {
        Minutes--;
    }
    #endregion
#region MINUSSECONDS
    public void MinusSeconds()
    {
        Seconds--;
    }
    #endregion
#region WAIT
    public IEnumerator Wait()
    {
        yield return new WaitForSeconds(1.0f);
        CountDown();
    }
    #endregion
#region STOPTIMER
    public void StopTimer()
    {
        Seconds = 0;
        Minutes = 0;
    }
    #endregion
}
