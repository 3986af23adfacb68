/*
 * On each enable, waits until the end of the frame and then moves this object to the parent
 * transform's position.
 */
using UnityEngine;
using System.Collections;

public class SetTargetPosition : MonoBehaviour
{
    public Transform parentTransform;

	void OnEnable ()
    {
		StartCoroutine(WaitAndSetPos());
	}

    private IEnumerator WaitAndSetPos()
    {
        yield return new WaitForEndOfFrame();

        transform.position = parentTransform.position;
    }
}
