/*
 * Keeps the one screen on show in a static field and draws it on each GUI pass, starting with the
 * main menu.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour {
	
	public GUISkin skin;
	static bool paused=false;
	static SimpleGUI gui;
	
	// Use this for initialization
	void Start () {
		gui = new MenuScreen();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetButtonDown("pause")){
			setPaused(!paused);
		}
	}
	public static void setScreen(SimpleGUI screen){
		gui=screen;
	}
	
	public static void setPaused(bool paused){
		setPaused(paused,new PauseScreen());
	}
	
	public static void setPaused(bool pause,SimpleGUI screen){
		// Pausing only takes effect when no screen is shown, and it stops time with timeScale 0.
		// Unpausing always restores time and clears the screen.
		if(pause){
			if(gui==null){
			setScreen(screen);
			Time.timeScale=0;
			paused=true;
			}
		}else{
			Time.timeScale=1;
			setScreen(null);
			paused=false;
		}
	}
	
	void OnGUI(){
		GUI.skin=skin;
		if(gui!=null){
			gui.OnGUI();
		}
	}
}
