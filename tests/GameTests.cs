/*
 * Drives the engine in fixed 0.02 s frames, setting inputs through Engine.SetInput and loading
 * scenes through Scenes.Load. Each test then checks positions, components counted in
 * Engine.objects, level names and the sound lines written to the console. The engine and input are
 * static, so Load zeroes the buttons and axes before every level, and a value held by an earlier
 * test cannot leak in.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The game's jobs, played through the example's scenes in frames of 0.02 s.
/// </summary>
public class GameTests
{
	static void Run(float seconds)
	{
		// Rounding rather than truncating keeps inexact float quotients whole: 0.1 / 0.02 gives 5
		// frames and 100.1 / 0.02 gives 5005, where a quotient just under 5 would otherwise lose a
		// frame.
		for(int i = 0; i < System.Math.Round(seconds / 0.02f); i++)
		{
			Engine.RunFrame(0.02f);
		}
	}

	static void Press(string button)
	{
		// The button is held for exactly one frame and released for one, so GetButtonDown sees a
		// single rising edge and the next Press starts released; each call takes 0.04 s.
		Engine.SetInput(button, 1f);
		Run(0.02f);
		Engine.SetInput(button, 0f);
		Run(0.02f);
	}

	static void Load(string level)
	{
		Engine.loadLevel = Scenes.Load;
		foreach(string name in new[] { "XButton", "Horizontal", "Vertical" })
		{
			Engine.SetInput(name, 0f);
		}
		// The request is only recorded here; the frame that follows is what acts on it.
		Application.LoadLevel(level);
		Run(0.02f);
	}

	static Ship StartLevel()
	{
		Load("Level");
		return GameObject.FindGameObjectWithTag("Player").GetComponent<Ship>();
	}

	static StringWriter Output()
	{
		StringWriter output = new StringWriter();
		// Capture starts at this call, so sounds logged while the level loaded are not counted.
		System.Console.SetOut(output);
		return output;
	}

	static T[] InScene<T>() where T : Component
	{
		// Each object gives at most one component, its first of type T.
		return Engine.objects.Select(go => go.GetComponent<T>()).Where(c => c != null).ToArray();
	}

	[Fact]
	public void MenuFireLoadsIntroAndIntroTheLevel()
	{
		Load("MainMenu");
		Run(0.1f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Engine.SetInput("XButton", 1f);
		// Fire is held for two frames: by then the menu has moved to Intro, and one more frame
		// moves Intro on to Level.
		Run(0.04f);
		Assert.Equal("Intro", Application.loadedLevelName);
		Run(0.02f);
		Assert.Equal("Level", Application.loadedLevelName);
		Assert.NotNull(GameObject.FindGameObjectWithTag("Player"));
	}

	[Fact]
	public void PlayerMovesAt160AndStopsAtTheEdgeButCanLeaveIt()
	{
		Ship ship = StartLevel();
		Engine.SetInput("Horizontal", 1f);
		Engine.SetInput("Vertical", -1f);
		Run(0.1f);
		Vector3 from = ship.transform.position;
		Run(0.5f);
		// Diagonal input moves 160 units/s on each axis: 0.5 s × 160 = 80 right and 80 down.
		Assert.Equal(80f, ship.transform.position.x - from.x, 3);
		Assert.Equal(-80f, ship.transform.position.y - from.y, 3);

		Engine.SetInput("Vertical", 0f);
		Run(1.5f);
		float edge = ship.transform.position.x;
		// 1.5 s at 160 covers 240 units, enough to reach the right edge between 145 and 150; 0.2 s
		// more must not move the ship, while steering left must.
		Assert.InRange(edge, 145f, 150f);
		Run(0.2f);
		Assert.Equal(edge, ship.transform.position.x);
		Engine.SetInput("Horizontal", -1f);
		Run(0.1f);
		Assert.True(ship.transform.position.x < edge);
	}

	[Fact]
	public void EachPowerFiresItsBulletsAndLeftBulletsAreReusedFirst()
	{
		Ship ship = StartLevel();
		StringWriter output = Output();
		Bullet[] bullets = LevelManager.manager.bullets;
		// Powers 1 to 4 add 1, 2, 3 and 5 bullets, 11 in all, filling slots 0 to 10; each press
		// logs one shoot sound.
		int[] expected = { 1, 2, 3, 5 };
		for(int power = 1; power <= 4; power++)
		{
			ship.power = power;
			int before = bullets.Count(b => b != null && b.isActive);
			Press("XButton");
			Assert.Equal(expected[power - 1], bullets.Count(b => b != null && b.isActive) - before);
		}
		Assert.Equal(4, output.ToString().Split("sound: shoot").Length - 1);

		Run(3f);
		Assert.DoesNotContain(bullets, b => b != null && b.isActive);
		// After 3 s every bullet is inactive, so the next shot reuses slot 0 and slot 11 is never
		// filled.
		Bullet first = bullets[0];
		ship.power = 1;
		Press("XButton");
		Assert.Same(first, bullets[0]);
		Assert.True(first.isActive);
		Assert.True(first.transform.position.x > ship.transform.position.x);
		Assert.Null(bullets[11]);
	}

	[Fact]
	public void ShotSatelliteExplodesAndIsParkedAndItsSlotReused()
	{
		StartLevel();
		LevelManager manager = LevelManager.manager;
		// One that flies off the left is parked with no explosion.
		manager.NewShip(-190f, 50f, enemyShipPaths.horizontal, ShipType.satellite);
		EnemyShip satellite = manager.ships[0];
		Run(0.3f);
		Assert.False(satellite.isActive);
		Assert.Equal(2000f, satellite.transform.position.y);
		Assert.Empty(InScene<ParticleExplosions>());

		manager.NewShip(0f, 0f, enemyShipPaths.horizontal, ShipType.satellite);
		// The new satellite takes the parked slot 0 rather than a fresh one.
		Assert.Same(satellite, manager.ships[0]);
		Assert.Null(manager.ships[1]);
		int ships = Scores.shipsDestroyed;
		Press("XButton");
		Run(0.5f);
		Assert.False(satellite.isActive);
		Assert.Equal(new Vector3(0f, 2000f, 0f), satellite.transform.position);
		Assert.Equal(ships + 1, Scores.shipsDestroyed);
		// The hit uses the bullet up and raises shipsDestroyed by exactly one.
		Assert.False(manager.bullets[0].isActive);
		Assert.Single(InScene<ParticleExplosions>());

		// The explosion removes itself after 3 s.
		Run(2.9f);
		Assert.Single(InScene<ParticleExplosions>());
		Run(0.2f);
		Assert.Empty(InScene<ParticleExplosions>());
	}

	[Fact]
	public void ShotPlanetCountsAndDropsPowerUpThatRaisesPower()
	{
		Ship ship = StartLevel();
		LevelManager manager = LevelManager.manager;
		manager.NewShip(0f, 0f, enemyShipPaths.horizontal, ShipType.planet_red);
		int planets = Scores.planetsDestroyed;
		// Power 2's two bullets reach the planet in the same frame, and count once.
		ship.power = 2;
		Press("XButton");
		Run(0.5f);
		Assert.Equal(planets + 1, Scores.planetsDestroyed);
		Assert.Equal(1, manager.destroyedPlanetsCounter);
		PowerUp powerUp = Assert.Single(InScene<PowerUp>());
		float x = powerUp.transform.position.x;
		Run(0.2f);
		Assert.True(powerUp.transform.position.x < x);

		// Within 2 s the power-up reaches the ship, raising power from 2 to 3 and leaving the
		// scene.
		Run(2f);
		Assert.Equal(3, ship.power);
		Assert.Empty(InScene<PowerUp>());
	}

	// Unity can report one touch as a collision with several contacts, all on the same collider.
	static void Touch(Ship ship, GameObject other, int contacts)
	{
		ContactPoint contact = new ContactPoint { otherCollider = other.GetComponent<SphereCollider>() };
		Collision collision = new Collision { contacts = Enumerable.Repeat(contact, contacts).ToArray() };
		Engine.Send(ship, "OnCollisionEnter", collision);
	}

	[Fact]
	public void TouchWithSeveralContactsCountsOnceAndPowerStopsAtFour()
	{
		Ship ship = StartLevel();
		StringWriter output = Output();
		EnemyShip enemy = LevelManager.manager.enemyShipPrefab;
		ship.power = 2;
		// Two contacts still raise power once, 2 to 3; the two single touches after take it to 4
		// and then hold it there.
		Touch(ship, enemy.powerUp.gameObject, 2);
		Assert.Equal(3, ship.power);
		Touch(ship, enemy.powerUp.gameObject, 1);
		Touch(ship, enemy.powerUp.gameObject, 1);
		Assert.Equal(4, ship.power);

		// Two contacts with an enemy give one death sound and one player explosion.
		Touch(ship, enemy.gameObject, 2);
		Assert.Equal(1, output.ToString().Split("sound: death").Length - 1);
		Assert.Single(InScene<PlayerExplosionScript>());
	}

	[Fact]
	public void TouchingEnemyKillsAndFireAfterTwoSecondsReturnsToMenu()
	{
		Ship ship = StartLevel();
		StringWriter output = Output();
		LevelManager manager = LevelManager.manager;
		manager.NewShip(-90f, 0f, enemyShipPaths.horizontal, ShipType.satellite);
		Run(0.4f);
		Assert.True(manager.gameover);
		Assert.Contains("sound: death", output.ToString());
		Assert.True(manager.transform.FindChild("YouDied").renderer.enabled);

		// The player's explosion jitters within 4 units of where the ship died.
		Transform explosion = Assert.Single(InScene<PlayerExplosionScript>()).transform;
		bool moved = false;
		// Fifty frames give 1 s of positions; at least one must differ from -120 to show the
		// jitter.
		for(int i = 0; i < 50; i++)
		{
			Run(0.02f);
			Assert.InRange(explosion.position.x, -124f, -116f);
			Assert.InRange(explosion.position.y, -4f, 4f);
			moved |= explosion.position.x != -120f;
		}
		Assert.True(moved);

		// Death came within the first 0.4 s, so after 1 s of jitter and 0.5 s of held fire at most
		// 1.9 s have passed and the level stays; 1.2 s more passes two seconds.
		Engine.SetInput("XButton", 1f);
		Run(0.5f);
		Assert.Equal("Level", Application.loadedLevelName);
		Run(1.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(2, "Intro2")]
	[InlineData(1, "MainMenu")]
	public void ScheduleEndsInAftermathWithTwoPlanetsElseInFailureBanner(int planets, string next)
	{
		Ship ship = StartLevel();
		// Out of the enemies' way, so that only the schedule ends the level.
		ship.transform.position = new Vector3(-140f, 1000f, 0f);
		LevelManager.manager.destroyedPlanetsCounter = planets;
		Run(100.1f);
		bool passed = planets >= 2;
		// With two planets the ship flies off right at 200 and no game over is set; with one it
		// stays put and the YouDidnt banner shows.
		Assert.Equal(passed ? 200f : 0f, ship.rigidbody.velocity.x);
		Assert.Equal(!passed, LevelManager.manager.gameover);
		Assert.Equal(!passed, LevelManager.manager.transform.FindChild("YouDidnt").renderer.enabled);
		// The next level loads between 4.8 and 5 s later.
		Run(4.8f);
		Assert.Equal("Level", Application.loadedLevelName);
		Run(0.2f);
		Assert.Equal(next, Application.loadedLevelName);
	}
}
