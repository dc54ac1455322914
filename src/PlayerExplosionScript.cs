using UnityEngine;

public class PlayerExplosionScript : MonoBehaviour
{
	/// <summary>
	/// Seconds since spawn; jitter starts once it passes a quarter second.
	/// </summary>
	private float timer;
	private Vector3 startPosition;
	// Use this for initialization
	void Start ()
	{
		startPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
		timer += Time.deltaTime;
		if(timer > 0.25)
		{
			// Jitters within 4 units of the spawn point on each axis, x anywhere from start-4 to
			// start+4.
			float xPos = startPosition.x - 4f + Random.value * 8f;
			float yPos = startPosition.y - 4f + Random.value * 8f;
			transform.position = new Vector3(xPos, yPos, transform.position.z);
		}
	}
}
