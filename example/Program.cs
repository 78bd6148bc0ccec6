// The host's part: builds the intro and main scenes as Unity would load them, with blank
// placeholders for art, and plays them from typed commands.
using System;
using System.Globalization;
using UnityEngine;

public static class Scenes {
	// The numbers that the scenes would hold.
	const float sensitivity=40;
	const float enemySpeed=2;
	const float cellSpeed=0.5f;
	const float cellSize=0.5f;

	public static void register(){
		Engine.scenes["intro"]=intro;
		Engine.scenes["main"]=main;
	}

	public static void intro(){
		// The intro scene is a single object whose intro component gets a blank GUISkin;
		// everything it shows comes from that component's OnGUI.
		new GameObject().AddComponent<intro>().skin=new GUISkin();
	}

	public static void main(){
		// Objects from Engine.prefab never get Start, Update or collisions. Instantiate copies
		// them field by field (MemberwiseClone), so the speeds, materials and children set here
		// carry into every copy, and copies share these same Material objects.
		GameObject rbc=prefab("rbc",cellSize);
		RPBControl cell=rbc.AddComponent<RPBControl>();
		cell.heathyM=new Material();
		cell.infectedM=new Material();
		cell.xVMax=cellSpeed;
		cell.zVMax=cellSpeed;
		rbc.AddComponent<Renderer>();
		GameObject enemy=prefab("Enemy",1);
		EnemyScript enemyScript=enemy.AddComponent<EnemyScript>();
		enemyScript.dna=prefab("dna",1);
		enemyScript.xVMax=enemySpeed;
		enemyScript.zVMax=enemySpeed;
		enemy.AddComponent<RBCInfector>();
		// The bullet template gets a Rigidbody so the physics step moves each copy by its velocity
		// every fixed frame.
		GameObject bullet=prefab("Untagged",cellSize);
		bullet.AddComponent<Bullet>();
		bullet.AddComponent<Rigidbody>();

		GM gm=new GameObject().AddComponent<GM>();
		gm.skin=new GUISkin();
		// The GUIManager is handed the same GUISkin object, not a new one.
		new GameObject().AddComponent<GUIManager>().skin=gm.skin;
		gm.rbcManagerTemp=new GameObject().AddComponent<RBCMan>();
		gm.rbcManagerTemp.rbc=rbc;
		gm.enemyManagerTemp=new GameObject().AddComponent<EnemyMan>();
		gm.enemyManagerTemp.enemy=enemy;
		GameObject player=new GameObject();
		// The default 1×1×1 box lets the player take part in the x/z overlap tests.
		player.AddComponent<BoxCollider>();
		gm.playerTemp=player.AddComponent<PlayerControl>();
		gm.playerTemp.sensitivity=sensitivity;
		gm.playerTemp.bullet=bullet;
		// Walls just outside the arena's edges.
		wall(0,24.5f,80,1);
		wall(0,-24.5f,80,1);
		// Each side wall is 1 wide at ±39.5, so it covers 39 to 40; the top and bottom walls sit
		// at ±24.5, covering 24 to 25 across x from −40 to 40.
		wall(39.5f,0,1,50);
		wall(-39.5f,0,1,50);
	}

	/// <summary>
	/// The size sets only x and z, because overlap checks ignore y.
	/// </summary>
	static GameObject prefab(string tag,float size){
		GameObject go=Engine.prefab();
		go.tag=tag;
		go.AddComponent<BoxCollider>().size=new Vector3(size,1,size);
		return go;
	}

	static void wall(float x,float z,float width,float depth){
		GameObject go=new GameObject();
		go.tag="wall";
		go.AddComponent<Wall>();
		go.AddComponent<BoxCollider>().size=new Vector3(width,1,depth);
		go.transform.position=new Vector3(x,0,z);
	}
}

public static class Program {
	public static void Main(){
		Scenes.register();
		// One frame runs before the first show so GUI.drawn holds the intro's first OnGUI output.
		// The loop below stops on Application.Quit or at the end of input.
		Engine.load("intro");
		Engine.frame();
		show();
		string line;
		while(!Engine.quit&&(line=Console.ReadLine())!=null){
			// A limit of 2 keeps the text after the command whole, so button labels with spaces
			// still match. For "axis ud 1", words is ["axis","ud 1"] and args is ["ud","1"].
			string[] words=line.Trim().Split(' ',2);
			string rest=words.Length>1?words[1]:"";
			string[] args=rest.Split(' ');
			switch(words[0]){
			case "click":
				if(!click(rest)){
					Console.WriteLine("no button shows \""+rest+"\"");
					// continue skips show, so an unmatched click or unknown command does not
					// reprint the screen.
					continue;
				}
				break;
			case "press":
				// The name stays in the down set for exactly one frame; Input.next clears it at
				// the end of that frame.
				Input.press(rest);
				Engine.frame();
				break;
			case "axis":
				// Axis values stay in effect over later frames until set again.
				Input.axes[args[0]]=number(args[1]);
				Engine.frame();
				break;
			case "mouse":
				Input.mousePosition=new Vector3(number(args[0]),number(args[1]),0);
				Engine.frame();
				break;
			case "wait":
				// The number of frames is rounded from seconds/0.02, so "wait 1" runs 50 frames,
				// or fewer if the game quits.
				Engine.run(number(rest));
				break;
			default:
				Console.WriteLine("commands: click TEXT, press NAME, axis NAME VALUE, mouse X Y, wait SECONDS");
				continue;
			}
			show();
		}
	}

	// Clicks the middle of a button that the last frame drew, then draws the frame after.
	public static bool click(string text){
		foreach((string kind,Rect r,string t) in GUI.drawn){
			if(kind=="button"&&t==text){
				// GUI y runs down from the top and mouse y runs up. A button at y 100 with height
				// 40 gets 600−100−20=480, and Button turns that back into 120, inside the button.
				Input.click(r.x+r.width/2,Screen.height-r.y-r.height/2);
				Engine.frame();
				// The first frame delivers the click to Button. The second frame draws the result,
				// including any scene that LoadLevel swapped in at the end of the first.
				Engine.frame();
				return true;
			}
		}
		return false;
	}

	static float number(string s){
		return float.Parse(s,CultureInfo.InvariantCulture);
	}

	static void show(){
		Console.WriteLine("----");
		foreach((string kind,Rect r,string text) in GUI.drawn){
			// Buttons are bracketed so they stand apart from labels and boxes.
			Console.WriteLine(kind=="button"?"["+text+"]":text);
		}
	}
}
