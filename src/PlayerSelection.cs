using UnityEngine;
using System.Collections;

/// <summary>
/// Garage screen that cycles through three riders, buys them with saved money and selects one; it
/// also spins the displayed bike.
/// </summary>
public class PlayerSelection : MonoBehaviour 
{
	private const string currency = "$  ";
	public Material Bike;
	public Material RiderBody;
	public Material RiderHead;
	public Material RiderGlasses;
	
	public Texture[] texBike;
	public Texture[] texRiderBody;
	public Texture[] texRiderHead;
	public Texture[] texRiderGlasses;
	
	public UITexture riderLeft;
	public UITexture riderRight;
	public UITexture bikePriceTxt;
	public GameObject[] bikeSpecs;
	
	public UILabel totalMoney;
	public UILabel bikePrice;
	public GameObject buyButton;
	public GameObject selectedImg;
	public GameObject ownedImg;
	public GameObject selectButton;
	public GameObject playButton;
	public GameObject lockImg;
	public GameObject noMoney;
	
	public GameObject fireworksL;
	public GameObject fireworksR;
	
	private int iCurRiderCount;
	private bool[] bOwned = new bool[3];
	/// <summary>
	/// Must match the length of bOwned, iBikePrice, the texture arrays and bikeSpecs.
	/// </summary>
	private int iCharCount = 3;
	
	private PlayerPrefsData playerPrefsData;
	private SoundControl soundControl;
	
	/// <summary>
	/// Static because GarageBlink reads the prices; they are filled only in Awake, so they are zero
	/// until the garage has first been opened.
	/// </summary>
	public static int[] iBikePrice = new int[3];
	
	// Use this for initialization
	void Awake () 
	{
		playerPrefsData = GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>();
		soundControl = GameObject.FindGameObjectWithTag("Sound").GetComponent<SoundControl>();
		
		//Set total money
		totalMoney.text = currency + playerPrefsData.GetTotalMoney().ToString();
		
		//Set bike prices
		iBikePrice[0] = 0;
		iBikePrice[1] = 8000;
		iBikePrice[2] = 30000;
		
		//Set bools
		for (int i = 0; i < 3; i++)
		{
			bOwned[i] = playerPrefsData.GetRiderOwnedStatus(i);
		}

		//Reset UI buttons
		buyButton.SetActive(false);
		selectedImg.SetActive(false);
		ownedImg.SetActive(true);
		selectButton.SetActive(true);
		playButton.SetActive(false);
		lockImg.SetActive(false);
	}
	
	void OnEnable () 
	{
		//Getting player prefs data
		playerPrefsData = GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>();
		
		//Check to show new riders
		if (GarageBlink.bGarage2)
		{
			CakeFactory.iSelectedRider = -1;
			iCurRiderCount = 1;
			NextRider();
			playButton.SetActive(false);
		}
		else if (GarageBlink.bGarage1)
		{
			CakeFactory.iSelectedRider = -1;
			iCurRiderCount = 0;
			NextRider();
			playButton.SetActive(false);
		}
		else
		{
			//Reset UI buttons
			buyButton.SetActive(false);
			selectedImg.SetActive(true);
			ownedImg.SetActive(false);
			selectButton.SetActive(false);
			playButton.SetActive(true);
			lockImg.SetActive(false);
			
			//Check if initial selected rider
			if (CakeFactory.iSelectedRider == -1)
			{
				// With no rider selected yet, stepping back from 1 shows rider 0.
				iCurRiderCount = 1;
				PrevRider();
				
				//Reset UI buttons
				buyButton.SetActive(false);
				selectedImg.SetActive(false);
				ownedImg.SetActive(true);
				selectButton.SetActive(true);
				playButton.SetActive(false);
				lockImg.SetActive(false);
			}
			//If not initial selected rider, then set rider according to select status
			else
			{
				// Reselects the current rider so the selected state and speed are reapplied.
				SelectRider();
			}

			//Disable rider arrows based on rider number
			if (iCurRiderCount == 0)
			{
				riderLeft.enabled = false;
				riderRight.enabled = true;
			}
			else if (iCurRiderCount == 2)
			{
				riderLeft.enabled = true;
				riderRight.enabled = false;
			}
			else
			{
				riderLeft.enabled = true;
				riderRight.enabled = true;
			}
		}
		
		// Cleared so the garage announcement only happens once per blink.
		GarageBlink.bGarage1 = GarageBlink.bGarage2 = false;
	}
	
	void Update () 
	{
		this.transform.RotateAround(this.transform.position, this.transform.up, Time.deltaTime * 90);
	}
	
	public void NextRider()
	{
		if (iCurRiderCount < (iCharCount - 1))
		{
			iCurRiderCount ++;
			SwitchRider();
			riderLeft.enabled = true;
			
			if (iCurRiderCount >= (iCharCount - 1))
			{
				riderRight.enabled = false;
			}
		}
		
		// Runs even when the index did not change, so the price label is always refreshed.
		bikePrice.text = currency + iBikePrice[iCurRiderCount].ToString();
		
	}
	
	public void PrevRider()
	{
		if (iCurRiderCount > 0)
		{
			iCurRiderCount --;
			SwitchRider();
			riderRight.enabled = true;
			
			if (iCurRiderCount <= 0)
			{
				riderLeft.enabled = false;
			}
		}
		
		bikePrice.text = currency + iBikePrice[iCurRiderCount].ToString();
	}
	 
