/*
 * Drifts a cell with a random velocity that changes every 60 seconds, bouncing off the play area's
 * edges and off objects tagged wall. infect runs once per cell: it swaps the material, reports to
 * the parent manager and disables the box collider so the cell no longer triggers.
 */
using UnityEngine;

public class RPBControl : MonoBehaviour {

	public Material heathyM;
	public Material infectedM;
	public float xVMax;
	public float zVMax;
	float xV;
	float zV;
	int changeDirTime;
	float timeCount;
	bool infected=false;
	// Use this for initialization
	void Start () {
		renderer.material=heathyM;
	}
	
	void FixedUpdate () {
		timeCount=timeCount+Time.deltaTime;
		if(timeCount>changeDirTime){
			changeDirTime=(int)(Random.value+60);
			timeCount=0;
			
			// Each nudge adds -1 to 1 before clamping to zVMax and xVMax.
			zV=zV+Random.value*2-1;
			xV=xV+Random.value*2-1;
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
		transform.Translate(xV*Time.deltaTime,0,zV*Time.deltaTime);
	
	}
	
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag=="wall"){
			xV=-xV;
			zV=-zV;
		}
	
	
	}
	public void infect(){
		if(!infected){
			renderer.material=infectedM;
			infected=true;
			if(transform.parent!=null){
				transform.parent.gameObject.SendMessage("infect");
			}
			BoxCollider bc = (BoxCollider)GetComponent("BoxCollider");
			bc.enabled=false;
		}
	}
}
