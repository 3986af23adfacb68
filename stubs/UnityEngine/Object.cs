// Stand-in for UnityEngine.Object (Unity engine): names, Instantiate's deep copy, Destroy at the end of the frame, and the `if (!obj)` test.
namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>A destroyed or missing object tests false, as in Unity.</summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.Clone((GameObject)original, position, rotation);
			return copy;
		}

		public static void Destroy(Object obj) { Engine.Destroy(obj); }
	}
}
