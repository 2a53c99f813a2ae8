/// <summary>
/// 游戏状态
/// </summary>
public enum GameState
{
	HOME,
	CARSSELECT,
	GAME,
	PAUSE
}
