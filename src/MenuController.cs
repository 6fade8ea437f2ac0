using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}

	//load lane dau tien, cac lan sau se su dung lop GameController
	public void TapSu(){
		// Each name must match a scene added to the build settings, or loading fails.
		SceneManager.LoadScene ("TapSu");
	}

	public void NangCao(){
		SceneManager.LoadScene ("NangCao");
	}

	public void NghiepDu(){
		SceneManager.LoadScene ("NghiepDu");
	}

	public void ChuyenNghiep(){
		SceneManager.LoadScene ("ChuyenNghiep");
	}
	public void CaoThu(){
		SceneManager.LoadScene ("CaoThu");
	}

	public void Back(){
		SceneManager.LoadScene ("GameMenu");
	}

	public void Exit(){		
		Application.Quit();
	}
}
