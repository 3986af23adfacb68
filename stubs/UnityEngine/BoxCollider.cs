// Stand-in for UnityEngine.BoxCollider (Unity engine): a box of center and size, in world space through the transform's
// position and scale.
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Bounds { center = transform.localToWorldMatrix.MultiplyPoint3x4(center), extents = new Vector3(Mathf.Abs(s.x * size.x), Mathf.Abs(s.y * size.y), Mathf.Abs(s.z * size.z)) / 2 };
			}
		}
	}
}
