/*
 * Runs the loading scene until it leaves Loading, recording the label at each change, plus the
 * frame that reaches MainScene, with the time since start read before that frame. Notification 9,
 * sent first, must be gone afterwards, leaving reminders 1 and 2.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LoadMainSceneTests
{
    [Fact]
    public void SchedulesBothRemindersAndSwitchesToTheMainScene()
    {
        LocalNotification.SendNotification(9, 1L, "", "", new Color32(), false, false, false, "", null, "", null);
        Text label = Scenes.BuildLoading();
        float start = Time.time;
        List<string> seen = new List<string>();
        while (SceneManager.GetActiveScene().name == "Loading")
        {
            string text = label.text;
            // Rounded to two places because float seconds built from 20 ms steps are inexact.
            double time = Math.Round(Time.time - start, 2);
            Engine.Frame();
            if (label.text != text || SceneManager.GetActiveScene().name == "MainScene")
            {
                seen.Add(time + " " + label.text);
            }
        }

        Assert.Equal(new[] { "0.8 Loading.", "1.6 Loading..", "2.4 Loading...", "2.6 Loading..." }, seen);
        Assert.Equal(new[] { 1, 2 }, LocalNotification.Pending.Keys);
        Assert.Equal(86400000L, LocalNotification.Pending[1].DelayMs);
        Assert.Equal(259200000L, LocalNotification.Pending[2].DelayMs);
        Assert.Equal("Take a break, make a putt⛳", LocalNotification.Pending[2].Message);
    }
}
