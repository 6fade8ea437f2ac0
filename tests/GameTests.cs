using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-ins share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    // Every console line, with the game's time scale at the moment it was written.
    class Log : StringWriter
    {
        /// <summary>
        /// Console.WriteLine(string) reaches this override, so each logged line ends with the time
        /// scale at the moment it was written; this is how the Facebook test sees that time stood
        /// still inside a dialog.
        /// </summary>
        public override void WriteLine(string line) { base.WriteLine($"{line} (timeScale {Time.timeScale})"); }
    }

    readonly Log log = new Log();
    /// <summary>
    /// Engine.Run rounds this times 60 to exactly one frame.
    /// </summary>
    const float Frame = 1 / 60f;

    public GameTests()
    {
        // The scene is loaded before the console is redirected, so its own LoadScene line stays
        // out of the log; the menu test compares the log line by line and would fail if that line
        // were there.
        SceneManager.LoadScene("Test");
        Console.SetOut(log);
    }

    static T Make<T>(string name = "object", GameObject parent = null) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent?.transform, false);
        return gameObject.AddComponent<T>();
    }

    static Button Key(string label)
    {
        Button button = Make<Button>(label);
        // The keys are green rather than the Image default of white, so a test can tell a key
        // restored to its own colour from one left white.
        button.gameObject.AddComponent<Image>().color = Color.green;
        Make<Text>("label", button.gameObject).text = label;
        return button;
    }

    static AudioPlay Pad(params float[] lengths)
    {
        Make<AudioController>().audios = lengths.Select((length, i) => new AudioClip("clip" + i, length)).ToArray();
        GameObject pad = Key("A").gameObject;
        pad.AddComponent<AudioSource>();
        AudioPlay play = pad.AddComponent<AudioPlay>();
        // This one frame runs Start on the new behaviours before the test presses anything.
        Engine.Run(Frame);
        return play;
    }

    static string Label(Component c) => c.GetComponentInChildren<Text>().text;
    static Color Colour(Component c) => c.GetComponent<Image>().color;

    [Fact]
    public void MenuButtonsLoadTheirScenesAndExitQuits()
    {
        MenuController menu = Make<MenuController>();
        menu.TapSu(); menu.NangCao(); menu.NghiepDu(); menu.ChuyenNghiep(); menu.CaoThu(); menu.Back(); menu.Exit();
        string[] scenes = { "TapSu", "NangCao", "NghiepDu", "ChuyenNghiep", "CaoThu", "GameMenu" };
        Assert.Equal(scenes.Select(s => $"SceneManager.LoadScene {s} (timeScale 1)").Append("Application.Quit (timeScale 1)"),
            log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }

    [Fact]
    public void OpenShowsTheDemoVideo()
    {
        Make<OpenWeb>().Open();
        Assert.Contains("Application.OpenURL https://youtu.be/TcLzyEzZW04", log.ToString());
    }

    [Fact]
    public void FacebookInitsAndStopsGameTimeWhileItsDialogsAreOpen()
    {
        FBManager fb = Make<FBManager>();
        Engine.Run(Frame);
        Assert.Contains("FB is not logged in", log.ToString());
        fb.FBShare();
        fb.FBInvite();
        // The "(timeScale 0)" suffix shows that the game was paused while the stub's dialog wrote
        // its line; the last assert shows that it was resumed.
        Assert.Contains("FB.ShareLink https://play.google.com/store/apps/details?id=com.TelreNor.LaunchpadCover (timeScale 0)", log.ToString());
        Assert.Contains("FB.AppRequest \"Game hay nay,choi cung voi toi\" titled \"Invite your friends to join you\" (timeScale 0)", log.ToString());
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void AdsShowABannerThenTheInterstitialAfterThreeSeconds()
    {
        Make<AudioController>();
        Make<FBManager>();
        // 2.9 s is just short of the three seconds in the test name, so only the banner may have
        // appeared by now.
        Engine.Run(2.9f);
        Assert.Contains("Banner ca-mb-app-pub-0000000000000000/0000000000/0000000001: SmartBanner at Bottom", log.ToString());
        Assert.DoesNotContain("hien quang cao", log.ToString());
        Engine.Run(0.2f);
        string[] lines = log.ToString().Split(Environment.NewLine);
        // StartsWith is needed because the log adds the time scale to each line; the stub
        // interstitial raises OnAdClosed as soon as it is shown.
        Assert.Equal(2, lines.Count(l => l.StartsWith("hien quang cao")));
        Assert.Equal(2, lines.Count(l => l.StartsWith("HandleInterstitialClosed event received")));
    }

    [Fact]
    public void PadPlaysLoopedCountsDownFlashesAndExitGivesTheLabelBack()
    {
        AudioPlay pad = Pad(5);
        pad.changeColorBtt = new[] { pad.gameObject };
        pad.Play(0);
        AudioSource source = pad.GetComponent<AudioSource>();
        Assert.True(source.isPlaying && source.loop);
        Assert.Equal("clip0", source.clip.name);
        Engine.Run(Frame);
        Assert.NotEqual(Color.white, Colour(pad));
        // One second into a 5 s clip the countdown reads 4, and the flash has ended.
        Engine.Run(1);
        Assert.Equal("4", Label(pad));
        Assert.Equal(Color.white, Colour(pad));
        pad.Play(0); // pressed again while the countdown shows
        pad.Exit();
        Assert.False(source.isPlaying);
        Assert.Equal("A", Label(pad));
    }

    [Fact]
    public void CountdownRoundsHalvesToEvenAndWrapsToTheFullLength()
    {
        AudioPlay pad = Pad(1);
        pad.Play(0);
        Time.timeScale = 15; // a quarter of a second each frame
        string[] labels = Enumerable.Range(0, 4).Select(_ => { Engine.Run(Frame); return Label(pad); }).ToArray();
        Time.timeScale = 1;
        // The expected labels trace 1 s less 0.25 s per frame: 0.75 rounds to 1, 0.5 rounds to the
        // even 0, 0.25 rounds to 0, and at 0 the count wraps back to the full length.
        Assert.Equal(new[] { "1", "0", "0", "1" }, labels);
    }

    [Fact]
    public void LightPadCallsAlternateBetweenPlayAndStop()
    {
        AudioPlay pad = Pad(1, 2);
        pad.flight = new Sprite { name = "flight" };
        pad.hidenflight = new Sprite { name = "hidenflight" };
        AudioSource source = pad.GetComponent<AudioSource>();
        pad.Play2(0);
        Assert.True(source.isPlaying && source.loop);
        Assert.Equal(pad.flight, pad.GetComponent<Image>().sprite);
        // The second press stops the sound, yet it still loads the pressed clip and switches to
        // the unlit sprite.
        pad.Play2(1);
        Assert.False(source.isPlaying);
        Assert.Equal("clip1", source.clip.name);
        Assert.Equal(pad.hidenflight, pad.GetComponent<Image>().sprite);
    }

    [Fact]
    public void OneShotPadFlashesEveryColourGroupWithoutLoopOrCountdown()
    {
        AudioPlay pad = Pad(5);
        GameObject[] Row() => new[] { Key("x").gameObject, Key("y").gameObject };
        pad.btnColor1 = Row(); pad.btnColor2 = Row(); pad.btnColor3 = Row(); pad.btnColor4 = Row();
        GameObject[][] rows = { pad.btnColor1, pad.btnColor2, pad.btnColor3, pad.btnColor4 };
        pad.Play3(0);
        AudioSource source = pad.GetComponent<AudioSource>();
        Assert.True(source.isPlaying);
        Assert.False(source.loop);
        Engine.Run(Frame);
        // Only the first key of each row is checked for the flash; after a second, every key in
        // every row must be white again.
        Assert.All(rows, row => Assert.NotEqual(Color.white, Colour(row[0].transform)));
        Engine.Run(1);
        Assert.All(rows.SelectMany(row => row), key => Assert.Equal(Color.white, Colour(key.transform)));
        // The label keeps the key's own text, so this pad shows no countdown.
        Assert.Equal("A", Label(pad));
    }

    [Fact]
    public void AutoDemoLightsEachButtonInTurnForItsClipsLength()
    {
        AutoAudio auto = Make<AutoAudio>();
        auto.gameObject.AddComponent<AudioSource>();
        auto.btnCacSo = new[] { Key("x").transform, Key("y").transform };
        auto.clips = new[] { new AudioClip("a", 1), new AudioClip("b", 2) };
        Engine.Run(Frame);
        auto.PlayAuto(new AudioClip("song", 3));
        Assert.True(auto.GetComponent<AudioSource>().isPlaying);
        // At once, the first button shows its index and turns red, while the second keeps its
        // label.
        Assert.Equal(("0", Color.red, "y"), (Label(auto.btnCacSo[0]), Colour(auto.btnCacSo[0]), Label(auto.btnCacSo[1])));
        // 1.1 s passes the first clip's 1 s, so the light moves to the second button and the first
        // gets back its label and its green.
        Engine.Run(1.1f);
        Assert.Equal(("x", Color.green, "1", Color.red), (Label(auto.btnCacSo[0]), Colour(auto.btnCacSo[0]), Label(auto.btnCacSo[1]), Colour(auto.btnCacSo[1])));
        // 3.1 s in total passes 1 s + 2 s, so the second button is restored too.
        Engine.Run(2);
        Assert.Equal(("y", Color.green), (Label(auto.btnCacSo[1]), Colour(auto.btnCacSo[1])));
    }

    [Fact]
    public void TutorialShowsThenHidesItsPanel()
    {
        AutoAudio auto = Make<AutoAudio>();
        auto.huongdan = new GameObject("huongdan");
        auto.Tutorial();
        Assert.True(auto.huongdan.activeSelf);
        auto.ExitTutorial();
        Assert.False(auto.huongdan.activeSelf);
    }

    [Fact]
    public void SongListShowsOneSongAtATimeAndNeverPilesUpCopies()
    {
        NangCaoController songs = Make<NangCaoController>();
        songs.BS1 = Make<Button>();
        songs.BS2 = Make<Button>();
        songs.parentDSBaihat = new GameObject("list").transform;
        songs.baihat01 = new GameObject("song 1");
        songs.baihat02 = new GameObject("song 2");
        songs.menuBaiHat = new GameObject("menu");
        Engine.Run(Frame);
        // Gives the names of the listed songs, then the child count, both buttons' interactable
        // flags and whether the menu shows.
        string Listed() => string.Join(",", Enumerable.Range(1, 2).Select(n => "baihat0" + n).Where(n => songs.parentDSBaihat.FindChild(n) != null))
            + $" {songs.parentDSBaihat.childCount} {songs.BS1.interactable} {songs.BS2.interactable} {songs.menuBaiHat.activeSelf}";
        Assert.Equal("baihat01 1 True True True", Listed());
        songs.BaiSo1();
        Assert.Equal("baihat01 1 False True False", Listed());
        songs.Menu();
        songs.BaiSo2();
        // A second press must still leave one entry, not a pile of copies.
        songs.BaiSo2();
        Assert.Equal("baihat02 1 True False False", Listed());
        songs.Menu();
        Assert.True(songs.menuBaiHat.activeSelf);
    }
}
