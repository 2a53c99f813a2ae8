/// <summary>
/// 玩家管理
/// </summary>
public class PlayerManager
{
	public static PlayerManager Instance;

	public Player player = new Player();

	public PlayerManager()
	{
		Instance = this;
	}
	/// <summary>
	/// Takes n coins when the player has at least n; otherwise changes nothing.
	/// </summary>
	public bool GetCoins(int n)
	{
		if (player.Coins < n)
			return false;
		player.Coins -= n;
		return true;
	}
	public bool GetTickets(int n)
	{
		if (player.Tickets < n)
			return false;
		player.Tickets -= n;
		return true;
	}
	public void AddCoins(int n)
	{
		player.Coins += n;
	}
	public void AddTickets(int n)
	{
		player.Tickets += n;
	}
}
