// Plays the engine's part: loads the loading scene, runs its frames, then starts the main scene.
using System;
using System.Linq;
using GoogleMobileAds.Api;
using QuickGolf;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Zenject;

// Runs frames of the loading scene until its active scene stops being Loading, printing each new
// label text with the clock read before that frame, then lists pending reminders, builds the main
// scene, runs one frame so its container exists and prints resolved values and the ads' state.
Text label = Scenes.BuildLoading();
string shown = label.text;
while (SceneManager.GetActiveScene().name == "Loading")
{
    float time = Time.time;
    Engine.Frame();
    if (label.text != shown)
    {
        Console.WriteLine(time + " s: label " + (shown = label.text));
    }
}
// The last Frame already moved the clock 20 ms past the frame that switched scenes, so 0.02 s is
// taken back.
Console.WriteLine(Time.time - 0.02f + " s: scene " + SceneManager.GetActiveScene().name);
foreach (var pending in LocalNotification.Pending)
{
    Console.WriteLine("reminder " + pending.Key + " in " + pending.Value.DelayMs + " ms: " + pending.Value.Title + ", " + pending.Value.Message);
}

Scenes.BuildMain();
Engine.Frame();
DiContainer container = UnityEngine.Object.FindObjectOfType<SceneContext>().Container;
Ball ball = container.Resolve<Ball>();
Console.WriteLine("theme " + PrefsCenter.CurrentTheme + ": grass " + container.Resolve<ThemesController.Settings>().GrassUpMat.color
    + ", ball gravity " + ball.RigidBall.gravityScale + ", level coins " + container.Resolve<LevelsManager>().Coins);
Console.WriteLine("banner " + BannerView.Shown.Last().AdUnitId + " at " + BannerView.Shown.Last().Position + "; video ready: " + RewardBasedVideoAd.Instance.IsLoaded());
