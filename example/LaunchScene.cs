// 示例：在这里扮演宿主（Unity 引擎与启动场景）的部分。第一个参数（可选）是沙盒目录 Application.persistentDataPath。
using UnityEngine;
using UnityEngine.UI;

public static class LaunchScene
{
	public static void Main(string[] args)
	{
		if(args.Length > 0)
			Application.persistentDataPath = args[0];
		// Driver is matched by type name, so any component named Driver that is added during the
		// launch frames counts.
		bool added = Launch().GetComponent("Driver") != null;
		Debug.Log("[LaunchScene] Driver " + (added ? "added" : "missing"));
	}

	/// 搭建启动场景中 Startup 要找的物体，跑几帧直到启动完成，返回挂着 Startup 的物体
	public static GameObject Launch()
	{
		GameObject canvas = new GameObject("Canvas");
		canvas.AddComponent<CanvasScaler>();
		new GameObject("CanvasGame").AddComponent<CanvasScaler>();
		GameObject panleRoot = new GameObject("PanleRoot");
		panleRoot.transform.parent = canvas.transform;
		// Startup is added after Canvas, CanvasGame and PanleRoot exist, so they are already in
		// place when its Awake runs.
		GameObject startupObj = new GameObject("Startup");
		startupObj.AddComponent<Startup>().PanleRoot = panleRoot.transform;
		// Five frames are run regardless; if startup needs more than that, Launch returns before
		// it completes.
		for(int i = 0; i < 5; i++)
			MonoBehaviour.RunFrame();
		return startupObj;
	}
}
