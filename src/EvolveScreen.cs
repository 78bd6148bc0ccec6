/*
 * Offers one upgrade per click for 4 dna each, raising the player's speed, damage or fire rate
 * level. It closes and unpauses once fewer than 4 dna remain or Close is chosen.
 */
using UnityEngine;

public class EvolveScreen : SimpleGUI {

	

	PlayerControl player;
	public EvolveScreen(PlayerControl player){
		this.player=player;
		Start();
	}
	
	void Start(){
		title="Evolve";
		addButton("Speed Level "+(player.speedLVL+1));
		addButton("Damage Level "+(player.dmgLVL+1));
		addButton("Fire Rate Level "+(player.frLVL+1));
		addButton("Close");
	}
	
	protected override void  onClick (int id){
		if(id==3){
			GUIManager.setScreen(null);
			GUIManager.setPaused(false);
		}else{
			if(id==0){
				player.speedLVL+=1;
			}
			if(id==1){
				player.dmgLVL+=1;
			}
			if(id==2){
				player.frLVL+=1;
			}
			GM.dna-=4;
			if(GM.dna<4){
				GUIManager.setScreen(null);
				GUIManager.setPaused(false);
			}
			
		}
	}
	
	void Update () {
	
	}
}
