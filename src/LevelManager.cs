/*
 * Runs one scripted level: each frame it advances a timer, spawns enemy waves at fixed times, and
 * at the end either sends the player on or declares the game over. Enemies and bullets come from
 * two fixed-size pools that reuse objects rather than destroying them. NewShip and NewBullet take
 * the first free slot. DestroyShip and DestroyBullet park the object far outside the play area and
 * clear its isActive flag. Other scripts reach the instance through the static manager field set
 * in Start, and read or set gameover on it.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
	/// <summary>
	/// Set in Start; Ship calls through this field, so a LevelManager must be present in the scene.
	/// </summary>
	public static LevelManager manager;
	/// <summary>
	/// Satellite prefab; NewShip picks among these four by ShipType.
	/// </summary>
	public EnemyShip enemyShipPrefab;
	public EnemyShip planetRedPrefab;
	public EnemyShip planetBluePrefab;
	public EnemyShip planetGreenPrefab;
	public Bullet bulletPrefab;
	/// <summary>
	/// Enemy pool: a null slot was never filled, and a filled slot is reused once its isActive is
	/// false. Start replaces this array with a new 50-slot one, discarding anything assigned in the
	/// Inspector.
	/// </summary>
	public EnemyShip[] ships = new EnemyShip[50];
	/// <summary>
	/// Start replaces these 10 slots with 50, so up to 50 bullets can be live at once.
	/// </summary>
	public Bullet[] bullets = new Bullet[10];

	/// <summary>
	/// Seconds since the level began; every wave time in AdvanceLevel is compared against it, and
	/// it keeps running after gameover.
	/// </summary>
	private float advanceLevelTimer;
	/// <summary>
	/// Index of the next scripted wave; each wave raises it by one, so waves fire strictly in index
	/// order.
	/// </summary>
	private int advanceLevelCounter;
	/// <summary>
	/// Set by Ship on a fatal contact or by AdvanceLevel at the end check; Ship ignores input while
	/// it is true.
	/// </summary>
	public bool gameover;
	/// <summary>
	/// Read only at the 100-second check, where 2 or more counts as success; this class never
	/// raises it.
	/// </summary>
	public int destroyedPlanetsCounter;
	public float gameOverTime;

	// Use this for initialization
	void Start ()
	{
		manager = this;
		// Both pools start empty with 50 slots on every scene load, whatever the field
		// initializers say.
		ships = new EnemyShip[50];
		bullets = new Bullet[50];
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Runs before the gameover check, so after a death, waves keep spawning and the scene
		// change at 105 s still happens.
		AdvanceLevel();

		if(gameover)
		{
			gameOverTime += Time.deltaTime;
			// Input is ignored for the first 2 seconds of gameover; after that, XButton held on
			// any frame loads MainMenu. For example, a death at 30 s lets the player leave from
			// just after 32 s.
			if(gameOverTime > 2.0f && Input.GetButton("XButton"))
			{
				Application.LoadLevel("MainMenu");
			}
		}
	}

	/// <summary>
	/// Spawns an enemy of shipType at (xx, yy) on path, using the lowest-index slot that is empty
	/// or inactive. If all 50 slots hold active ships, the loop ends and nothing is spawned.
	/// </summary>
	public void NewShip(float xx, float yy, enemyShipPaths path, ShipType shipType)
	{
		EnemyShip tempShip = null;
		// The chosen prefab is used only when a slot is empty; a recycled slot keeps its existing
		// object.
		switch (shipType)
		{
			case ShipType.satellite:
				tempShip = enemyShipPrefab;
				break;
			case ShipType.planet_red:
				tempShip = planetRedPrefab;
				break;
			case ShipType.planet_blue:
				tempShip = planetBluePrefab;
				break;
			case ShipType.planet_green:
				tempShip = planetGreenPrefab;
				break;
		}

		for(int i = 0; i < ships.Length; i++)
		{
			// This null test must come before the isActive test below, because reading isActive on
			// an empty slot would throw.
			if(ships[i] == null)
			{
				Vector3 pos = new Vector3(xx, yy, 0);
				// A new object takes its kind from the prefab chosen above, so this path makes no
				// SetType call.
				EnemyShip temp = (EnemyShip)Instantiate(tempShip, pos, Quaternion.identity);
				temp.isActive = true;
				Debug.Log("Name: " + temp.gameObject.name + ". Pos: " + xx + "," + yy);
				temp.SetPath(path, 1);
				ships[i] = temp;
				break;
			}

			// An inactive ship was parked at rest by DestroyShip. It may come from a different
			// prefab than shipType selects, so SetType passes the new kind to it.
			if(!ships[i].isActive)
			{
				EnemyShip temp = ships[i];
				temp.GetComponent<EnemyShip>().SetType(shipType);
				temp.transform.position = new Vector3(xx, yy, 0);
				Debug.Log("Name: " + temp.gameObject.name + ". Pos: " + xx + "," + yy);
				temp.isActive = true;
				temp.SetPath(path, 1);
				break;
			}
		}
	}

	/// <summary>
	/// Finds deletedShip's slot by reference, spawns ps at the ship's last position when ps is
	/// given, then parks the ship and marks it inactive for NewShip. A ship not in the pool is left
	/// unchanged.
	/// </summary>
	public void DestroyShip(EnemyShip deletedShip, ParticleSystem ps)
	{
		for(int i = 0; i < ships.Length; i++)
		{
			if(ships[i] == deletedShip)
			{
				if(ps != null)
				{
					Instantiate(ps, ships[i].transform.position, Quaternion.identity);
				}
				// Each slot parks at its own height, 50 units apart: slot 0 at y = 2000 and slot 3
				// at y = 2150, both far beyond the ±105 the player ship can reach.
				ships[i].transform.position = Vector3.up * (2000 + i * 50);
				// Both velocities are zeroed so the parked ship stays put and a reused ship starts
				// from rest.
				ships[i].rigidbody.velocity = Vector3.zero;
				ships[i].rigidbody.angularVelocity = Vector3.zero;
				ships[i].isActive = false;
				break;
			}
		}
	}

	/// <summary>
	/// Fires a pooled bullet with an impulse of direction × 150. Vector3.right gives 150 along x,
	/// and the diagonal (0.75, 0.75, 0) gives 112.5 on each axis. Like NewShip, it takes the first
	/// null or inactive slot and does nothing when all 50 are live.
	/// </summary>
	public void NewBullet(Vector3 position, Vector3 direction)
	{
		for(int i = 0; i < bullets.Length; i++)
		{
			if(bullets[i] == null)
			{
				Bullet temp = (Bullet)Instantiate(bulletPrefab, position, Quaternion.identity);
				temp.rigidbody.AddForce(direction * 150f, ForceMode.Impulse);
				temp.isActive = true;
				bullets[i] = temp;
				break;
			}

			if(!bullets[i].isActive)
			{
				Bullet temp = bullets[i];
				// DestroyBullet left this body at rest, so the impulse below gives it the same
				// speed as a fresh bullet.
				temp.rigidbody.MovePosition(position);
				temp.rigidbody.AddForce(direction * 150f, ForceMode.Impulse);
				temp.isActive = true;
				bullets[i] = temp;
				break;
			}
		}
	}

	public void DestroyBullet(Bullet deletedBullet)
	{
		for(int i = 0; i < bullets.Length; i++)
		{
			if(bullets[i] == deletedBullet)
			{
				// Parks bullets along negative x, 20 units apart per slot; slot 2 lands at x =
				// -2040.
				bullets[i].transform.position = Vector3.right * (-2000 - i * 20);
				bullets[i].rigidbody.velocity = Vector3.zero;
				bullets[i].rigidbody.angularVelocity = Vector3.zero;
				bullets[i].isActive = false;
				break;
			}
		}
	}

	void OnGUI()
	{
		if(gameover)
		{
		}
	}


	/// <summary>
	/// Each block fires one wave when advanceLevelCounter equals its index and the timer has passed
	/// its time, then raises the counter. Blocks are tested in order within one call, so a long
	/// frame can fire several due waves. For example, with the counter at 1 and the timer jumping
	/// from 1.4 to 3.2, waves 1 and 2 fire and wave 3 waits for 3.5. A new wave must take the next
	/// index, and every later index must shift by one. A wave whose time is below its predecessor's
	/// fires right after that predecessor.
	/// </summary>
	void AdvanceLevel()
	{
		advanceLevelTimer += Time.deltaTime;

		if(advanceLevelCounter == 0 && advanceLevelTimer > 1)
		{
			// Enemies enter at x = 180 or more, beyond the x = 145 limit where the player ship
			// stops.
			NewShip(180f, 80f, enemyShipPaths.horizontal, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 1 && advanceLevelTimer > 1.5f)
		{
			NewShip(180f, 80f, enemyShipPaths.horizontal, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 2 && advanceLevelTimer > 3)
		{
			NewShip(180f, -80f, enemyShipPaths.horizontal, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 3 && advanceLevelTimer > 3.5f)
		{
			NewShip(180f, -80f, enemyShipPaths.horizontal, ShipType.satellite);
			advanceLevelCounter++;
		}
		// Waves 4 to 12 form a descending line: one satellite every 0.25 s, 20 units apart, from y
		// = 80 at 5 s to y = -80 at 7 s.
		if(advanceLevelCounter == 4 && advanceLevelTimer > 5f)
		{
			NewShip(180f, 80f, enemyShipPaths.horizontal, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 5 && advanceLevelTimer > 5.25f)
		{
			NewShip(180f, 60f, enemyShipPaths.horizontal, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 6 && advanceLevelTimer > 5.5f)
		{
			NewShip(180f, 40f, enemyShipPaths.horizontal, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 7 && advanceLevelTimer > 5.75f)
		{
			NewShip(180f, 20f, enemyShipPaths.horizontal, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 8 && advanceLevelTimer > 6f)
		{
			NewShip(180f, 0f, enemyShipPaths.horizontal, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 9 && advanceLevelTimer > 6.25f)
		{
			NewShip(180f, -20f, enemyShipPaths.horizontal, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 10 && advanceLevelTimer > 6.5f)
		{
			NewShip(180f, -40f, enemyShipPaths.horizontal, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 11 && advanceLevelTimer > 6.75f)
		{
			NewShip(180f, -60f, enemyShipPaths.horizontal, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 12 && advanceLevelTimer > 7.0f)
		{
			NewShip(180f, -80f, enemyShipPaths.horizontal, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 13 && advanceLevelTimer > 9.0f)
		{
			// First of three planets: red at the centre at 9 s, then blue at 34 s and green at 57
			// s.
			NewShip(180f, 00f, enemyShipPaths.horizontal, ShipType.planet_red);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 14 && advanceLevelTimer > 14.0f)
		{
			// Waves with two or three calls take that many pool slots in the same frame.
			NewShip(180f, 20f, enemyShipPaths.horizontal, ShipType.satellite);
			NewShip(180f, -20f, enemyShipPaths.horizontal, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 15 && advanceLevelTimer > 14.5f)
		{
			NewShip(180f, 20f, enemyShipPaths.horizontal, ShipType.satellite);
			NewShip(180f, -20f, enemyShipPaths.horizontal, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 16 && advanceLevelTimer > 15.0f)
		{
			NewShip(180f, 20f, enemyShipPaths.horizontal, ShipType.satellite);
			NewShip(180f, -20f, enemyShipPaths.horizontal, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 17 && advanceLevelTimer > 15.5f)
		{
			NewShip(180f, 20f, enemyShipPaths.horizontal, ShipType.satellite);
			NewShip(180f, -20f, enemyShipPaths.horizontal, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 18 && advanceLevelTimer > 17f)
		{
			// Diagonal trio: x steps 20 right while y steps 10 toward the centre. The up trios
			// mirror it below the centre.
			NewShip(180f, 100f, enemyShipPaths.down, ShipType.satellite);
			NewShip(200f, 90f, enemyShipPaths.down, ShipType.satellite);
			NewShip(220f, 80f, enemyShipPaths.down, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 19 && advanceLevelTimer > 19f)
		{
			NewShip(180f, -100f, enemyShipPaths.up, ShipType.satellite);
			NewShip(200f, -90f, enemyShipPaths.up, ShipType.satellite);
			NewShip(220f, -80f, enemyShipPaths.up, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 20 && advanceLevelTimer > 21f)
		{
			NewShip(180f, 100f, enemyShipPaths.down, ShipType.satellite);
			NewShip(200f, 90f, enemyShipPaths.down, ShipType.satellite);
			NewShip(220f, 80f, enemyShipPaths.down, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 21 && advanceLevelTimer > 23.0f)
		{
			NewShip(180f, -100f, enemyShipPaths.up, ShipType.satellite);
			NewShip(200f, -90f, enemyShipPaths.up, ShipType.satellite);
			NewShip(220f, -80f, enemyShipPaths.up, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 22 && advanceLevelTimer > 28.0f)
		{
			NewShip(180f, 15f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			NewShip(180f, -15f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 23 && advanceLevelTimer > 29.0f)
		{
			NewShip(180f, 15f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			NewShip(180f, -15f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 24 && advanceLevelTimer > 30.0f)
		{
			NewShip(180f, 15f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			NewShip(180f, -15f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 25 && advanceLevelTimer > 34.0f)
		{
			// The blue planet starts at the top on the down path, not at mid-height.
			NewShip(180f, 100f, enemyShipPaths.down, ShipType.planet_blue);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 26 && advanceLevelTimer > 40.0f)
		{
			// Diamond group: one ship at the centre, then a pair 10 above and below half a second
			// later, played twice. The next groups repeat it around y = 70 and y = -70.
			NewShip(180f, 0f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 27 && advanceLevelTimer > 40.5f)
		{
			NewShip(180f, 10f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			NewShip(180f, -10f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 28 && advanceLevelTimer > 41.0f)
		{
			NewShip(180f, 0f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 29 && advanceLevelTimer > 41.5f)
		{
			NewShip(180f, 10f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			NewShip(180f, -10f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 30 && advanceLevelTimer > 43.0f)
		{
			NewShip(180f, 70f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 31 && advanceLevelTimer > 43.5f)
		{
			NewShip(180f, 80f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			NewShip(180f, 60f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 32 && advanceLevelTimer > 44.0f)
		{
			NewShip(180f, 70f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 33 && advanceLevelTimer > 44.5f)
		{
			NewShip(180f, 80f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			NewShip(180f, 60f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 34 && advanceLevelTimer > 46.0f)
		{
			NewShip(180f, -70f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 35 && advanceLevelTimer > 46.5f)
		{
			NewShip(180f, -80f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			NewShip(180f, -60f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 36 && advanceLevelTimer > 47.0f)
		{
			NewShip(180f, -70f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 37 && advanceLevelTimer > 47.5f)
		{
			NewShip(180f, -80f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			NewShip(180f, -60f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 38 && advanceLevelTimer > 50f)
		{
			NewShip(180f, 100f, enemyShipPaths.down_fast, ShipType.satellite);
			NewShip(200f, 90f, enemyShipPaths.down_fast, ShipType.satellite);
			NewShip(220f, 80f, enemyShipPaths.down_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 39 && advanceLevelTimer > 51f)
		{
			NewShip(180f, -100f, enemyShipPaths.up_fast, ShipType.satellite);
			NewShip(200f, -90f, enemyShipPaths.up_fast, ShipType.satellite);
			NewShip(220f, -80f, enemyShipPaths.up_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 40 && advanceLevelTimer > 52f)
		{
			NewShip(180f, 100f, enemyShipPaths.down_fast, ShipType.satellite);
			NewShip(200f, 90f, enemyShipPaths.down_fast, ShipType.satellite);
			NewShip(220f, 80f, enemyShipPaths.down_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 41 && advanceLevelTimer > 53f)
		{
			NewShip(180f, -100f, enemyShipPaths.up_fast, ShipType.satellite);
			NewShip(200f, -90f, enemyShipPaths.up_fast, ShipType.satellite);
			NewShip(220f, -80f, enemyShipPaths.up_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 42 && advanceLevelTimer > 57f)
		{
			// The green planet starts at y = -105, the player's lower bound, and rises.
			NewShip(180f, -105f, enemyShipPaths.up, ShipType.planet_green);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 43 && advanceLevelTimer > 70f)
		{
			// After a 13-second gap, fast trios start at y = ±105 and alternate each second in two
			// bursts, 70 to 73 s and 77 to 80 s.
			NewShip(180f, 105f, enemyShipPaths.down_fast, ShipType.satellite);
			NewShip(200f, 90f, enemyShipPaths.down_fast, ShipType.satellite);
			NewShip(220f, 80f, enemyShipPaths.down_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 44 && advanceLevelTimer > 71f)
		{
			NewShip(180f, -105f, enemyShipPaths.up_fast, ShipType.satellite);
			NewShip(200f, -90f, enemyShipPaths.up_fast, ShipType.satellite);
			NewShip(220f, -80f, enemyShipPaths.up_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 45 && advanceLevelTimer > 72f)
		{
			NewShip(180f, 105f, enemyShipPaths.down_fast, ShipType.satellite);
			NewShip(200f, 90f, enemyShipPaths.down_fast, ShipType.satellite);
			NewShip(220f, 80f, enemyShipPaths.down_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 46 && advanceLevelTimer > 73f)
		{
			NewShip(180f, -105f, enemyShipPaths.up_fast, ShipType.satellite);
			NewShip(200f, -90f, enemyShipPaths.up_fast, ShipType.satellite);
			NewShip(220f, -80f, enemyShipPaths.up_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 47 && advanceLevelTimer > 77f)
		{
			NewShip(180f, 105f, enemyShipPaths.down_fast, ShipType.satellite);
			NewShip(200f, 90f, enemyShipPaths.down_fast, ShipType.satellite);
			NewShip(220f, 80f, enemyShipPaths.down_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 48 && advanceLevelTimer > 78f)
		{
			NewShip(180f, -105f, enemyShipPaths.up_fast, ShipType.satellite);
			NewShip(200f, -90f, enemyShipPaths.up_fast, ShipType.satellite);
			NewShip(220f, -80f, enemyShipPaths.up_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 49 && advanceLevelTimer > 79f)
		{
			NewShip(180f, 105f, enemyShipPaths.down_fast, ShipType.satellite);
			NewShip(200f, 90f, enemyShipPaths.down_fast, ShipType.satellite);
			NewShip(220f, 80f, enemyShipPaths.down_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 50 && advanceLevelTimer > 80f)
		{
			NewShip(180f, -105f, enemyShipPaths.up_fast, ShipType.satellite);
			NewShip(200f, -90f, enemyShipPaths.up_fast, ShipType.satellite);
			NewShip(220f, -80f, enemyShipPaths.up_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 51 && advanceLevelTimer > 85f)
		{
			// Closing fan: centre, then ±10, then ±25 in half-second steps, played twice.
			NewShip(180f, 0f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 52 && advanceLevelTimer > 85.5f)
		{
			NewShip(180f, 10, enemyShipPaths.horizontal_fast, ShipType.satellite);
			NewShip(180f, -10, enemyShipPaths.horizontal_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 53 && advanceLevelTimer > 86f)
		{
			NewShip(180f, 25, enemyShipPaths.horizontal_fast, ShipType.satellite);
			NewShip(180f, -25, enemyShipPaths.horizontal_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 54 && advanceLevelTimer > 89f)
		{
			NewShip(180f, 0f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 55 && advanceLevelTimer > 89.5f)
		{
			NewShip(180f, 10f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			NewShip(180f, -10f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		if(advanceLevelCounter == 56 && advanceLevelTimer > 90f)
		{
			NewShip(180f, 25f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			NewShip(180f, -25f, enemyShipPaths.horizontal_fast, ShipType.satellite);
			advanceLevelCounter++;
		}
		// End check at 100 s, ten seconds after the last wave.
		if(advanceLevelCounter == 57 && advanceLevelTimer > 100f)
		{
			if(destroyedPlanetsCounter >= 2)
			{
				// Needs an object tagged Player with a Ship component; it still exists after a
				// death, because Ship only moves itself away.
				Ship player = GameObject.FindGameObjectWithTag("Player").GetComponent<Ship>();
				// With canControl cleared, Ship.FixedUpdate no longer overwrites velocity, so this
				// push to the right carries the ship on.
				if(player.canControl)
				{
					player.rigidbody.velocity = Vector3.zero;
					player.rigidbody.AddForce(Vector3.right * 200f, ForceMode.Impulse);
				}
				player.canControl = false;
			}
			else
			{
				Debug.Log("game over");
				gameover = true;
				// Shows the failure message by enabling the renderer of the child named YouDidnt.
				transform.FindChild("YouDidnt").renderer.enabled = true;
			}
			// Raised in both branches so the end check runs once.
			advanceLevelCounter++;
		}
		// back to menu or aftermath
		if(advanceLevelCounter == 58 && advanceLevelTimer > 105f)
		{
			// Gameover from either a death or too few planets leads to MainMenu, and success leads
			// to Intro2. The counter is not raised here, so this block is tested again each frame
			// until the scene changes.
			if(gameover)
			{
				Application.LoadLevel("MainMenu");
			}
			else
			{
				Application.LoadLevel("Intro2");
			}
		}
	}
}
