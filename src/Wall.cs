using UnityEngine;

public class Wall : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Walls need a trigger collider with the "wall" tag; blood cells do the bouncing themselves.
	/// </summary>
	void OnTriggerEnter(Collider col){
	
	}
}
