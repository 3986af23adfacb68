// Stand-in for UnityEngine.Material (Unity engine): holds its main texture.
namespace UnityEngine
{
	public class Material : Object
	{
		public Texture mainTexture;
	}
}
