/*
 * Plays a given clip, then steps through btnCacSo one button at a time. Each button turns red and
 * shows its index for the length of the matching entry in clips, then gets its old text and color
 * back. The script also shows and hides the huongdan panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AutoAudio : MonoBehaviour {
    public GameObject huongdan;
    public Transform[] btnCacSo;
    AudioSource aud;
    public AudioClip[] clips;
    string tenkytu;
    // Use this for initialization
    void Start()
    {
        aud = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void PlayAuto(AudioClip clip)
    {
        aud.clip = clip;
        aud.Play();
        StartCoroutine(Auto());
    }
 
    IEnumerator Auto()
    {
        for (int i = 0; i < btnCacSo.Length; i++)
        {
            Color colorBanDau = btnCacSo[i].GetComponent<Image>().color;
            btnCacSo[i].GetComponent<Image>().color = Color.red;
            tenkytu = btnCacSo[i].GetComponentInChildren<Text>().text;
            btnCacSo[i].GetComponentInChildren<Text>().text = i.ToString();
            // clips needs at least as many entries as btnCacSo. With clip lengths of 1.2 and 0.8,
            // button 0 stays red for 1.2 seconds and button 1 for 0.8 seconds.
            yield return new WaitForSeconds(clips[i].length);
            btnCacSo[i].GetComponentInChildren<Text>().text = tenkytu;
            btnCacSo[i].GetComponent<Image>().color = colorBanDau;
        }

    }
    public void Tutorial()
    {
        huongdan.SetActive(true);
    }
    public void ExitTutorial()
    {
        huongdan.SetActive(false);
    }
}
