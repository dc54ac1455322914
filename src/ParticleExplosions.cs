using UnityEngine;

public class ParticleExplosions : MonoBehaviour
{
	/// <summary>
	/// Seconds the explosion object lives before it removes itself.
	/// </summary>
	private float timer = 3.0f;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		timer -= Time.deltaTime;
		if(timer <= 0)
		{
			Destroy(gameObject);
		}
	}
}
