/*
 * Holds the game's shared state in statics, with the managers copied from inspector fields in
 * Start. Each physics step it ends the round once every cell is infected and advances the clock.
 * resetGame restarts a round through the player, enemy and cell managers, and the best time is
 * stored in PlayerPrefs.
 */
using UnityEngine;

public class GM : MonoBehaviour {
	public static int infectedCells;
	public static int cells;
	public static int playerHeath;
	public static int maxPlayerHeath;
	public static int longestTime=70;
	public GUISkin skin;
	public static float time=0;
	public static float kills=0;
	public static float dna=0;
	public static RBCMan rbcManager;
	public static EnemyMan enemyManager;
	public static PlayerControl player;
	public RBCMan rbcManagerTemp;
	public EnemyMan enemyManagerTemp;
	public PlayerControl playerTemp;
	public static bool playerEnabled=false;
	// Use this for initialization
	void Start () {
		rbcManager=rbcManagerTemp;
		enemyManager=enemyManagerTemp;
		player=playerTemp;
		// Replaces the default of 70; PlayerPrefs gives 0 when nothing is stored.
		longestTime=PlayerPrefs.GetInt("best_time");
	}
	
	void OnGUI(){
		GUI.skin=skin;
		if(playerEnabled){
			GUI.Label(new Rect(50,50,600,50),"Infection: "+infectedCells+"/"+cells);
			GUI.Label(new Rect(50,100,600,50),"Time: "+(int)time);
			if(dna<4){
				GUI.Label(new Rect(50,150,600,50),"DNA: "+dna);
			}else{
				GUI.Label(new Rect(50,150,600,50),"DNA: "+dna+"(Evolution Avalable)" );
			}
		}

	}
	void FixedUpdate () {
		if(infectedCells==cells){
			// lose acts only while the player is enabled, and the DeathScreen it makes disables
			// the player, so one screen is built per round.
			lose();
		}
		time+=Time.deltaTime;
	}
	public static void save(){
		PlayerPrefs.SetInt("best_time",longestTime);
	}
	
	void lose(){
		if(playerEnabled){
			GUIManager.setScreen(new DeathScreen());
			
		
		}
	}
	public static void loadMainMenu(){
				GUIManager.setPaused(false);
			resetGame();
			GUIManager.setScreen(new MenuScreen());
			playerEnabled=false;
	}
	public static  void exit(){
		save();
		PlayerPrefs.Save();
		Application.Quit();
	}
	public static void resetGame(){
		
			time=0;
			kills=0;
			dna=0;
			infectedCells=0;
			player.reset();
			enemyManager.reset();
			
			rbcManager.generate();
			playerEnabled=true;
		

	
	}
}
