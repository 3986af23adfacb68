using UnityEngine;

public class RiderTrigger : MonoBehaviour {

    CakeFactory cakeFactory;
	public static bool bFinishBarrel;
	
	void Start(){
		cakeFactory = GameObject.FindGameObjectWithTag("Cake").GetComponent<CakeFactory>();
	}
	
	void OnTriggerEnter(Collider obj)
	{
		if(obj.tag == "Finish"){
			cakeFactory.SetFinishStatus(true);
			// The fireworks are expected on the first child of the finish trigger's parent.
			obj.transform.parent.GetChild(0).GetComponent<FireworksStarter>().StartFireworks();
		}
		else if(obj.tag == "FinishBarrel"){
			obj.GetComponent<Barrel_Finish>().ExplodeAllBarrels();
			bFinishBarrel = true;
			// Hitting the finish barrel still sets crash, but bFinishBarrel marks it as a finish.
			if(!Motorcycle_Controller.crash && !Motorcycle_Controller.crashed){ //don't crash if we have hit the finish barrel and made it!
				Motorcycle_Controller.crash = true;
			}
		}
		else if(obj.tag == "Bonus"){
            CakeFactory.bBonus = true;
		}
		else if(obj.tag != "PerfectLanding"){//when we collide with a star
			// Stars are ignored once a crash has begun.
			if(obj.tag == "Star" && !Motorcycle_Controller.crash){ //increment our score if we collided with a star and we didn't crash
				obj.gameObject.SetActive(false);
				GameObject.FindGameObjectWithTag("Sound").GetComponent<SoundControl>().Play_OtherSounds(3);
                cakeFactory.IncrementCurrentScore(300);
                cakeFactory.InstantiateStarBlast(obj.transform.position);
			} 
			else if(obj.tag != "Ladder" && obj.tag != "CameraChange" && !Motorcycle_Controller.crash){	
				Motorcycle_Controller.crash = true;
			}
		}
	}
	
	void OnTriggerExit(Collider obj){
		if(obj.tag == "Bonus"){
            CakeFactory.bBonus = false;
		}
	}
}
