/*
 * Shows a loading screen that schedules two reminder notifications, steps a Text through three
 * loading messages and then loads MainScene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadMainScene : MonoBehaviour
{
    private Text _Text;

    private void Start()
    {
        // The coroutine runs only up to its first yield here, so _Text is assigned right after and
        // is set before its first use 0.8 s later.
        StartCoroutine(PerformLoadMainScene());
        _Text = FindObjectOfType<Text>();
    }

    private IEnumerator PerformLoadMainScene()
    {
        LocalNotification.ClearNotifications();

        LocalNotification.SendNotification(
            1,
            86400000L,
            "Infinite Golf",
            "Take a break, make a putt⛳",
            new Color32(0xff, 0x44, 0x44, 255),
            true,
            true,
            true,
            string.Empty,
            null,
            "default",
            new LocalNotification.Action[0]);

        // Same reminder again, with id 2 and three times the first delay.
        LocalNotification.SendNotification(
            2,
            86400000L * 3,
            "Infinite Golf",
            "Take a break, make a putt⛳",
            new Color32(0xff, 0x44, 0x44, 255),
            true,
            true,
            true,
            string.Empty,
            null,
            "default",
            new LocalNotification.Action[0]);

        yield return new WaitForSeconds(0.8f);
        _Text.text = "Loading.";
        yield return new WaitForSeconds(0.8f);
        _Text.text = "Loading..";
        yield return new WaitForSeconds(0.8f);
        _Text.text = "Loading...";
        // The three texts appear at 0.8, 1.6 and 2.4 s, and the scene loads at 2.6 s.
        yield return new WaitForSeconds(0.2f);
        SceneManager.LoadScene("MainScene");
  }
}
