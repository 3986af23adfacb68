// Stand-in for UnityEngine.AddComponentMenu (Unity engine): an editor menu attribute, with no effect here.
namespace UnityEngine
{
	public class AddComponentMenu : System.Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
