// Stand-in for UnityEngine.Application (Unity engine): Quit sets Engine.QuitRequested, OpenURL prints the address and opens
// nothing, and persistentDataPath is the save folder the host sets.
namespace UnityEngine
{
	public static class Application
	{
		public static string persistentDataPath = "save";
		public static bool isWebPlayer { get { return false; } }
		public static string absoluteURL { get { return ""; } }

		public static void Quit() { Engine.QuitRequested = true; }
		public static void OpenURL(string url) { System.Console.WriteLine("OpenURL " + url); }
	}
}
