/*
 * Turns the mouse position into ground-plane grid coordinates by casting a camera ray onto the y =
 * 0 plane. It also finds the object under the cursor on layer 9 for the tooltip.
 */
using UnityEngine;

public class Mouse : MonoBehaviour {
	public UIFeedback uiFeedback;
	
	public void ShowToolTip () {
		uiFeedback.ShowTooltip(GetMouseObject());
	}

	public Vector3 GetMouseXZOnGrid() {
		Vector3 mousePoint;
		// GetMousePosition runs once per axis, and casting to int truncates, so 3.7 becomes 3.
		mousePoint.x = (int)GetMousePosition().x;
		mousePoint.y = 0;
		mousePoint.z = (int)GetMousePosition().z;
		return mousePoint;
	}
	
	public Vector3 GetMouseCenterOnGrid() {
		Vector3 mousePoint;
		mousePoint.x = (int)GetMousePosition().x + 0.5f;
		mousePoint.y = 0;
		mousePoint.z = (int)GetMousePosition().z + 0.5f;
		return mousePoint;
	}
	
	public GameObject GetMouseObject () {
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, 500.0f, 1 << 9)) {
  			return hit.transform.gameObject;
  		} else {
  			return null;
  		}
	}

	private Vector3 GetMousePosition() {
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		Plane mouseHit = new Plane(Vector3.up, Vector3.zero);
		float raydist = 0.0f;
		
		if (mouseHit.Raycast(ray, out raydist)) {
			//Ray hit mouseHit
			return ray.GetPoint(raydist);
		} else {
			// A ray that runs parallel to the plane or points away from it yields the origin.
			return Vector3.zero;
		}
	}
}
