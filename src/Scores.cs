/// <summary>
/// Static counters of destroyed ships, planets and smaller targets, each raised by one per call.
/// </summary>
public static class Scores
{
	public static int shipsDestroyed = 0;
	public static int planetsDestroyed = 0;
	public static int smallersDestroyed = 0;

	public static void AddShip()
	{
		shipsDestroyed++;
	}

	public static void AddPlanet()
	{
		planetsDestroyed++;
	}

	public static void AddSmaller()
	{
		smallersDestroyed++;
	}

}
