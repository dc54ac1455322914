/*
 * Moves the player ship from input, keeps it inside a box, fires bullets through LevelManager's
 * pool by power level, and ends the game on enemy contact. Update turns input into movingDirection
 * and fires. FixedUpdate applies that direction as velocity only while canControl holds, so when
 * LevelManager clears canControl, physics carries the ship.
 */
using UnityEngine;

public class Ship : MonoBehaviour
{
	public GameObject bulletPrefab;
	public ParticleSystem explosion;
	public AudioClip shootSound;
	public AudioClip deathSound;


	/// <summary>
	/// While gameover is set but canControl is still true, Update stops refreshing this and
	/// FixedUpdate keeps applying its last value.
	/// </summary>
	private Vector3 movingDirection = Vector3.zero;
	/// <summary>
	/// 1 to 4; pickups stop at 4, the widest spread.
	/// </summary>
	public int power = 1;
	public bool canControl = true;
	public ParticleSystem psFire;


	// Use this for initialization
	void Start ()
	{
		var uvAnim = GetComponent<UVAnimation>();
		uvAnim.SetAnimation(new Vector2(0f, 0), new Vector2(0.125f, 0.125f), .0f, 0, false, false, 0.0f, "Ship");
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(canControl && !LevelManager.manager.gameover)
		{
			float yAxis = Input.GetAxis("Vertical");
			float xAxis = Input.GetAxis("Horizontal");
			// Full deflection gives 160 on each axis, so a diagonal reaches (160, 160).
			movingDirection = new Vector3(xAxis * 160f, yAxis * 160f, 0f);

			// Past a bound (x beyond ±145, y beyond ±105), only the outward component is zeroed,
			// so the ship can always move back in.
			if(movingDirection.x < 0)
			{
				Vector3 pos = transform.position;
				if(pos.x < -145)
				{
					movingDirection.x = 0;
				}
			}

			if(movingDirection.x > 0)
			{
				Vector3 pos = transform.position;
				if(pos.x > 145)
				{
					movingDirection.x = 0;
				}
			}

			if(movingDirection.y < 0)
			{
				Vector3 pos = transform.position;
				if(pos.y < -105)
				{
					movingDirection.y = 0;
				}
			}

			if(movingDirection.y > 0)
			{
				if(transform.position.y > 105)
				{
					movingDirection.y = 0;
				}
			}

			if(Input.GetButtonDown("XButton"))
			{
				AS.me.Play(shootSound);
				// Shots per press: power 1 fires the centre shot alone. Power 2 fires two shots at
				// ±7 and returns before the centre shot. Power 3 adds the centre shot for three,
				// and power 4 adds two diagonal shots for five.
				switch (power)
				{
					case 2:
						Vector3 temp = transform.position + Vector3.right * 9.0f + Vector3.up * 7f;
						Vector3 temp2 = transform.position + Vector3.right * 9.0f + Vector3.down * 7f;
						LevelManager.manager.NewBullet(temp, Vector3.right);
						LevelManager.manager.NewBullet(temp2, Vector3.right);
						return;
					case 3:
						temp = transform.position + Vector3.right * 9.0f + Vector3.up * 7f;
						temp2 = transform.position + Vector3.right * 9.0f + Vector3.down * 7f;
						LevelManager.manager.NewBullet(temp, Vector3.right);
						LevelManager.manager.NewBullet(temp2, Vector3.right);
						break;
					case 4:
						temp = transform.position + Vector3.right * 8.0f + Vector3.up * 9f;
						temp2 = transform.position + Vector3.right * 8.0f + Vector3.down * 9f;
						LevelManager.manager.NewBullet(temp, (Vector3.right + Vector3.up) * 0.75f);
						LevelManager.manager.NewBullet(temp2, (Vector3.right + Vector3.down) * 0.75f);
						temp = transform.position + Vector3.right * 9.0f + Vector3.up * 7f;
						temp2 = transform.position + Vector3.right * 9.0f + Vector3.down * 7f;
						LevelManager.manager.NewBullet(temp, Vector3.right);
						LevelManager.manager.NewBullet(temp2, Vector3.right);
						break;
				}
				Vector3 temp3 = transform.position + Vector3.right * 12.0f;
				LevelManager.manager.NewBullet(temp3, Vector3.right);
			}
		}
	}

	void FixedUpdate()
	{
		// The fire effect trails 14 units behind on every physics step, even without control.
		psFire.transform.position = transform.position + Vector3.left * 14f;
		if(canControl)
		{
			rigidbody.velocity = movingDirection;
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		// All contacts of one collision touch the same collider, so only the first is handled: one
		// pickup raises power once and one hit kills once.
		foreach (ContactPoint contact in collision.contacts)
		{
			if (contact.otherCollider.CompareTag("Powerup"))
			{
				if(power < 4)
				{
					power++;
				}
				Destroy(contact.otherCollider.gameObject);
			}
			if (contact.otherCollider.CompareTag("Enemy") || contact.otherCollider.CompareTag("EnemyBullet"))
			{
				AS.me.Play(deathSound);
				LevelManager.manager.gameover = true;
				Instantiate(explosion, transform.position, Quaternion.identity);
				// The ship is moved away, not destroyed, so LevelManager's tag lookup still finds
				// it later.
				transform.position = Vector3.right * 15000;
				Transform tempGround = LevelManager.manager.transform.FindChild("YouDied");
				tempGround.renderer.enabled = true;
			}
			break;
		}
	}
}
