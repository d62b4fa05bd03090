/*
 * Toggles the material's _EnableGrid for placement mode and, while placing, passes the mouse ray's
 * hit point on the y=0 plane into _Point each frame.
 */
using UnityEngine;

public class gridShaderHandler : MonoBehaviour {

	GameObject mouseHit;

	Game.GameState gameState;

	// Use this for initialization
	void Start () {
		// An empty scene object used only to hold the last hit position.
		mouseHit = new GameObject();

		renderer.material.SetFloat("_EnableGrid", 0f);
	}

	public void StartIdleMode()
	{
		gameState = Game.GameState.Idle;
		renderer.material.SetFloat("_EnableGrid", 0);
	}

	public void StartPlacementMode()
	{
		gameState = Game.GameState.Placement;
		renderer.material.SetFloat("_EnableGrid", 1);
	}
	
	// Update is called once per frame
	void Update () {
		if (gameState == Game.GameState.Placement)
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
	        Plane hPlane = new Plane(Vector3.up, Vector3.zero);
	        float distance = 0;
	        // With no hit, such as a ray parallel to the plane, _Point keeps its previous value.
	        if (hPlane.Raycast(ray, out distance))
	        {
				mouseHit.transform.position = ray.GetPoint(distance);
				renderer.material.SetVector("_Point", new Vector4(mouseHit.transform.position.x, 0, mouseHit.transform.position.z, 0));
	        }
    	}
	}
}
