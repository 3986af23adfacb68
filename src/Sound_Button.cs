/*
 * Plays menu sound 1 on the Sound-tagged object when the button is tapped.
 */
using UnityEngine;

public class Sound_Button : MonoBehaviour {

	public void ButtonTap ()
	{
		GameObject.FindGameObjectWithTag("Sound").GetComponent<SoundControl>().Play_MenuSound(1);
	}
}
