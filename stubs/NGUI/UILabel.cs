// Replacement of NGUI's UILabel (outside UI library): a text on screen.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}
