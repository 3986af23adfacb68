// Replacement of NGUI's TweenPosition (outside UI library): tweens the local position.
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Apply(float t) { transform.localPosition = Vector3.Lerp(from, to, t); }
}
