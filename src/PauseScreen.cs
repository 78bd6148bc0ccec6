/*
 * Pause menu whose buttons resume, restart the round before unpausing, or return to the main menu,
 * matched by their addButton order.
 */
using UnityEngine;

public class PauseScreen : SimpleGUI {
	public PauseScreen(){
	Start();
	}

	void Start(){
		title="Paused";
		addButton("Resume");
		addButton("Restart");
		addButton("Main Menu");
	}
	
	protected override void  onClick (int id){
		MonoBehaviour.print(id);
		if(id==0){
			GUIManager.setPaused(false);
		}
		if(id==1){
			GM.resetGame();
			GUIManager.setPaused(false);
		}
		if(id==2){
			GM.loadMainMenu();
		}
	}
}
