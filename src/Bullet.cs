using UnityEngine;

/// <summary>
/// The player's bullet, pooled by LevelManager: it is handed back, not destroyed.
/// </summary>
public class Bullet : MonoBehaviour
{
	public bool isActive;

	// Update is called once per frame
	void Update ()
	{
		// Only right, top and bottom count: a parked bullet lies far to the left.
		Vector3 pos = transform.position;
		if(isActive && (pos.x > 200 || pos.y > 140 || pos.y < -140))
		{
			LevelManager.manager.DestroyBullet(this);
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		foreach (ContactPoint contact in collision.contacts)
		{
			if(isActive && contact.otherCollider.CompareTag("Enemy"))
			{
				LevelManager.manager.DestroyBullet(this);
			}
		}
	}
}
