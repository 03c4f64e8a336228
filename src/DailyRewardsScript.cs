/*
 * Gates a daily reward button on the time saved under the PlayerPrefs key "PlayDate". Each frame,
 * LateUpdate enables the button and turns it white once a whole day has passed since that time;
 * until then it greys the button out and shows a countdown to nextDate. dayCheck reloads both
 * dates from PlayerPrefs, so it runs after every change to those keys. Claiming the reward saves
 * the current frame's time as PlayDate, and clearing deletes both keys.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class DailyRewardsScript : MonoBehaviour
{

    public GameObject dailyChallengeButton;

    private bool challengeAccepted;

    System.DateTime nextDate;

    System.DateTime oldDate;
    System.DateTime newDate;

    string stringDate;
    string stringNextDate;

    public Text remainingTime;
    // Use this for initialization

    void Start()
    {
        // The button stays disabled until the first LateUpdate decides its state.
        dailyChallengeButton.GetComponent<Button>().enabled = false;
        dayCheck();

    }

    public void dayCheck()
    {
        // A new player's first check saves the current time as PlayDate, so the wait is a full day.
        if (!PlayerPrefs.HasKey("PlayDate"))
            PlayerPrefs.SetString("PlayDate", System.DateTime.Now.ToString());
        stringDate = PlayerPrefs.GetString("PlayDate");
        // With no saved NextDate, the countdown target is PlayDate plus one day.
        stringNextDate = PlayerPrefs.GetString("NextDate", System.DateTime.Parse(stringDate).AddDays(1).ToString());
        nextDate = System.DateTime.Parse(stringNextDate);
        oldDate = System.DateTime.Parse(stringDate);
    }

    public void LateUpdate()
    {
        newDate = System.DateTime.Now;

        // TimeSpan.Days counts only whole days, so 23 h 59 min since PlayDate still gives 0 and
        // keeps the button locked.
        if (newDate.Subtract(oldDate).Days >= 1)
        {
            dailyChallengeButton.GetComponent<Button>().enabled = true;
            dailyChallengeButton.GetComponent<Image>().color = Color.white;
            remainingTime.text = "Reward Available";
        }
        else
        {
            System.TimeSpan difference = nextDate.Subtract(System.DateTime.Now);
            dailyChallengeButton.GetComponent<Button>().enabled = false;
            dailyChallengeButton.GetComponent<Image>().color = Color.grey;
            // Each part is printed without padding, so 5 h 3 min 7 s left shows "Time : 5 : 3 :
            // 7".
            remainingTime.text = "Time : " + difference.Hours.ToString("f0") + " : " + difference.Minutes.ToString("f0")+" : "+ difference.Seconds.ToString("f0");
        }
    }

    public void playDailyChallengeButton()
    {

        Debug.Log("Challenge Accepted : " + challengeAccepted);

        var param = new Dictionary<string, object>();
        // The analytics event is sent on every press, before the new date is stored.
        param.Add("DailyBonus_", " Given");
        Analytics.CustomEvent("DailyBonus", param);

        challengeAccepted = true;
        if (challengeAccepted == true)
        {
            // newDate holds the time read in the last LateUpdate, so the saved value can trail the
            // click by one frame.
            string stringDate = System.Convert.ToString(newDate);
            PlayerPrefs.SetString("PlayDate", stringDate);
        }

        dayCheck();
    }
    public void clearAllRewardsData()
    {

        PlayerPrefs.DeleteKey("PlayDate");
        PlayerPrefs.DeleteKey("NextDate");
        dayCheck();


    }

}
