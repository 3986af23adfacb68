using UnityEngine;

/// <summary>
/// The camera's focus point on the bike body. During the level intro the main camera follows the
/// CameraLust object; once riding starts it follows this target.
/// </summary>
public class CameraTarget : MonoBehaviour
{
	//Camera start position of the current level, set by LevelData
	public static Vector3 v3InitialPosition;
	//If true, Resume does not start the game music
	public static bool bDisableGameBGM;

	/// <summary>
	/// After the sweep, the camera follows the CameraLust object that the scroll bar moves.
	/// </summary>
	public void SetScrollCamera()
	{
		Camera.main.GetComponent<SmoothFollow>().target = GameObject.Find("CameraLust").transform;
	}

	/// <summary>
	/// On the first Up press, the camera goes back to the level's start position and rides with
	/// the bike.
	/// </summary>
	public void SetInitialCamera()
	{
		Camera.main.transform.position = v3InitialPosition;
		Camera.main.GetComponent<SmoothFollow>().target = transform;
	}
}
