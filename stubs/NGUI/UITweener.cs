// Replacement of NGUI's UITweener (outside UI library): while enabled, goes from `from` to `to` over duration seconds after
// delay seconds (unscaled time), then disables itself.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	public float delay;
	float factor, waited;

	protected abstract void Apply(float t);

	public void ResetToBeginning()
	{
		factor = waited = 0;
		Apply(0);
	}

	void Update()
	{
		if (waited < delay) { waited += Engine.FrameTime; return; }
		factor = duration > 0 ? Mathf.Clamp01(factor + Engine.FrameTime / duration) : 1;
		Apply(factor);
		if (factor >= 1) { factor = waited = 0; enabled = false; }
	}
}
