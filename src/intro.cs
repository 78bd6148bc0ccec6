/*
 * Shows the intro text with a Next button that loads the main scene and an Exit button that quits.
 */
using UnityEngine;

public class intro : MonoBehaviour {
	 public GUISkin skin;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI(){
	
		GUI.skin=skin;
		GUI.Label(new Rect(50,50,(Screen.width-100),(Screen.height-130)),"On the outside [Redacted] looked like a normal pepsi consultant, but on the inside...");
		if(GUI.Button(new Rect(Screen.width-120,Screen.height-50,100,30),"Next")){
		        Application.LoadLevel("main");
		}

		if(GUI.Button(new Rect(Screen.width-240,Screen.height-50,100,30),"Exit")){
	        Application.Quit();
		}
	}
}
