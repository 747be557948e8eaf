/*
 * Boots the game. Awake fixes portrait mode, keeps the screen awake and lowers the resolution on
 * dense screens, then registers InitDLL to run when the launch loading UI finishes. Start clones
 * PanleRoot as TopSystemTip and places the loading UI under it. Until InitDLL runs, Update ticks
 * Timer. InitDLL loads the code asset bundle from the sandbox, loads its Assembly-CSharp bytes as
 * an assembly and attaches that assembly's Driver type to this object.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Reflection;
using System;

/// 游戏初始化
public class Startup : MonoBehaviour
{
	// 实例化GM组件
	private string m_DriverScript = "Driver";
	[HideInInspector]
	public Transform TopSystemTip;
	public Transform PanleRoot;
	private GameObject loadingUIObj;
	private bool isLoadDrive = false;

	private static Startup s_instance;
	public static Startup Instance
	{
		get { return s_instance; }
	}

	void Awake()
	{
		s_instance = this;
		isLoadDrive = false;

		DontDestroyOnLoad(transform.gameObject);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Singleton<ScreenHelper>.Instance.VerticalScreen();
		var reso = Screen.currentResolution;
		// Scales toward 360 dpi: at 480 dpi and 1440x3040 the factor is 0.75, giving 1080x2280.
		// Screens at or below 360 dpi keep their resolution, and a dpi of 0 gives an infinite
		// factor, so nothing changes.
		var factor = 360f / Screen.dpi;
		if(factor < 1f)
			Screen.SetResolution((int)(reso.width * factor), (int)(reso.height * factor), true);
		LoadingWord.InitList();
		LaunchLoadingUI.AllFinsh = InitDLL;
		LaunchLoadingUI.SetGameInitStartTime();
	}

	void Start()
	{
		TopSystemTip = (Instantiate(PanleRoot.gameObject, PanleRoot.parent, false) as GameObject).transform;
		TopSystemTip.gameObject.name = "TopSystemTip";
		loadingUIObj = Instantiate(Resources.Load<GameObject>("LaunchLoading/LaunchLoadingUI"), TopSystemTip, false) as GameObject;
		loadingUIObj.transform.SetAsFirstSibling();
		loadingUIObj.AddComponent<LaunchLoadingUI>();
	}

	void Update()
	{
		if(!isLoadDrive)
			Timer.Update();
	}

	private void InitDLL()
	{
		Debug.Log("=============== Startup  Init ===============");
		LaunchLoadingUI.SetResdLoadingEndTime();
		LoadAssetBundleFrom(ResVerConfigMgr.Instance.BaseConfig.GetVerResFile(PriveVik.AssetEnvDefine.AC_DLL),
							"ecos",
							(ab, tag) =>
							{
								InitGameBytes(ab.LoadAsset<TextAsset>("Assembly-CSharp").bytes);
							});
		// Set after the load attempt, so Timer stops being ticked even when the bundle failed to
		// load.
		isLoadDrive = true;
	}

	private static AssetBundle LoadAssetBundleFrom(VerResFile resFile, string tag, Action<AssetBundle, string> onLoad)
	{
		if(resFile == null)
		{
			Debug.LogError("[Startup] LoadAssetBundleFrom [Error] resFile == null tag:" + tag);
			return null;
		}
		// Bundle files in the sandbox are named file_u_md5, so a new md5 points to a different
		// file.
		string url = PriveVik.AssetDomain.Sandbox(resFile.file + "_u_" + resFile.md5);
		Debug.Log("[Startup] LoadAssetBundleFrom  url:" + url);
		AssetBundle ab = null;
		try
		{
			ab = AssetBundle.LoadFromFile(url);
		}catch(Exception e)
		{
			Debug.Log(e.StackTrace);
		}
		// The callback runs only for a loaded bundle. A failed load returns null, with only the
		// stack trace logged.
		if(onLoad != null && ab != null)
			onLoad(ab, tag);
		return ab;
	}
	
	/// 初始化GameDLL
	void InitGameBytes(byte[] bytes)
	{
		Assembly assembly = Assembly.Load(bytes);
		if(assembly.GetType(m_DriverScript) != null)
		{
			gameObject.AddComponent(assembly.GetType(m_DriverScript));
		}
		else
		{
			Debug.LogError("=========== " + "[Startup] InitGameBytes  acDLL is null" + " ============");
		}
	}
}
