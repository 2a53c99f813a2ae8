/// <summary>
/// 游戏接口: how GameManager hands the game a reward
/// </summary>
public abstract class GameInterface
{
	public void SetInterface(GameInterface gi)
	{
		GameManager.gameInterface = gi;
	}
	public abstract void GetReward(int coins);
}
