// The host's part of Unity: builds each scene in code as its scene file would hold it. The scene
// files and the art are not in this code.
using UnityEngine;

public static class Scenes
{
	public static void Load(string level)
	{
		System.Console.WriteLine("load: " + level);
		switch (level)
		{
			case "MainMenu":
				Add(new GameObject("MainMenu")).AddComponent<MainMenu>();
				break;
			case "Intro":
				// This code holds no script of the intro's own, so the level follows at once.
				Application.LoadLevel("Level");
				break;
			case "Level":
				Level();
				break;
			default:
				System.Console.WriteLine(level + ": the aftermath's content is not in this code; the scene stays empty");
				break;
		}
	}

	static void Level()
	{
		PowerUp powerUp = Sprite(Body("PowerUp", "Powerup", 4f)).AddComponent<PowerUp>();
		GameObject manager = Add(new GameObject("LevelManager"));
		LevelManager levelManager = manager.AddComponent<LevelManager>();
		// Every enemy carries the power-up, since a pooled satellite can come back as a planet.
		levelManager.enemyShipPrefab = Enemy("Satellite", ShipType.satellite, 8f, powerUp);
		levelManager.planetRedPrefab = Enemy("PlanetRed", ShipType.planet_red, 12f, powerUp);
		levelManager.planetBluePrefab = Enemy("PlanetBlue", ShipType.planet_blue, 12f, powerUp);
		levelManager.planetGreenPrefab = Enemy("PlanetGreen", ShipType.planet_green, 12f, powerUp);
		levelManager.bulletPrefab = Body("Bullet", "Untagged", 2f).AddComponent<Bullet>();
		Banner("YouDied", manager).AddComponent<YouDied>();
		Banner("YouDidnt", manager).AddComponent<YouDidnt>();

		// Radii 6 and 2 keep the ship clear of its own bullets, which leave 9 to 12 units ahead.
		GameObject player = Add(Sprite(Body("Ship", "Player", 6f)));
		player.transform.position = new Vector3(-120f, 0f, 0f);
		Ship ship = player.AddComponent<Ship>();
		ship.explosion = Explosion<PlayerExplosionScript>("PlayerExplosion");
		ship.shootSound = new AudioClip { name = "shoot" };
		ship.deathSound = new AudioClip { name = "death" };
		ship.psFire = Add(new GameObject("Fire")).AddComponent<ParticleSystem>();

		GameObject sound = Add(new GameObject("Sound"));
		sound.AddComponent<AudioSource>();
		sound.AddComponent<AS>();
	}

	static EnemyShip Enemy(string name, ShipType type, float radius, PowerUp powerUp)
	{
		EnemyShip enemy = Body(name, "Enemy", radius).AddComponent<EnemyShip>();
		enemy.shipType = type;
		enemy.explosion = Explosion<ParticleExplosions>("Explosion");
		enemy.powerUp = powerUp;
		return enemy;
	}

	static GameObject Body(string name, string tag, float radius)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.AddComponent<Rigidbody>();
		go.AddComponent<SphereCollider>().radius = radius;
		return go;
	}

	static GameObject Sprite(GameObject go)
	{
		go.AddComponent<Renderer>();
		go.AddComponent<UVAnimation>();
		return go;
	}

	static GameObject Banner(string name, GameObject parent)
	{
		GameObject banner = Add(Sprite(new GameObject(name)));
		banner.transform.parent = parent.transform;
		banner.GetComponent<Renderer>().enabled = false;
		return banner;
	}

	static ParticleSystem Explosion<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject go = new GameObject(name);
		go.AddComponent<T>();
		return go.AddComponent<ParticleSystem>();
	}

	static GameObject Add(GameObject go)
	{
		Engine.Add(go);
		return go;
	}
}
