/*
 * Counts down to a tournament's end, then shows an ended popup with the start and end times whose
 * button ends the game. Start works out the delay from PersistentData.tournamentInfo and
 * PlayerPrefs, and the ShowTournamentOver coroutine waits it out.
 */
using Launcher;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TournamentOverCall : MonoBehaviour
{
    public GameObject tournamentOverPopup;
    public Text tournamentStartTime;
    public Text tournamentEndTime;
    public PopupWithSingleBtnCtrl popupWithSingleBtn;
    private int unixTimestamp;
    private int finalEndTime;

    void Start()
    {
        // Runs only for the "tournament" and "multiplayerTournament" platforms, and only when
        // tournament info is present.
        if (PersistentData.gameInfo.plateformType == "tournament" || PersistentData.gameInfo.plateformType == "multiplayerTournament")
        {
            if (PersistentData.tournamentInfo != null)
            {
                var timeString = PersistentData.tournamentInfo.endDateTime.ToString();
                // The end time is UTC unless it names its own offset.
                DateTime endTime = System.DateTime.Parse(timeString, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);


                // unixTimestamp first holds the end time in seconds since 1970, and is then reused
                // for the current time below.
                unixTimestamp = (int)(endTime.Subtract(new System.DateTime(1970, 1, 1))).TotalSeconds;
                // A positive restartTimer preference reuses the stored finalTime as the delay.
                // Otherwise the delay is end time minus now. Example: end 1,000,000, now 999,800
                // gives 200 seconds.
                if (PlayerPrefs.GetInt("restartTimer") > 0)
                    finalEndTime = PlayerPrefs.GetInt("finalTime");
                else
                    finalEndTime = unixTimestamp;

                unixTimestamp = (int)System.DateTime.UtcNow.Subtract(new System.DateTime(1970, 1, 1)).TotalSeconds;
                if (PlayerPrefs.GetInt("restartTimer") == 0)
                    finalEndTime -= unixTimestamp;

                // A zero or negative delay, such as an end time already past, starts no countdown,
                // and StopAllCoroutines keeps at most one countdown running.
                if (finalEndTime > 0)
                {
                    StopAllCoroutines();
                    StartCoroutine(ShowTournamentOver());
                }
            }
        }
    }

    IEnumerator ShowTournamentOver()
    {
        // WaitForSeconds uses scaled time, so the wait stalls while Time.timeScale is 0.
        yield return new WaitForSeconds(finalEndTime);
        DateTime endTime = System.DateTime.Parse(PersistentData.tournamentInfo.endDateTime, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
        var timeString = endTime.ToUniversalTime().ToString();
        // Group 1 is the time without a trailing UTC offset; the tournament's own hours are then added.
        Regex reg = new Regex(@"(.*?)([+-]\d\d:?\d\d|Z)?$");
        Match result = reg.Match(timeString);
        // For example, an end of 10:00 UTC with timezone hours "5" displays 03:00 PM, because
        // TimeSpan.Parse reads "5:00" as five hours.
        DateTime endDate = System.DateTime.Parse(result.Groups[1].Value) + TimeSpan.Parse(PersistentData.tournamentInfo.timezone.hours + ":00");

        tournamentEndTime.text = endDate.ToString("dd / MM / yyyy,   hh:  mm tt ");
        // The start time is parsed in the current culture with no UTC or timezone adjustment.
        tournamentStartTime.text = System.DateTime.Parse(PersistentData.tournamentInfo.startDateTime.ToString()).ToString("dd / MM / yyyy,   hh:  mm tt ");

        popupWithSingleBtn.DisplayPopUp("Tournament Ended", "Ok", GameOverAndroidCall);

        // The single-button popup is shown for both platforms, but the extra panel only for
        // "tournament".
        if (PersistentData.gameInfo.plateformType == "tournament")
            tournamentOverPopup.SetActive(true);
        yield break;
    }

    public void GameOverAndroidCall()
    {
        // Deleting restartTimer makes the next Start compute the delay from the end time again.
        PlayerPrefs.DeleteKey("restartTimer");
        UnityInteropLayer.CommunicationCtrl.instance.EndGame(Games.QuitReasons.NORMAL);
    }
}
