/*
 * Builds the end-of-round screen: it records the round's time, raises the stored best if it was
 * beaten, and disables the player so GM stops building more of these.
 */
using UnityEngine;

public class DeathScreen : SimpleGUI {

	public DeathScreen(){
		time=(int)GM.time;
		bt=GM.longestTime;
		if(time>GM.longestTime){
			GM.longestTime=time;
		}
	Start();
	GM.playerEnabled=false;
	}
	
	void Start(){
		title="[Redacted] Died";
		addButton("Kills:"+GM.kills);
		addButton("Time:"+time);
		addButton("Best Time:"+bt);
		addButton("Retry");
		addButton("Main Menu");
	}
	int time;
	int bt;
	
	protected override void  onClick (int id){
		MonoBehaviour.print(id);
		// Ids follow addButton order, so 3 is Retry and 4 is Main Menu.
		if(id==3){
			GUIManager.setScreen(null);
			GM.resetGame();
		}
		if(id==4){
			GM.loadMainMenu();
		}
	}
}
