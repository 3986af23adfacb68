/*
 * When a rider or bike part enters the trigger, pushes the bike body and hips away with explosion
 * forces and starts a crash.
 */
using UnityEngine;

public class WeightBlock : MonoBehaviour {

	void OnTriggerEnter(Collider obj)
	{
		if(obj.tag == "BodyTrigger" || obj.tag == "GrimRider" || obj.name.Contains("Bike") || obj.name.Contains("Char")){
		
			GameObject.Find("Stigma(Clone)/Bike_Body").rigidbody.AddExplosionForce(1000, transform.position + new Vector3(0,1.2f,0), 40f);
			GameObject.Find("Stigma(Clone)").GetComponent<Motorcycle_Controller>().hips.rigidbody.AddExplosionForce(200, transform.position + new Vector3(0,1.2f,0), 40f);
			
			// Only starts a crash when none is already under way.
			if(!Motorcycle_Controller.crash && !Motorcycle_Controller.crashed){
				Motorcycle_Controller.crash = true;
			}
		}
	}
}
