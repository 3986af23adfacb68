// Replacement of NGUI's UITexture (outside UI library): an image on screen, shown while enabled.
using UnityEngine;

public class UITexture : MonoBehaviour
{
}
