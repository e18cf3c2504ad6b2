/// <summary>
/// 单例基类：X.instance 与 BaseSingleton&lt;X&gt;.instance 是同一个对象，第一次取用时 new 出来。
/// </summary>
public class BaseSingleton<T> where T : class, new()
{
	private static T s_instance;

	public static T instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new T();
			}
			return s_instance;
		}
	}
}
