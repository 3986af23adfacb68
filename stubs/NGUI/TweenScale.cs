// Replacement of NGUI's TweenScale (outside UI library): tweens the local scale.
using UnityEngine;

public class TweenScale : UITweener
{
	public Vector3 from;
	public Vector3 to = Vector3.one;

	protected override void Apply(float t) { transform.localScale = Vector3.Lerp(from, to, t); }
}
