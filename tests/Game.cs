using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the game's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization=true)]

// Starts the game as the example does, with a prefs file of the tests' own.
public abstract class Game {
	protected static string prefs=Path.Combine(Path.GetTempPath(),"fight-the-infection-tests.txt");

	protected Game(){
		File.Delete(prefs);
		PlayerPrefs.file=prefs;
		GUIManager.setPaused(false);
		GM.playerEnabled=false;
		Engine.quit=false;
		Input.axes.Clear();
		Scenes.register();
		Engine.load("intro");
		Engine.frame();
	}

	protected static string screen {
		get { return string.Join("|",GUI.drawn.Select(d=>d.text)); }
	}

	protected static Vector3 player {
		get { return GM.player.transform.position; }
	}

	protected static void menu(){
		Engine.load("main");
		Engine.frame();
	}

	protected static void play(){
		menu();
		Assert.True(Program.click("Play"));
	}

	protected static void press(string button){
		Input.press(button);
		Engine.frame();
	}

	protected static GameObject[] with(string component){
		return Engine.objects.Where(o=>o.GetComponent(component)!=null).ToArray();
	}

	protected static GameObject cellAt(float x,float z){
		return with("RPBControl").First(c=>System.Math.Abs(c.transform.position.x-x)<0.3f&&System.Math.Abs(c.transform.position.z-z)<0.3f);
	}

	// An enemy from the prefab under the enemy manager, without its wandering.
	protected static GameObject enemy(float x,float z){
		GameObject go=(GameObject)GameObject.Instantiate(GM.enemyManager.enemy);
		go.transform.parent=GM.enemyManager.transform;
		go.transform.position=new Vector3(x,0,z);
		Engine.frame();
		return go;
	}

	protected static void die(int seconds){
		GM.time=seconds;
		GM.infectedCells=GM.cells;
		Engine.frame();
	}
}
