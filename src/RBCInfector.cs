using UnityEngine;

public class RBCInfector : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag=="rbc"){
			// The rbc object must carry an RPBControl component, or GetComponent returns null
			// here.
			col.gameObject.GetComponent("RPBControl").SendMessage("infect");
		}
	
	}
}
