/*
 * Drives a sound button: Play, Play2 and Play3 pick a clip by index from
 * AudioController.instance.audios and schedule it at the DSP time captured in Start. Update then
 * shows a looping countdown on the child Text and starts the color flashing. SttColor requests
 * flashing, SttPlay turns on the countdown, and sttplay2 tracks the on/off state of Play2. Exit
 * stops playback and puts back the label that Play saved. Start must have run before any play
 * call, since it sets aud and control.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public class AudioPlay : MonoBehaviour {
    public GameObject[] changeColorBtt;
    public GameObject[] btnColor1;
    public GameObject[] btnColor2;
    public GameObject[] btnColor3;
    public GameObject[] btnColor4;
    public Sprite flight;
    public Sprite hidenflight;
    AudioSource aud;
    string tenkytu;
    float timePlay;
    Color[] colors = new Color[4];
    double time;
    AudioController control;
    bool SttColor,SttPlay,sttplay2;
    // Use this for initialization
    void Start()
    {
        time = AudioSettings.dspTime;
        aud = GetComponent<AudioSource>();
        aud.playOnAwake = false;
        control = AudioController.instance;
        colors[0] = Color.red;
        colors[1] = Color.green;
        colors[2] = Color.yellow;
        colors[3] = Color.blue;
    }
  
    // Update is called once per frame
    void Update()
    {
        // While SttColor stays true, Update starts a new ChangeColor coroutine every frame until
        // one of them finishes its pass and clears the flag, so several passes can run at once.
        if (SttColor)
        {
            StartCoroutine(ChangeColor());
        }
        if (SttPlay)
        {
            timePlay -= Time.deltaTime;
            // The countdown restarts at the clip length to match the looping clip; the label shows
            // the rounded value, so 3.6 seconds left displays "4".
            if (timePlay <= 0)
            {
                timePlay = aud.clip.length;
            }
            gameObject.transform.GetComponentInChildren<Text>().text = Mathf.Round(timePlay).ToString();
        }
    }
    public void Play(int sttAudio)
    {
        // This saves the label so Exit can restore it after the countdown has overwritten it;
        // while the countdown shows, the label is already saved.
        if (!SttPlay)
        {
            tenkytu = gameObject.transform.GetComponentInChildren<Text>().text;
        }
        Thread.Sleep(200);
        SttColor = true;
        // sttAudio must be a valid index into control.audios.
        aud.clip = control.audios[sttAudio];
        timePlay = aud.clip.length;
        SttPlay = true;
        aud.loop = true;
        aud.PlayScheduled(time);
    }
    /// <summary>
    /// Each call toggles: the first plays the clip in a loop and shows the flight sprite, the next
    /// stops it and shows hidenflight. The clip is reassigned even on the stopping call.
    /// </summary>
    public void Play2(int _audio)
    {
        aud.clip = control.audios[_audio];
        aud.loop = true;
        if (!sttplay2)
        {
            sttplay2 = true;
            aud.PlayScheduled(time);
            transform.GetComponent<Image>().sprite = flight;
        }
        else
        {
            aud.Stop();
            sttplay2 = false;
            transform.GetComponent<Image>().sprite = hidenflight;
        }
    }
    /// <summary>
    /// loop is not set here, so the clip keeps whatever loop setting an earlier Play or Play2 left.
    /// No countdown is started.
    /// </summary>
    public void Play3(int _audio)
    {
        Thread.Sleep(200);
        SttColor = true;
        aud.clip = control.audios[_audio];
        aud.PlayScheduled(time);
    }
    public void Exit()
    {
        SttPlay = false;
        aud.Stop();
        // If Play was never called, tenkytu is still null.
        gameObject.transform.GetComponentInChildren<Text>().text = tenkytu;
    }
    /// <summary>
    /// One pass gives each button a random color from colors, 0.1 seconds apart, then turns them
    /// all white at the last index and clears SttColor. With 5 buttons a pass takes about 0.5
    /// seconds. The group block runs after the single block when both arrays are set.
    /// </summary>
    IEnumerator ChangeColor()
    {
        if (changeColorBtt.Length != 0)
        {
            for (int i = 0; i <= changeColorBtt.Length - 1; i++)
            {
                changeColorBtt[i].GetComponent<Image>().color = colors[UnityEngine.Random.Range(0, colors.Length)];
                yield return new WaitForSeconds(0.1f);
                if (i == changeColorBtt.Length - 1)
                {
                    for (int j = 0; j <= changeColorBtt.Length - 1; j++)
                    {
                        changeColorBtt[j].GetComponent<Image>().color = Color.white;
                    }
                    SttColor = false;
                }
            }
        }
        // All four arrays must be non-empty. They are indexed by btnColor1's positions, so
        // btnColor2 to btnColor4 need at least as many entries.
        if (btnColor1.Length != 0 && btnColor2.Length != 0 && btnColor3.Length != 0 && btnColor4.Length != 0)
        {
            for (int i = 0; i <= btnColor1.Length - 1; i++)
            {
                btnColor1[i].GetComponent<Image>().color = colors[UnityEngine.Random.Range(0, colors.Length)];
                btnColor2[i].GetComponent<Image>().color = colors[UnityEngine.Random.Range(0, colors.Length)];
                btnColor3[i].GetComponent<Image>().color = colors[UnityEngine.Random.Range(0, colors.Length)];
                btnColor4[i].GetComponent<Image>().color = colors[UnityEngine.Random.Range(0, colors.Length)];
                yield return new WaitForSeconds(0.1f);
                if (i == btnColor1.Length - 1)
                {
                    for (int j = 0; j <= btnColor1.Length - 1; j++)
                    {
                        btnColor1[j].GetComponent<Image>().color = Color.white;
                        btnColor2[j].GetComponent<Image>().color = Color.white;
                        btnColor3[j].GetComponent<Image>().color = Color.white;
                        btnColor4[j].GetComponent<Image>().color = Color.white;
                    }
                    SttColor = false;
                }
            }
        }
    }
}
