// Stand-in for UnityEngine.Component (Unity engine): the object it sits on, its transform and tag, the Unity 4 shortcuts and the lookups.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;

		/// <summary>Runs on an Instantiate copy after its fields are copied, for state that each copy owns.</summary>
		internal virtual void Cloned() { }

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Collider collider { get { return owner.collider; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Animation animation { get { return owner.animation; } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
		public Component[] GetComponentsInChildren(Type type) { return owner.GetComponentsInChildren(type); }
	}
}
