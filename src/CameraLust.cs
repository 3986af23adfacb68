using UnityEngine;

/// <summary>
/// Runs the camera sweep along the level path, then lets the player scroll the camera along a
/// second path with the scroll bar or arrow keys.
/// </summary>
public class CameraLust : MonoBehaviour 
{
	//Public game objects
	public GameObject camSkip;
	public static bool bReady;
	private bool endAnim;
	
	//Read-only
	private string path;
	private string pathScroll;
	private float fPercent;
	
	public UIScrollBar cameraScroll;
	
	/// <summary>
	/// Holding left Shift triples keyboard scrolling speed.
	/// </summary>
	private int scrollSpeedMultiplier = 1;
	
	public static bool levelStart;
	
	//Enable
	void OnEnable ()
	{
		bReady = false;
		fPercent = 0;
	}
		
	void Update ()
	{
		if (bReady && levelStart)
		{
			if (Input.GetKey(KeyCode.LeftShift))
				scrollSpeedMultiplier = 3;
			else
				scrollSpeedMultiplier = 1;
			//If left arrow is pressed, scroll right
			if (Input.GetKey(KeyCode.LeftArrow))
			{
				// The scroll value runs reversed, from 1 at the start to 0 at the end.
				cameraScroll.value += 0.004f * scrollSpeedMultiplier;
			}
			//Else, if right arrow is pressed, scroll left
			else if (Input.GetKey(KeyCode.RightArrow))
			{
				cameraScroll.value -= 0.004f * scrollSpeedMultiplier;
			}
		}
	}
	
	//Control camera scroll
	public void ScrollCamera ()
	{
		if (bReady)
		{
			//Setting the percentage based on scroll curve
			fPercent = 1 - cameraScroll.value;
			
			//Setting the rider position based on the percentage
			iTween.PutOnPath(this.gameObject, iTweenPath.GetPath(pathScroll), fPercent);
		}
	}
	
	//When skip button is clicked
	public void ReadyToPlay ()
	{
		// Guarded by bReady so the skip button and the sweep completion do not both run the setup.
		if (!bReady)
		{
			//Lock scroll bar
			bReady = true;
			
            //Camera focus
            GameObject.Find("Stigma(Clone)/Bike_Body/CameraTarget").GetComponent<CameraTarget>().SetScrollCamera();
            
			//Stop current camera animation
	        iTween.Stop(this.gameObject);
			Motorcycle_Controller.isReady = true;
			camSkip.SetActive(false);
			cameraScroll.transform.parent.gameObject.SetActive(true);
			fPercent = 0;
			// Starts the scroll camera at the beginning of the scroll path, matching the scroll
			// bar value of 1.
			iTween.PutOnPath(this.gameObject, iTweenPath.GetPath(pathScroll), fPercent);
			
			levelStart = true;
		}
	}
	
	//When camera sweep animation completes
	public void CameraReady ()
	{
		if (!bReady)
		{
			//Lock scroll bar
			bReady = true;
			
            //Camera focus
            GameObject.Find("Stigma(Clone)/Bike_Body/CameraTarget").GetComponent<CameraTarget>().SetScrollCamera();
            
			Motorcycle_Controller.isReady = true;
			
            camSkip.SetActive(false);
			cameraScroll.transform.parent.gameObject.SetActive(true);
			fPercent = 0;
			iTween.PutOnPath(this.gameObject, iTweenPath.GetPath(pathScroll), fPercent);
			
			levelStart = true;
        }
	}
	
	//Camera sweep animation
	public void SetPath (int levelNum, Vector3 position)
	{
		//Set game background music flag
		CameraTarget.bDisableGameBGM = false;
		GameObject.FindGameObjectWithTag("Sound").GetComponent<SoundControl>().Play_Music_Game();
		
		//Disable scroll button immediately
		cameraScroll.transform.parent.gameObject.SetActive(false);
		
		//Reset scroll bar to leftmost
		cameraScroll.value = 1;
		
		//Set path name
		path = "Path" + levelNum;
		// Each level needs both "Path" and "PathScroll" paths with its number.
		pathScroll = "PathScroll" + levelNum;
		
		//Get path
		Vector3[] pathPoints = iTweenPath.GetPath (path);
		
		//Stop current camera animation
		iTween.Stop(this.gameObject);
		
		
		//Set position to initial part of path
		this.transform.position = pathPoints[0];
		
        //Move object animation
        iTween.MoveTo(this.gameObject, iTween.Hash(	"path", pathPoints, 
													"time", (10 + (levelNum * 1.2f)), 
													"oncomplete", "CameraReady", 
													"easetype", iTween.EaseType.linear));
        
		//Enable skip
		camSkip.SetActive(true);
	}
}
