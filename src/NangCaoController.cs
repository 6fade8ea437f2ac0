/*
 * Shows one of two song items under a list parent. Start adds the first song item. BaiSo1 and
 * BaiSo2 each add their own item if none with its name exists, destroy the other item, disable
 * their own button and enable the other, then hide the song menu, which Menu shows again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NangCaoController : MonoBehaviour {

	public Button BS1,BS2;
	public Transform parentDSBaihat;
	public GameObject baihat01, baihat02;

	public GameObject menuBaiHat;
	// Use this for initialization
	//luc dau show ds tuong trung tung cau hoi
	void Start () {
		GameObject item = Instantiate(baihat01) as GameObject;
		// Names the instance so the buttons can find it by name later; otherwise it would carry a
		// "(Clone)" suffix.
		item.transform.name = "baihat01";
		item.transform.SetParent (parentDSBaihat,false);
	}
		

	public void BaiSo1(){
		BS1.interactable = false;
		BS2.interactable = true;
		if(parentDSBaihat.transform.FindChild ("baihat01")==null){
			GameObject item = Instantiate(baihat01) as GameObject;
			item.transform.name = "baihat01";
			item.transform.SetParent (parentDSBaihat,false);
		}
		if(parentDSBaihat.transform.FindChild ("baihat02")!=null){
			Destroy (parentDSBaihat.transform.FindChild ("baihat02").gameObject);
		}
		menuBaiHat.SetActive (false);
	}

	public void BaiSo2(){
		BS1.interactable = true;
		BS2.interactable = false;
		if(parentDSBaihat.transform.FindChild ("baihat02")==null){
			GameObject item = Instantiate(baihat02) as GameObject;
			item.transform.name = "baihat02";
			item.transform.SetParent (parentDSBaihat,false);
		}
		if(parentDSBaihat.transform.FindChild ("baihat01")!=null){
			Destroy (parentDSBaihat.transform.FindChild ("baihat01").gameObject);
		}
		menuBaiHat.SetActive (false);
	}

	public void Menu(){
		menuBaiHat.SetActive (true);
	}
}
