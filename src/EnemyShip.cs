using UnityEngine;

/// <summary>
/// Satellites and planets, pooled by LevelManager: they are parked, not destroyed.
/// </summary>
public class EnemyShip : MonoBehaviour
{
	public bool isActive;
	public ShipType shipType;
	public ParticleSystem explosion;
	public PowerUp powerUp;

	public void SetType(ShipType type)
	{
		shipType = type;
	}

	/// <summary>
	/// All paths fly left; the _fast variants twice as fast, speed multiplies the result.
	/// </summary>
	public void SetPath(enemyShipPaths path, int speed)
	{
		Vector3 velocity = Vector3.zero;
		switch (path)
		{
			case enemyShipPaths.horizontal:
				velocity = new Vector3(-60f, 0f, 0f);
				break;
			case enemyShipPaths.horizontal_fast:
				velocity = new Vector3(-120f, 0f, 0f);
				break;
			case enemyShipPaths.down:
				velocity = new Vector3(-60f, -30f, 0f);
				break;
			case enemyShipPaths.up:
				velocity = new Vector3(-60f, 30f, 0f);
				break;
			case enemyShipPaths.down_fast:
				velocity = new Vector3(-120f, -60f, 0f);
				break;
			case enemyShipPaths.up_fast:
				velocity = new Vector3(-120f, 60f, 0f);
				break;
		}
		rigidbody.velocity = velocity * speed;
	}

	// Update is called once per frame
	void Update ()
	{
		// Ships enter from the right, so only the left, top and bottom edges count.
		Vector3 pos = transform.position;
		if(isActive && (pos.x < -200 || pos.y > 140 || pos.y < -140))
		{
			LevelManager.manager.DestroyShip(this, null);
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		foreach (ContactPoint contact in collision.contacts)
		{
			if(isActive && contact.otherCollider.GetComponent<Bullet>() != null)
			{
				// DestroyShip parks the ship, so the power-up drops where it was hit.
				Vector3 pos = transform.position;
				LevelManager.manager.DestroyShip(this, explosion);
				if(shipType == ShipType.satellite)
				{
					Scores.AddShip();
				}
				else
				{
					Scores.AddPlanet();
					LevelManager.manager.destroyedPlanetsCounter++;
					Instantiate(powerUp, pos, Quaternion.identity);
				}
			}
		}
	}
}
