// This example plays the engine's part: it builds the objects that the scenes
// hold, wires their fields, runs their frames through the engine stand-in and presses the
// buttons a player would, printing what the player sees. It holds no game logic.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The menu scene.
MenuController menu = Make<MenuController>("MenuController");
FBManager fb = Make<FBManager>("FBManager");
OpenWeb web = Make<OpenWeb>("OpenWeb");

// A play screen: pads that flash each other, and the auto demo with its tutorial panel.
Make<AudioController>("AudioController").audios = new[] { new AudioClip("beat", 3), new AudioClip("light", 2), new AudioClip("drop", 1) };
AudioPlay[] pads = "ABC".Select(c => Key(c.ToString()).AddComponent<AudioPlay>()).ToArray();
foreach (AudioPlay pad in pads)
{
    pad.gameObject.AddComponent<AudioSource>();
    pad.changeColorBtt = pads.Select(p => p.gameObject).ToArray();
    pad.flight = new Sprite { name = "flight" };
    pad.hidenflight = new Sprite { name = "hidenflight" };
}
AutoAudio auto = Make<AutoAudio>("AutoAudio");
auto.gameObject.AddComponent<AudioSource>();
auto.btnCacSo = new[] { Key("do").transform, Key("re").transform };
auto.clips = new[] { new AudioClip("step 0", 0.5f), new AudioClip("step 1", 0.5f) };
auto.huongdan = new GameObject("huongdan");
auto.huongdan.SetActive(false);

// The song-list screen.
NangCaoController songs = Make<NangCaoController>("NangCaoController");
songs.BS1 = Make<Button>("BS1");
songs.BS2 = Make<Button>("BS2");
songs.parentDSBaihat = new GameObject("DSBaihat").transform;
songs.baihat01 = new GameObject("song 1");
songs.baihat02 = new GameObject("song 2");
songs.menuBaiHat = new GameObject("menuBaiHat");

Engine.Run(3.1f);
Show("song list at start");

web.Open();
fb.FBShare();
fb.FBInvite();
Console.WriteLine($"Time.timeScale after the dialogs: {Time.timeScale}");

pads[0].Play(0);
for (int second = 0; second < 4; second++)
{
    Engine.Run(0.75f);
    Console.WriteLine($"pad A counts down: {Label(pads[0])}");
}
pads[0].Exit();
Console.WriteLine($"pad A after Exit: {Label(pads[0])}, playing {pads[0].GetComponent<AudioSource>().isPlaying}; pad colours: {Colours()}");

for (int press = 0; press < 2; press++)
{
    pads[1].Play2(1);
    Console.WriteLine($"pad B light: {pads[1].GetComponent<Image>().sprite.name}, playing {pads[1].GetComponent<AudioSource>().isPlaying}");
}

pads[2].Play3(2);
Engine.Run(1);
AudioSource one = pads[2].GetComponent<AudioSource>();
Console.WriteLine($"pad C one-shot: {one.clip.name}, playing {one.isPlaying}, loop {one.loop}, label {Label(pads[2])}; pad colours: {Colours()}");

auto.PlayAuto(new AudioClip("demo", 1));
for (int step = 0; step < 3; step++)
{
    Console.WriteLine("auto demo: " + string.Join(", ", auto.btnCacSo.Select(b => $"{Label(b)} {(b.GetComponent<Image>().color == Color.red ? "red" : "unlit")}")));
    Engine.Run(0.55f);
}

auto.Tutorial();
Console.WriteLine($"tutorial shown: {auto.huongdan.activeSelf}");
auto.ExitTutorial();
Console.WriteLine($"tutorial shown: {auto.huongdan.activeSelf}");

songs.BaiSo2();
Show("after BaiSo2");
songs.Menu();
Show("after Menu");
songs.BaiSo1();
Show("after BaiSo1");

menu.TapSu();
menu.NangCao();
menu.NghiepDu();
menu.ChuyenNghiep();
menu.CaoThu();
menu.Back();
menu.Exit();

static T Make<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

// A button as a scene holds it: an Image, with its label in a child Text.
static GameObject Key(string label)
{
    GameObject key = Make<Image>(label).gameObject;
    Text text = Make<Text>("Text");
    text.text = label;
    text.transform.SetParent(key.transform, false);
    return key;
}

static string Label(Component c) => c.GetComponentInChildren<Text>().text;

string Colours() => string.Join(", ", pads.Select(p => p.GetComponent<Image>().color == Color.white ? "white" : "flashing"));

void Show(string when)
{
    Transform list = songs.parentDSBaihat;
    string listed = string.Join(", ", new[] { "baihat01", "baihat02" }.Where(name => list.FindChild(name) != null));
    Console.WriteLine($"{when}: listed {listed} ({list.childCount} entry); BS1 enabled {songs.BS1.interactable}, BS2 enabled {songs.BS2.interactable}; menu shown {songs.menuBaiHat.activeSelf}");
}
