using UnityEngine;

/// <summary>
/// On the rear wheel: shows its dust while the bike brakes.
/// </summary>
public class DustEmitter : MonoBehaviour
{
	//Set by Motorcycle_Controller while braking
	public static bool emitDust;
	public GameObject dust;

	void Update()
	{
		dust.SetActive(emitDust);
	}
}