	/// <summary>
	/// Replays the drop-in animation from just above the rest height and retextures the bike for
	/// the current index before setting the buy, select or selected state.
	/// </summary>
	private void SwitchRider()
	{
		//Turn off fireworks
		fireworksL.SetActive(false);
		fireworksR.SetActive(false);
		
		//Spin bike mode in
		this.transform.position = new Vector3(this.transform.position.x, 1002, this.transform.position.z);
		this.transform.localEulerAngles = new Vector3(0, -150, 0);
		
		iTween.MoveTo(this.gameObject, iTween.Hash(	"y", 999.53f, 
													"time", 0.4f, 
													"easeType", iTween.EaseType.easeOutQuart));
		
		Bike.mainTexture = texBike[iCurRiderCount];
		RiderBody.mainTexture = texRiderBody[iCurRiderCount];
		RiderHead.mainTexture = texRiderHead[iCurRiderCount];
		RiderGlasses.mainTexture = texRiderGlasses[iCurRiderCount];
		
		SwitchSpecs(iCurRiderCount);
		
		//Reset UI buttons
		noMoney.SetActive(false);
		bikePrice.gameObject.SetActive(true);
		buyButton.SetActive(false);
		bikePriceTxt.enabled = true;
		ownedImg.SetActive(false);
		selectedImg.SetActive(false);
		selectButton.SetActive(false);
		lockImg.SetActive(true);
		
		//If selected
		if (CakeFactory.iSelectedRider == iCurRiderCount)
		{
			selectedImg.SetActive(true);
			bikePrice.gameObject.SetActive(false);
			bikePriceTxt.enabled = false;
			lockImg.SetActive(false);
			
			playButton.SetActive(true);
		}
		//If not selected but owned
		else if (bOwned[iCurRiderCount])
		{
			ownedImg.SetActive(true);
			selectButton.SetActive(true);
			bikePriceTxt.enabled = false;
			lockImg.SetActive(false);
		}
		//If not owned
		else
		{
			buyButton.SetActive(true);
		}

		//Disable rider arrows based on rider number
		if (iCurRiderCount == 0)
		{
			riderLeft.enabled = false;
			riderRight.enabled = true;
		}
		else if (iCurRiderCount == 2)
		{
			riderLeft.enabled = true;
			riderRight.enabled = false;
		}
		else
		{
			riderLeft.enabled = true;
			riderRight.enabled = true;
		}
	}
	
	//Select rider
	public void SelectRider()
	{
		// Unowned riders cannot be selected; nothing happens.
		if (bOwned[iCurRiderCount])
		{
			StartCoroutine(BoughtFireworks());
			
			selectButton.SetActive(false);
			playButton.SetActive(true);
			selectedImg.SetActive(true);
			buyButton.SetActive(false);
			ownedImg.SetActive(false);
			
			CakeFactory.iSelectedRider = iCurRiderCount;
			
			GameObject.FindGameObjectWithTag("Cake").GetComponent<LevelData>().SetStigmaSpeed(iCurRiderCount);
			
			soundControl.Play_MenuSound(3);
		}
	}
	
	//Buy rider
	public void Buy()
	{
		// The price equal to the total is allowed, leaving zero money.
		if (iBikePrice[iCurRiderCount] <= playerPrefsData.GetTotalMoney())
		{
			lockImg.SetActive(false);
			
			//Reduce cash amount
			playerPrefsData.IncrementTotalMoney(-iBikePrice[iCurRiderCount]);
			
			//Set selection bool
			bOwned[iCurRiderCount] = true;
			
			//Reset UI buttons
			buyButton.SetActive(false);
			ownedImg.SetActive(true);
			
			//Select rider immediately
			SelectRider();
			
			//Update cash UI
			totalMoney.text = currency + playerPrefsData.GetTotalMoney();
			
			//Set prefs bool
			playerPrefsData.SetRiderOwnedStatus(iCurRiderCount, true);
			
			//Save prefs
			playerPrefsData.Save();
		}
		else
		{
			noMoney.SetActive(true);
		}
	}
	
	//Reset rider to last selected
	public void ResetRider()
	{
		// Expects a valid selection; -1 would index outside the texture arrays.
		iCurRiderCount = CakeFactory.iSelectedRider;
		
		//Set rider item textures
		Bike.mainTexture = texBike[iCurRiderCount];
		RiderBody.mainTexture = texRiderBody[iCurRiderCount];
		RiderHead.mainTexture = texRiderHead[iCurRiderCount];
		RiderGlasses.mainTexture = texRiderGlasses[iCurRiderCount];
		
		//Set selected rider stats
		GameObject.FindGameObjectWithTag("Cake").GetComponent<LevelData>().SetStigmaSpeed(iCurRiderCount);
	}

	//Display bike specs at index
	private void SwitchSpecs (int index)
	{
		// Assumes exactly three spec panels.
		bikeSpecs[0].SetActive(false);
		bikeSpecs[1].SetActive(false);
		bikeSpecs[2].SetActive(false);
		
		bikeSpecs[index].SetActive(true);
	}
	
	private IEnumerator BoughtFireworks ()
	{
		fireworksL.SetActive(true);
		fireworksR.SetActive(true);
		
		yield return new WaitForSeconds(1.2f);
		
		fireworksL.SetActive(false);
		fireworksR.SetActive(false);
	}
}
