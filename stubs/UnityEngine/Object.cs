// Stands in for the Unity engine: objects, components and transforms, only what the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		// Copies a prefab into the scene: its tag, position, turn and components with their field values.
		public static Object Instantiate(Object original){
			GameObject prefab=(GameObject)original;
			GameObject go=new GameObject();
			go.tag=prefab.tag;
			go.transform.localPosition=prefab.transform.localPosition;
			go.transform.angle=prefab.transform.angle;
			foreach(Component c in prefab.components){
				if(c is Transform){
					continue;
				}
				Component copy=(Component)c.MemberwiseClone();
				copy.gameObject=go;
				go.components.Add(copy);
			}
			return go;
		}

		// The object leaves the scene at the end of the frame.
		public static void Destroy(Object obj){
			GameObject go=(GameObject)obj;
			go.destroyed=true;
			Engine.dead.Add(go);
		}
	}

	public class GameObject : Object {
		public string tag="Untagged";
		public Transform transform;
		internal List<Component> components=new List<Component>();
		internal bool destroyed;

		public GameObject(){
			transform=AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new(){
			T c=new T();
			c.gameObject=this;
			components.Add(c);
			return c;
		}

		public Component GetComponent(string type){
			return components.Find(c=>c.GetType().Name==type);
		}

		internal T get<T>() where T : Component {
			return (T)components.Find(c=>c is T);
		}

		public Rigidbody rigidbody {
			get { return get<Rigidbody>(); }
		}

		public void SendMessage(string name){
			SendMessage(name,null);
		}

		public void SendMessage(string name,object value){
			foreach(Component c in components.ToArray()){
				Engine.call(c,name,value);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool started;

		public Transform transform {
			get { return gameObject.transform; }
		}
		public Renderer renderer {
			get { return gameObject.get<Renderer>(); }
		}
		public string tag {
			get { return gameObject.tag; }
		}

		public Component GetComponent(string type){
			return gameObject.GetComponent(type);
		}

		public void SendMessage(string name){
			gameObject.SendMessage(name);
		}
	}

	public class MonoBehaviour : Component {
		public static void print(object message){
			Console.WriteLine(message);
		}
	}

	// Keeps a position relative to its parent and a turn about y in degrees.
	public class Transform : Component {
		internal Vector3 localPosition;
		internal float angle;
		Transform up;
		List<Transform> children=new List<Transform>();

		public Vector3 position {
			get { return up==null?localPosition:up.position+localPosition; }
			set { localPosition=up==null?value:value-up.position; }
		}

		// The object keeps its place in the world when its parent changes.
		public Transform parent {
			get { return up; }
			set {
				Vector3 p=position;
				if(up!=null){
					up.children.Remove(this);
				}
				up=value;
				if(up!=null){
					up.children.Add(this);
				}
				position=p;
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index){
			return children[index];
		}

		public void Translate(Vector3 v){
			position=position+turn(v);
		}

		public void Translate(float x,float y,float z){
			Translate(new Vector3(x,y,z));
		}

		public void Rotate(float x,float y,float z){
			angle+=y;
		}

		// Turns a vector from this object's own axes into the world's, as Unity turns about y.
		internal Vector3 turn(Vector3 v){
			double a=angle*Math.PI/180;
			float c=(float)Math.Cos(a);
			float s=(float)Math.Sin(a);
			return new Vector3(v.x*c+v.z*s,v.y,v.z*c-v.x*s);
		}
	}

	public class Collider : Component {
		public bool enabled=true;
	}

	public class BoxCollider : Collider {
		public Vector3 size=new Vector3(1,1,1);
	}

	public class Rigidbody : Component {
		internal Vector3 velocity;

		// One 0.02 s step of the force on a mass of 1.
		public void AddRelativeForce(Vector3 force){
			velocity=velocity+transform.turn(force)*0.02f;
		}
	}

	public class Renderer : Component {
		public Material material;
	}

	public class Material : Object {
	}
}
