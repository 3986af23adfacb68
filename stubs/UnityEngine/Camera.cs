// Stand-in for UnityEngine.Camera (Unity engine): renders nothing; Camera.main is the active camera tagged MainCamera.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.All<Camera>())
					if (c.enabled && c.tag == "MainCamera") return c;
				return null;
			}
		}
	}
}
