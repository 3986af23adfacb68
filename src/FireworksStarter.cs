using UnityEngine;

/// <summary>
/// Turns the finish line's firework children on and off.
/// </summary>
public class FireworksStarter : MonoBehaviour
{
	public void StartFireworks()
	{
		SetFireworks(true);
	}

	public void StopFireworks()
	{
		SetFireworks(false);
	}

	private void SetFireworks(bool on)
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(on);
		}
	}
}
