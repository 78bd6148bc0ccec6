/*
 * Main menu: Play resets and starts a round, the second button zeroes the best time and rebuilds
 * the menu to show it, and Exit saves and quits.
 */
using UnityEngine;

public class MenuScreen : SimpleGUI {
	public MenuScreen(){
	    Start();
	}
	void Start(){
		title="Main Menu";
		
		addButton("Play");
		addButton("Reset Best Time("+GM.longestTime+"S)");
		addButton("Exit");
	}
	
	protected override void  onClick (int id){
		MonoBehaviour.print(id);

		if(id==0){
			GM.resetGame();
			GUIManager.setScreen(null);
		}
		if(id==1){
			GM.longestTime=0;
			GUIManager.setScreen(new MenuScreen());
		}
		if(id==2){
			GM.exit();
		}
	}
}
