using UnityEngine;

public class AddExplosionForce : MonoBehaviour {

	/// <summary>
	/// Gives the part physics, pushes it away from explosionPos and reparents it under the spawned
	/// bike root.
	/// </summary>
	public void BreakApart (Vector3 explosionPos)
	{
		//Attach rigidbody
		if (!rigidbody)
		{
			gameObject.AddComponent("Rigidbody");
		}
		gameObject.AddComponent("BoxCollider");
		
		//Apply explosion force
		rigidbody.AddExplosionForce(450, explosionPos, 200);
		
		//Set parent back to pivot
		transform.parent = GameObject.Find("Stigma(Clone)").transform; 
	}
}
