/*
 * Opens a fixed video link through the platform's URL handler.
 */
using UnityEngine;

public class OpenWeb : MonoBehaviour {

	public void Open() {
		Application.OpenURL ("https://youtu.be/TcLzyEzZW04");
	}


}
