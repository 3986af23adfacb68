// Replacement of NGUI's UISlider (outside UI library): a value from 0 to 1 that runs its change hook when it changes.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	/// <summary>The handler the scene points the slider at, run after each change of value.</summary>
	public System.Action onChange;
	float current;

	public float value
	{
		get { return current; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == current) return;
			current = v;
			if (onChange != null) onChange();
		}
	}
}
