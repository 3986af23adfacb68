using UnityEngine;

/// <summary>
/// The barrel stack at the finish. Riding into it blows the barrels and the bike apart from the
/// stack's position; enabling it again stacks the barrels back up.
/// </summary>
public class Barrel_Finish : MonoBehaviour
{
	private Vector3[] v3BarrelPositions;
	private Quaternion[] qBarrelRotations;

	void Awake()
	{
		v3BarrelPositions = new Vector3[transform.childCount];
		qBarrelRotations = new Quaternion[transform.childCount];
		for (int i = 0; i < transform.childCount; i++)
		{
			v3BarrelPositions[i] = transform.GetChild(i).localPosition;
			qBarrelRotations[i] = transform.GetChild(i).localRotation;
		}
	}

	//Put every barrel back where it stood, at rest
	void OnEnable()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform barrel = transform.GetChild(i);
			barrel.localPosition = v3BarrelPositions[i];
			barrel.localRotation = qBarrelRotations[i];
			if (barrel.rigidbody)
			{
				barrel.rigidbody.isKinematic = true;
				barrel.rigidbody.velocity = barrel.rigidbody.angularVelocity = Vector3.zero;
			}
		}
	}

	/// <summary>
	/// The bike bursts from the stack's position instead of from below its body.
	/// </summary>
	public void ExplodeAllBarrels()
	{
		BreakBike.bBarrelExplode = true;
		BreakBike.explosionPosition = transform.position;

		for (int i = 0; i < transform.childCount; i++)
		{
			GameObject barrel = transform.GetChild(i).gameObject;
			if (!barrel.rigidbody)
			{
				barrel.AddComponent("Rigidbody");
			}
			barrel.rigidbody.isKinematic = false;
			barrel.rigidbody.AddExplosionForce(450, transform.position, 200);
		}
	}
}
