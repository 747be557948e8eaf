/// 单例：第一次取 Instance 时创建，并调用 OnInstance
public class Singleton<T> where T : Singleton<T>, new()
{
	private static T s_instance;
	public static T Instance
	{
		get
		{
			if(s_instance == null)
			{
				s_instance = new T();
				// The instance is stored before OnInstance runs, so an Instance call made from
				// OnInstance gets this object and does not create a second one.
				s_instance.OnInstance();
			}
			return s_instance;
		}
	}

	public virtual void OnInstance()
	{
	}
}
