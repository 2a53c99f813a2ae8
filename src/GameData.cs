/// <summary>
/// 游戏数据: the game's fixed figures
/// </summary>
public static class GameData
{
	//升级价格, by current level 0-2
	public static int[] maxspeed = { 1000, 2000, 4000 };
	public static int[] brake = { 800, 1600, 3200 };
	public static int[] fuel = { 600, 1200, 2400 };
	public static int[] acc = { 1000, 2000, 4000 };

	//车辆, by id
	public static string[] carNames = { "Car0", "Car1", "Car2" };
	public static int[] carPrices = { 0, 15000, 40000 };
	public static int[] carSpeeds = { 140, 150, 160 };
	public static int[] carBrakes = { 10, 12, 14 };
	public static int[] carFuels = { 5, 6, 7 };
	public static int[] carAccs = { 4, 5, 6 };

	//每级增加; at level 3 every stat stays within its bar (200, 20, 10, 10)
	public static int speedUp = 10;
	public static int brakeUp = 2;
	public static int fuelUp = 1;
	public static int accUp = 1;

	//赛道价格, by map
	public static int[] mapPrices = { 0, 10000 };

	//转盘, by slot
	public static int[] bonusCoins = { 500, 0, 1000, 0, 2000, 5000 };
	public static int[] bonusTickets = { 0, 1, 0, 2, 0, 0 };
	public static float bonusTurnSeconds = 3f;

	//视频奖励
	public static int videoCoins = 1000;

	//玩家初始
	public static int startCoins = 20000;
	public static int startTickets = 3;
}
