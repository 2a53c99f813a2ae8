/// <summary>
/// 游戏接口实现
/// </summary>
public class GameInterfaceImp : GameInterface
{
	public override void GetReward(int coins)
	{
		PlayerManager.Instance.AddCoins(coins);
		// Only the panels that are up show the new coins.
		if (ViewBase<CarsViewPresenter>.Instance && ViewBase<CarsViewPresenter>.Instance.ViewObject.activeInHierarchy)
			ViewBase<CarsViewPresenter>.Instance.UpdateCoins();
		if (ViewBase<MapViewPresenter>.Instance && ViewBase<MapViewPresenter>.Instance.ViewObject.activeInHierarchy)
			ViewBase<MapViewPresenter>.Instance.UpdateCoins();
	}
}
