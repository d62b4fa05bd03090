/*
 * MoveLogo starts a coroutine that slides the object two units up with an ever-larger Lerp
 * fraction, then destroys it once it is within 0.05 of the target.
 */
using UnityEngine;
using System.Collections;

public class Logo : MonoBehaviour
{
	public float moveSpeed;

	public void MoveLogo()
	{
		StartCoroutine(MoveLogoAnimation());
	}

	private IEnumerator MoveLogoAnimation ()
	{
		Vector3 targetPosition = new Vector3(transform.position.x, transform.position.y + 2, transform.position.z);
		int i = 0;

		while (Vector3.Distance(transform.position, targetPosition) > 0.05f)
		{
			 // The fraction i·deltaTime·moveSpeed starts at 0 and grows each frame; at deltaTime
			 // 0.02 and moveSpeed 5 it reaches 1 when i is 10, snapping to the target.
			 transform.position = Vector3.Lerp(transform.position, targetPosition, i * Time.deltaTime * moveSpeed);
			i++;
			yield return null;
		}
		
		GameObject.Destroy(gameObject);
		
		yield return null;
	}
}
