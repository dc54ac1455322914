/*
 * Checks two rules on hand-built objects rather than through a level: how UVAnimation steps frames
 * across a material's texture offset, and the velocity each EnemyShip path sets.
 */
using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests
{
	static UVAnimation Animation(int lastFrame, bool loop, bool pingPong)
	{
		GameObject go = new GameObject("Sprite");
		go.AddComponent<Renderer>();
		UVAnimation animation = go.AddComponent<UVAnimation>();
		// Frames are 0.125 wide with 0.025 spacing, starting at offset (0, 0.5); lastFrame 2 gives
		// frames 0 to 2.
		animation.SetAnimation(new Vector2(0f, 0.5f), new Vector2(0.125f, 0.25f), 0.025f, lastFrame, loop, pingPong, 0.1f, "Sheet");
		Engine.Add(go);
		return animation;
	}

	static int Frame(UVAnimation animation)
	{
		// Frames lie frameSize.x + spacing = 0.15 apart.
		return (int)System.Math.Round(animation.renderer.material.mainTextureOffset.x / 0.15f);
	}

	[Fact]
	public void AnimationShowsFrameZeroAtOnceThenStepsLoopsOrStays()
	{
		// Clear leaves only these three sprites for RunFrame to update.
		Engine.Clear();
		UVAnimation looping = Animation(2, true, false);
		UVAnimation once = Animation(2, false, false);
		UVAnimation pingPong = Animation(2, true, true);
		Material material = looping.renderer.material;
		Assert.Equal(0.125f, material.mainTextureScale.x);
		Assert.Equal(0.25f, material.mainTextureScale.y);
		Assert.Equal(0.5f, material.mainTextureOffset.y);
		Assert.Equal(0, Frame(looping));

		string seen = "";
		for(int i = 0; i < 5; i++)
		{
			Engine.RunFrame(0.1f);
			seen += Frame(looping) + "" + Frame(once) + Frame(pingPong) + " ";
		}
		// Each 0.1 s frame steps once: looping goes 1 2 0 1 2, the one-shot stops at 2, and
		// ping-pong turns back at 2 to give 1 2 1 0 1.
		Assert.Equal("111 222 021 120 221 ", seen);
	}

	[Fact]
	public void EnemyPathsFlyLeftTheFastOnesTwiceAsFastTimesSpeed()
	{
		GameObject go = new GameObject("Enemy");
		go.AddComponent<Rigidbody>();
		EnemyShip ship = go.AddComponent<EnemyShip>();
		var paths = new (enemyShipPaths path, float x, float y)[]
		{
			(enemyShipPaths.horizontal, -60f, 0f),
			(enemyShipPaths.horizontal_fast, -120f, 0f),
			(enemyShipPaths.down, -60f, -30f),
			(enemyShipPaths.up, -60f, 30f),
			(enemyShipPaths.down_fast, -120f, -60f),
			(enemyShipPaths.up_fast, -120f, 60f),
		};
		foreach(var expected in paths)
		{
			ship.SetPath(expected.path, 1);
			// At speed 1 the paths fly left at 60 with 30 up or down; the fast ones double both.
			Assert.Equal((expected.x, expected.y), (ship.rigidbody.velocity.x, ship.rigidbody.velocity.y));
		}
		ship.SetPath(enemyShipPaths.up, 3);
		// Speed 3 triples up's (-60, 30) to (-180, 90).
		Assert.Equal((-180f, 90f), (ship.rigidbody.velocity.x, ship.rigidbody.velocity.y));
	}
}
