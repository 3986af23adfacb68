using UnityEngine;

/// <summary>
/// On the rider's ragdoll bones: plays the bone sound when a bone hits something after a crash.
/// </summary>
public class CollisionSound : MonoBehaviour
{
	//True when a bike starts; cleared on pause, resume and screen switches
	public static bool bPlaySound;

	void OnCollisionEnter(Collision collision)
	{
		if (bPlaySound && Motorcycle_Controller.crashed)
		{
			GameObject.FindGameObjectWithTag("Sound").GetComponent<SoundControl>().Play_Bones();
		}
	}
}
