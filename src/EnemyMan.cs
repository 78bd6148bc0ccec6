/*
 * Spawns an enemy on a random edge of the play area every spawnDelay seconds. Every evolveDelay
 * seconds it strengthens new enemies through EnemyScript's shared static fields. reset restores
 * the starting values and removes all spawned enemies.
 */
using UnityEngine;

public class EnemyMan : MonoBehaviour {
	private float timeCount;
	private float evolveCount=0;
	private float spawnDelay=3;
	private float evolveDelay=20;
	public GameObject enemy;
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		timeCount+=Time.deltaTime;
		evolveCount+=Time.deltaTime;
		if(timeCount>spawnDelay){
			timeCount=0;
			spawn();
		}
		if(evolveCount>evolveDelay){
			evolveCount=0;
			// 20 becomes 19, then 18.05, so evolutions come ever faster.
			evolveDelay-=evolveDelay/20;
			float rt=Random.value;
			if(rt>0.66f){
				EnemyScript.speedLVL++;
				print("Evolved Speed");
			}else if(rt>0.33f){
				EnemyScript.maxHeath+=5;
				print("Evolved Heath");
			}else{
				print("Evolved Spawn Delay");
				// Steps of 0.5 from 3 stop at 0.5.
				if(spawnDelay>0.5f){
					spawnDelay-=0.5f;
				}
			}
		
		}
	
	}
	
	void spawn(){
		GameObject go = (GameObject)Instantiate(enemy);
		go.transform.parent=transform;
		float x=0;
		float z=0;
		// Half the spawns sit on the x edges at ±38, and half on the z edges at ±23.
		if(Random.value>0.5f){
			x=Random.value>0.5f?-38:38;
			z=Random.value*46-23;
		}else{
			z=Random.value>0.5f?-23:23;
			x=Random.value*76-38;
		}
		go.transform.position=new Vector3(x,0,z);
		go.SendMessage("enableAI");
	}

	public void reset(){
		evolveDelay=20;
		spawnDelay=3;
		// The spawn timer starts at 20-10, already past spawnDelay, so the first spawn comes on
		// the next step.
		timeCount=evolveDelay-10;
		EnemyScript.maxHeath=10;
		EnemyScript.speedLVL=1;
		for(int i =0;i<transform.childCount;i++){
			GameObject go = transform.GetChild(i).gameObject;
			Destroy(go);
		}
		
		
	}
}
