/*
 * Keeps the object yawed so its forward axis points away from the main camera, ignoring height,
 * and deactivates it 30 seconds after Start.
 */
using UnityEngine;

public class Lookatplayer : MonoBehaviour
{
    private float starttime;

    void Start()
    {
        starttime = Time.time;
		this.gameObject.SetActive(true);
    }

    void Update()
    {
        Vector3 targetDir = Camera.main.transform.position - transform.position;
        targetDir.y = 0;

        transform.rotation = Quaternion.LookRotation(-targetDir);
		// Start runs only once, so if the object is reactivated later this check switches it off
		// again on its next Update.
		if (Time.time > starttime + 30)
        {
            this.gameObject.SetActive(false); 
        }
    }
}
