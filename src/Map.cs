/// <summary>
/// 赛道
/// </summary>
public class Map
{
	//赛事类型
	public enum Type { One, Two, Timer, No }

	//场景 "Play" + Id
	public int Id;
	public int Price;
	public bool Locked;
	public Type type;
}
