/// <summary>
/// 玩家数据
/// </summary>
public class Player
{
	/// <summary>
	/// Each new player starts with GameData's starting coins and tickets.
	/// </summary>
	public int Coins = GameData.startCoins;
	public int Tickets = GameData.startTickets;

	//签到次数和签到时间
	public int SignDay;
	public int Year;
	public int Month;
	public int Day;
	public int Hour;
	public int Minute;
	public int Second;

	//最高分: modes One, Two, Timer
	public int Score0;
	public int Score1;
	public int Score2;

	public Player()
	{
		// The clock is read once, so the six fields describe the same moment: the player's
		// creation.
		System.DateTime time = System.DateTime.Now;
		Year = time.Year;
		Month = time.Month;
		Day = time.Day;
		Hour = time.Hour;
		Minute = time.Minute;
		Second = time.Second;
	}
}
