// Stand-in for UnityEngine.LayerMask (Unity engine): the layer names the project uses.
namespace UnityEngine
{
	public static class LayerMask
	{
		static readonly string[] names = { "Default", "", "", "", "", "", "", "", "Motorcycle", "Ragdoll" };

		public static int NameToLayer(string layerName) { return System.Array.IndexOf(names, layerName); }
	}
}
