// Stands in for the Unity engine: plain values, maths and the GUI calls, which only record their text.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x,float y,float z){
			this.x=x;
			this.y=y;
			this.z=z;
		}

		public static Vector3 operator +(Vector3 a,Vector3 b){
			return new Vector3(a.x+b.x,a.y+b.y,a.z+b.z);
		}
		public static Vector3 operator -(Vector3 a,Vector3 b){
			return new Vector3(a.x-b.x,a.y-b.y,a.z-b.z);
		}
		public static Vector3 operator *(Vector3 a,float f){
			return new Vector3(a.x*f,a.y*f,a.z*f);
		}
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x,float y,float width,float height){
			this.x=x;
			this.y=y;
			this.width=width;
			this.height=height;
		}
	}

	public static class Mathf {
		public const float Rad2Deg=57.29578f;

		public static float Atan2(float y,float x){
			return (float)Math.Atan2(y,x);
		}
	}

	public static class Random {
		static System.Random rng=new System.Random();

		public static float value {
			get { return (float)rng.NextDouble(); }
		}
	}

	public class GUISkin : Object {
		public GUIStyle GetStyle(string name){
			return new GUIStyle();
		}
	}

	public class GUIStyle {
	}

	// The screen is the text drawn in the last frame, in order.
	public static class GUI {
		public static GUISkin skin;
		public static List<(string kind,Rect rect,string text)> drawn=new List<(string,Rect,string)>();

		public static void Label(Rect position,string text){
			drawn.Add(("label",position,text));
		}

		public static void Label(Rect position,string text,GUIStyle style){
			Label(position,text);
		}

		public static void Box(Rect position,string text){
			drawn.Add(("box",position,text));
		}

		// True when the frame's click falls inside; GUI y runs down from the top.
		public static bool Button(Rect position,string text){
			drawn.Add(("button",position,text));
			float x=Input.mousePosition.x;
			float y=Screen.height-Input.mousePosition.y;
			bool hit=Input.clicked&&x>=position.x&&x<position.x+position.width&&y>=position.y&&y<position.y+position.height;
			if(hit){
				Input.clicked=false;
			}
			return hit;
		}
	}
}
