/*
 * On enable, decides from the current level, the selected rider, owned riders and saved money
 * whether the garage icon blinks and whether a bike-ready marker shows. While blinking is on,
 * Update swaps the normal and blink objects every 0.6 seconds. The static bGarage1 and bGarage2
 * flags record which rider prompted attention; PlayerSelection reads them on enable and clears
 * them.
 */
using UnityEngine;

public class GarageBlink : MonoBehaviour 
{

	public GameObject normal;
	public GameObject blink;
	public GameObject bikeReady;
	
	public static bool bGarage1;
	public static bool bGarage2;
	
	public bool levelFail;
	
	private bool blinkNow;
	private bool blinkOn;
	private int extra;
	
	private float timer;
	
	void OnEnable()
	{
		normal.SetActive(true);
		blink.SetActive(false);
		
		// Lowers both level thresholds by one when this is not the failed-level screen, so level
		// 13 already meets the 14 check and level 6 the 7 check.
		if (!levelFail)
			extra = -1;
		else
			extra = 0;
		
		//check to blink some garage
		if (CakeFactory.iCurrentLevel >= (14+extra) && CakeFactory.iSelectedRider != 2)
		{
			blinkNow = true;
			bGarage2 = true;
		}
		else if (CakeFactory.iCurrentLevel >= (7+extra) && CakeFactory.iSelectedRider == 0)
		{
			bGarage1 = true;
			blinkNow = true;
		}
		else
		{
			blinkNow = false;
		}
		
		//check for new bikes
		if (!levelFail)
		{
			// Only the first bike that is affordable, not owned and not yet flagged shows the
			// marker; the saved ready flag keeps it from showing again on later enables.
			if (!GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>().GetBikeReadyStatus_1() &&
				!GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>().GetRiderOwnedStatus(1) &&
					GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>().GetTotalMoney() >= 
						PlayerSelection.iBikePrice[1])
			{
				bGarage1 = true;
				bikeReady.SetActive(true);
				GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>().SetBikeReadyStatus_1(true);
			}
			else if (!GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>().GetBikeReadyStatus_2() &&
				!GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>().GetRiderOwnedStatus(2) &&
					GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>().GetTotalMoney() >= 
						PlayerSelection.iBikePrice[2])
			{
				bGarage2 = true;
				bikeReady.SetActive(true);
				GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>().SetBikeReadyStatus_2(true);
			}
			else
			{
				bikeReady.SetActive(false);
			}
		}
	}
	
	void Update () 
	{
		if (blinkNow)
		{
			timer -= Time.deltaTime;
			
			if (timer <= 0)
			{
				timer = 0.6f;
				
				if (blinkOn)
				{
					normal.SetActive(true);
					blink.SetActive(false);
					blinkOn = false;
				}
				else
				{
					normal.SetActive(false);
					blink.SetActive(true);
					blinkOn = true;
				}
			}
		}
	}
}
