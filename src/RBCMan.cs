/*
 * Fills the play area with a grid of cells and counts the infections they report, publishing both
 * totals to GM.
 */
using UnityEngine;

public class RBCMan : MonoBehaviour {

	// Use this for initialization
	public GameObject rbc;
	int total;
	int infected= -1;
	void Start () {
		generate();
	}
	
	
	public void generate(){
		transform.position=new Vector3(0,0,0);
		infected=-1;
		for(int i =0;i<transform.childCount;i++){
			GameObject go = transform.GetChild(i).gameObject;
			Destroy(go);
		}
		int width=69;
		int height=47;
		total=width*height;
		for(int x =0;x<width;x++){
			for(int y =0;y<height;y++){
				GameObject go = (GameObject)Instantiate(rbc);
				go.transform.parent=transform;
				// 69 by 47 gives 3243 cells, and the integer halves 34 and 23 centre them from -34
				// to 34 in x and from -23 to 23 in z.
				go.transform.position=new Vector3(x-width/2,0,y-height/2);
			}
		}
		
		GM.cells=total;
		infected=0;
		transform.position=new Vector3(0,-0.1f,0);
	}
	
	void OnGUI(){
	
	}
	public void infect(){
		infected+=1;
		GM.infectedCells=infected;
	}
}
