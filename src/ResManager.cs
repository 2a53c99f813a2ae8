/// <summary>
/// 资源管理
/// </summary>
public class ResManager
{
	public static ResManager Instance;

	public ResManager()
	{
		Instance = this;
	}
}
