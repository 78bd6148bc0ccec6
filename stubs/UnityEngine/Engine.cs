// Stands in for the Unity engine: the frame loop, scenes, triggers, time, input and saved prefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	// The host's side: it registers and loads scenes, then runs frames of 0.02 s.
	public static class Engine {
		public static List<GameObject> objects=new List<GameObject>();
		public static Dictionary<string,Action> scenes=new Dictionary<string,Action>();
		public static bool quit;
		internal static string level;
		internal static List<GameObject> dead=new List<GameObject>();
		static HashSet<(BoxCollider,BoxCollider)> touching=new HashSet<(BoxCollider,BoxCollider)>();
		static Dictionary<(Type,string),MethodInfo> methods=new Dictionary<(Type,string),MethodInfo>();

		public static void load(string name){
			objects.Clear();
			touching.Clear();
			scenes[name]();
		}

		// A prefab is kept out of the scene, so it never updates.
		public static GameObject prefab(){
			GameObject go=new GameObject();
			objects.Remove(go);
			return go;
		}

		public static void frame(){
			for(int i=0;i<objects.Count;i++){
				foreach(Component c in objects[i].components){
					if(!c.started){
						c.started=true;
						call(c,"Start",null);
					}
				}
			}
			Time.deltaTime=0.02f*Time.timeScale;
			if(Time.timeScale>0){
				each("FixedUpdate");
				physics();
			}
			each("Update");
			GUI.drawn.Clear();
			each("OnGUI");
			foreach(GameObject go in dead){
				go.transform.parent=null;
			}
			objects.RemoveAll(go=>go.destroyed);
			dead.Clear();
			Input.next();
			if(level!=null){
				string name=level;
				level=null;
				load(name);
			}
		}

		public static void run(float seconds){
			for(int i=0;i<Math.Round(seconds/0.02f)&&!quit;i++){
				frame();
			}
		}

		static void each(string message){
			foreach(GameObject go in objects.ToArray()){
				if(!go.destroyed){
					foreach(Component c in go.components){
						call(c,message,null);
					}
				}
			}
		}

		// Reaches a script's method by name, private ones too.
		internal static void call(Component c,string message,object arg){
			if(!(c is MonoBehaviour)){
				return;
			}
			(Type,string) key=(c.GetType(),message);
			MethodInfo m;
			if(!methods.TryGetValue(key,out m)){
				m=c.GetType().GetMethod(message,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
				methods[key]=m;
			}
			if(m!=null){
				m.Invoke(c,arg==null?null:new object[]{arg});
			}
		}

		// Moves rigidbodies, then tells both objects of each pair of boxes that began to overlap on x and z.
		static void physics(){
			Dictionary<(int,int),List<BoxCollider>> grid=new Dictionary<(int,int),List<BoxCollider>>();
			foreach(GameObject go in objects){
				Rigidbody body=go.rigidbody;
				if(body!=null){
					go.transform.position=go.transform.position+body.velocity*Time.deltaTime;
				}
				BoxCollider b=go.get<BoxCollider>();
				if(b==null||!b.enabled||go.destroyed){
					continue;
				}
				Vector3 p=go.transform.position;
				for(int x=cell(p.x-b.size.x/2);x<=cell(p.x+b.size.x/2);x++){
					for(int z=cell(p.z-b.size.z/2);z<=cell(p.z+b.size.z/2);z++){
						List<BoxCollider> list;
						if(!grid.TryGetValue((x,z),out list)){
							list=new List<BoxCollider>();
							grid[(x,z)]=list;
						}
						list.Add(b);
					}
				}
			}
			HashSet<(BoxCollider,BoxCollider)> now=new HashSet<(BoxCollider,BoxCollider)>();
			foreach(List<BoxCollider> list in grid.Values){
				for(int i=0;i<list.Count;i++){
					for(int j=i+1;j<list.Count;j++){
						if(overlap(list[i],list[j])){
							now.Add((list[i],list[j]));
						}
					}
				}
			}
			foreach((BoxCollider a,BoxCollider b) in now){
				if(!touching.Contains((a,b))){
					enter(a,b);
					enter(b,a);
				}
			}
			touching=now;
		}

		static int cell(float v){
			return (int)Math.Floor(v/2);
		}

		static bool overlap(BoxCollider a,BoxCollider b){
			Vector3 pa=a.transform.position;
			Vector3 pb=b.transform.position;
			return Math.Abs(pa.x-pb.x)<(a.size.x+b.size.x)/2&&Math.Abs(pa.z-pb.z)<(a.size.z+b.size.z)/2;
		}

		static void enter(BoxCollider self,BoxCollider other){
			if(self.enabled&&other.enabled&&!self.gameObject.destroyed&&!other.gameObject.destroyed){
				self.gameObject.SendMessage("OnTriggerEnter",other);
			}
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale=1;
	}

	public static class Application {
		public static void Quit(){
			Engine.quit=true;
		}

		// The scene is swapped in at the end of the frame.
		public static void LoadLevel(string name){
			Engine.level=name;
		}
	}

	public static class Screen {
		public const int width=800;
		public const int height=600;
	}

	// Axes and buttons are set by the host; a pressed button is down for one frame.
	public static class Input {
		public static Dictionary<string,float> axes=new Dictionary<string,float>();
		public static Vector3 mousePosition;
		internal static bool clicked;
		static HashSet<string> down=new HashSet<string>();

		public static float GetAxis(string name){
			float v;
			axes.TryGetValue(name,out v);
			return v;
		}

		public static bool GetButtonDown(string name){
			return down.Contains(name);
		}

		public static void press(string name){
			down.Add(name);
		}

		// A click at screen pixel x, y (y up from the bottom) during the next frame.
		public static void click(float x,float y){
			mousePosition=new Vector3(x,y,0);
			clicked=true;
		}

		internal static void next(){
			down.Clear();
			clicked=false;
		}
	}

	// Ints kept in a file, written by Save.
	public static class PlayerPrefs {
		static string path="playerprefs.txt";
		static Dictionary<string,int> ints;

		// Setting the file reads it anew, as a new start of the game would.
		public static string file {
			get { return path; }
			set { path=value; ints=null; }
		}

		static Dictionary<string,int> read(){
			if(ints==null){
				ints=new Dictionary<string,int>();
				if(File.Exists(path)){
					foreach(string line in File.ReadAllLines(path)){
						string[] kv=line.Split('=');
						ints[kv[0]]=int.Parse(kv[1]);
					}
				}
			}
			return ints;
		}

		public static int GetInt(string key){
			int v;
			read().TryGetValue(key,out v);
			return v;
		}

		public static void SetInt(string key,int value){
			read()[key]=value;
		}

		public static void Save(){
			File.WriteAllLines(path,read().Select(kv=>kv.Key+"="+kv.Value));
		}
	}
}
