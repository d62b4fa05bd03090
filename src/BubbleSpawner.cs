/*
 * Instantiates the bubble object immediately and then every spawnRate seconds at height -2, with a
 * random x and depth.
 */
using UnityEngine;

public class BubbleSpawner : MonoBehaviour
{

	public float spawnRate;
	public GameObject bubble;

	// Use this for initialization
	void Start () {
		InvokeRepeating("SpawnBubble", 0, spawnRate);
	}

	void SpawnBubble ()
	{
		Instantiate(bubble, new Vector3(Random.Range(-1.5f, 1.5f), -2, Random.Range(-0.2f, 1.0f)), Quaternion.identity);
	}
}
