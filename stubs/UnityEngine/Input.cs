// Stand-in for UnityEngine.Input (Unity engine): the keys the host holds (Engine.SetKey); there is no accelerometer.
namespace UnityEngine
{
	public static class Input
	{
		public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key) && !Engine.keysLastFrame.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !Engine.keys.Contains(key) && Engine.keysLastFrame.Contains(key); }
		public static Vector3 acceleration { get { return Vector3.zero; } }
	}
}
