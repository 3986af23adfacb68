/*
 * ExplodeBike calls BreakApart on every listed part with one shared static position, which Start
 * records from this object.
 */
using UnityEngine;

public class BreakBike : MonoBehaviour 
{
	public GameObject[] bikeParts;

	public static Vector3 explosionPosition;
	public static bool bBarrelExplode;

	// Use this for initialization
	void Start () 
	{
		explosionPosition = this.transform.position;
		bBarrelExplode = false;
	}
	
	public void ExplodeBike ()
	{
		for (int i = 0; i < bikeParts.Length; i++)
			bikeParts[i].GetComponent<AddExplosionForce>().BreakApart(explosionPosition);
	}
}
