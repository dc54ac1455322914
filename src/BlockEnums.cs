/// <summary>
/// Value sets for obstacle kinds, spawnable ship kinds and enemy paths.
/// </summary>
public enum ObstacleType
{
	house,
	skyscrap
}

public enum ShipType
{
	satellite,
	planet_red,
	planet_blue,
	planet_green
}

public enum enemyShipPaths
{
	horizontal,
	horizontal_fast,
	down,
	up,
	down_fast,
	up_fast
}
