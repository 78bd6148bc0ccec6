/*
 * Wanders an enemy once enableAI is called, nudging its velocity at random, bouncing at the edges
 * and clamping to xVMax and zVMax. Health and speed come from statics that EnemyMan raises, and on
 * death the enemy counts a kill and leaves a dna object.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour {
	public GameObject dna;
	float xV;
	float zV;
	int changeDirTime;
	float timeCount;
	int heath;
	public float xVMax;
	public float zVMax;
	public bool useAI=false;
	public static int maxHeath=10;
	public static int speedLVL = 1;
	float speedMul;
	
	// Use this for initialization
	void Start () {
		heath=maxHeath;
		// Held at 1 until speedLVL passes 8, so level 12 gives 1.5.
		speedMul=speedLVL/8.0f;
		if(speedMul<1){
			speedMul=1;
		}
	}
	
	void FixedUpdate () {
		if(useAI){
			timeCount=timeCount+Time.deltaTime;
			if(timeCount>changeDirTime){
				// Random.value lies in 0 to 1, so this is 20, or 21 only at exactly 1.
				changeDirTime=(int)(Random.value+20);
				timeCount=0;
			
				xV=xV+Random.value*4-2;
				zV=zV+Random.value*4-2;
			}
			if(transform.position.x>38||transform.position.x<-38){
				xV=-xV;
			}
			if(transform.position.z>23||transform.position.z<-23){
				zV=-zV;
			}
			
			if(xV>xVMax){
				xV=xVMax;
			}
			if(xV<-xVMax){
				xV=-xVMax;
			}
			if(zV>zVMax){
				zV=zVMax;
			}
			if(zV<-zVMax){
				zV=-zVMax;
			}
			transform.Translate(xV*Time.deltaTime*speedMul,0,zV*Time.deltaTime*speedMul);
		}
	
	}
	public void enableAI(){
		useAI=true;
	}
	public void damage(int dmg){
		heath=heath-dmg;
		print("DMG: "+dmg+", "+heath);
		if(heath<0){
			GM.kills+=1;
			GameObject go = (GameObject)Instantiate(dna);
			go.transform.parent=transform.parent;
			go.transform.position=transform.position;
			Destroy(gameObject);
		}
	}
}
