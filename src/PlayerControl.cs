/*
 * Moves the player inside the play area from the ud and lr axes, fires bullets toward the mouse,
 * picks up dna and opens the evolve screen. All of this runs only while GM.playerEnabled is set.
 * speedLVL, frLVL and dmgLVL scale movement, fire rate and bullet damage.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {
	public float sensitivity;
	public GameObject bullet;
	int rotation;
	int heath;
	int maxHeath=20;
	float fireDelay=1f;
	public int speedLVL=1;
	public int dmgLVL=1;
	public int frLVL=1;
	float dnaDelay = 0.1f;
	float fireTime;
	float dnaTime;
	// Use this for initialization
	void Start () {
		heath=maxHeath;
		// Starting the timer at the full delay lets the first shot go at once.
		fireTime=fireDelay/frLVL;
	}
	
	public void reset(){
		speedLVL=1;
		dmgLVL=1;
		frLVL=1;
		heath=maxHeath;
		transform.position=new Vector3(0,0,0);
	}
	void FixedUpdate () {
		if(GM.playerEnabled){
		fireTime=fireTime+Time.deltaTime;
			dnaTime=dnaTime+Time.deltaTime;
			
			float ud = Input.GetAxis("ud")*sensitivity*Time.deltaTime;
			float lr = Input.GetAxis("lr")*sensitivity*Time.deltaTime;
			if(ud!=0&&lr!=0){
				ud=ud/2;
				lr=lr/2;
			}
			if(ud>0){
			if(transform.position.x>38){
					ud=0;
				}
			}
			if(ud<0){
			if(transform.position.x< -38){
					ud=0;
				}
			}
			
			if(lr>0){
			if(transform.position.z>23){
					lr=0;
				}
			}
			if(lr<0){
			if(transform.position.z< -23){
					lr=0;
				}
			}
			// Level 1 moves at an eighth of the input step, and level 8 at the full step.
			transform.Translate(new Vector3(ud*(speedLVL/8.0f),0,0));
			transform.Translate(new Vector3(0,0,lr*(speedLVL/8.0f)));
			transform.position=new Vector3(transform.position.x,0,transform.position.z);
			if(Input.GetAxis("fire")>0){
				if(fireTime>fireDelay/frLVL){
					fireTime=0;
					// The angle is negated because a positive turn about Y carries +x toward -z,
					// while screen y maps to world z.
					rotation=(int)(Mathf.Atan2(
					Input.mousePosition.y-scaleWorldZToScreenY(transform.position.z),
					Input.mousePosition.x-scaleWorldXToScreenX(transform.position.x))*-Mathf.Rad2Deg);
					GameObject go = (GameObject)Instantiate(bullet);
					go.SendMessage("makeDestructible");
					go.transform.position=transform.position;
					go.transform.Rotate(0,rotation,0);
					go.SendMessage("setDamage",dmgLVL*5);
					go.rigidbody.AddRelativeForce(new Vector3(400,0,0));
				}
			}
			if(GM.dna>3){
				if(Input.GetButtonDown("evolve")){
					GUIManager.setPaused(true,new EvolveScreen(this));
				}
			}
			GM.maxPlayerHeath=maxHeath;
		}
	}
	void OnTriggerEnter(Collider col){
		if(col.tag=="dna"){
			Destroy(col.gameObject);
			if(dnaTime>dnaDelay){
				GM.dna+=1;
				dnaTime=0;
			}
		}		
	}
	void damage(int amt){
		heath=heath-amt;
		GM.playerHeath=heath;
	}
	int scaleWorldXToScreenX(float worldX){
		// The width spans 82 units, ±38 plus 3 on each side: at 1640 px that is 20 px a unit, so x
		// 0 lands at 820.
		float scaleW=Screen.width/(38+3+3+38.0f);
		worldX+=38+3;
		return (int)(worldX*scaleW);
	}
	int scaleWorldZToScreenY(float worldZ){
		float scaleH=Screen.height/(23+23.0f);
		worldZ+=23;
		return (int)(worldZ*scaleH);
	}
}
