// Stand-in for UnityEngine.Texture (Unity engine): an empty placeholder image.
namespace UnityEngine
{
	public class Texture : Object
	{
	}
}
