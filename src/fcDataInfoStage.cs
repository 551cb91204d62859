// Stage numbers where the special mode ranges of the world map start (raid, world boss, daily dungeon, battle zone, endless dungeon, guild dungeon).
public class fcDataInfoStage
{
	public const int FIXED_DATA_100 = 100;
	public const int FIXED_DATA_200 = 200;
	public const int FIXED_DATA_300 = 300;
	public const int FIXED_DATA_400 = 400;
	public const int FIXED_DATA_500 = 500;
	public const int FIXED_DATA_600 = 600;
}
