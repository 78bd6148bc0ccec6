/*
 * Removes a projectile that leaves the play area while marked destructible, or that touches an
 * object tagged Enemy after sending that object its damage.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

	bool destructible=false;
	int damage = 10;
	/// <summary>
	/// Reached by name through SendMessage from the player.
	/// </summary>
	void makeDestructible(){
		destructible=true;
	}

	void setDamage(int dmg){
		damage=dmg;
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.x>38||transform.position.x<-38){
			if(gameObject!=null&&destructible){
				Destroy(gameObject);
			}
		}else if(transform.position.z>23||transform.position.z<-23){
			if(gameObject!=null&&destructible){
				Destroy(gameObject);
			}
		}
	}
	
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag=="Enemy"){
			col.gameObject.SendMessage("damage",damage);
			Destroy(gameObject);
		}
		
	}
}
