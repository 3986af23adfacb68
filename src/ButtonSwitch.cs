/*
 * Switches between an up and a down button object so only one shows; each enable restores the up
 * state.
 */
using UnityEngine;

public class ButtonSwitch : MonoBehaviour {

	public GameObject buttonUp;
	public GameObject buttonDown;
	
	void OnEnable () 
	{
		OnUp();
	}
	
	public void OnUp()
	{
		buttonUp.SetActive(true);
		buttonDown.SetActive(false);
	}
	
	public void OnDown()
	{
		buttonUp.SetActive(false);
		buttonDown.SetActive(true);
	}
}
