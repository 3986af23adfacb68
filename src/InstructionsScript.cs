/*
 * Pages between two instruction panels; each arrow is hidden on the page where it has nowhere to
 * go, and each enable returns to page one.
 */
using UnityEngine;

public class InstructionsScript : MonoBehaviour {

	public GameObject left;
	public GameObject right;
	
	public GameObject instructions1;
	public GameObject instructions2;
	
	
	void OnEnable () 
	{
		instructions1.SetActive(true);
		instructions2.SetActive(false);
		left.SetActive(false);
		right.SetActive(true);
	}
	
	public void Left ()
	{
		left.SetActive(false);
		right.SetActive(true);
		
		instructions2.SetActive(false);
		instructions1.SetActive(true);
	}
	
	public void Right()
	{
		left.SetActive(true);
		right.SetActive(false);
		
		instructions1.SetActive(false);
		instructions2.SetActive(true);
	}
}
