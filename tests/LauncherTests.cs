/*
 * Xunit tests that run the launcher classes against the engine classes in UnityEngine.cs and check
 * the objects, screen fields, logs and stored values they leave. Live objects, Time, PlayerPrefs
 * and persistentDataPath are static and shared by all tests, so parallel runs are turned off.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LauncherTests
{
	/// 新的沙盒目录，写入版本表
	static void NewSandbox(string verConfig)
	{
		// Each call points the sandbox at a fresh temp folder, so files written by earlier tests
		// are not found.
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		File.WriteAllText(PriveVik.AssetDomain.Sandbox(PriveVik.AssetEnvDefine.VER_CONFIG), verConfig);
	}

	static Vector2 Scaler(string canvas) => GameObject.Find(canvas).GetComponent<CanvasScaler>().referenceResolution;

	[Fact]
	public void LaunchAddsDriverFromBundle()
	{
		NewSandbox("{\"VerResFileList\":[{\"file\":\"ac_dll\",\"md5\":\"m1\"}]}");
		var builder = new PersistedAssemblyBuilder(new AssemblyName("GameLogic"), typeof(object).Assembly);
		builder.DefineDynamicModule("GameLogic").DefineType("Driver", TypeAttributes.Public, typeof(MonoBehaviour)).CreateType();
		// The bundle is a zip whose Assembly-CSharp entry holds a saved assembly with a public
		// MonoBehaviour type named Driver; the file name matches key ac_dll and md5 m1 from the
		// table written above.
		using(ZipArchive zip = ZipFile.Open(PriveVik.AssetDomain.Sandbox("ac_dll_u_m1"), ZipArchiveMode.Create))
		using(Stream entry = zip.CreateEntry("Assembly-CSharp").Open())
			builder.Save(entry);

		GameObject startupObj = LaunchScene.Launch();
		Assert.IsAssignableFrom<MonoBehaviour>(startupObj.GetComponent("Driver"));
		Assert.NotNull(Startup.Instance.TopSystemTip.GetChild(0).gameObject.GetComponent<LaunchLoadingUI>());
		Assert.Equal(new Vector2(750, 1624), Scaler("Canvas"));
		Assert.Equal(new Vector2(750, 1624), Scaler("CanvasGame"));
		Assert.Equal(810, Screen.width);
	}

	[Fact]
	public void LaunchWithoutDllLogsAndAddsNoDriver()
	{
		NewSandbox("{\"VerResFileList\":[]}");
		var errors = new StringWriter();
		// Error output is captured because the missing-file message is read from Console.Error,
		// where Debug.LogError writes.
		Console.SetError(errors);
		Assert.Null(LaunchScene.Launch().GetComponent("Driver"));
		Assert.Contains("[Startup] LoadAssetBundleFrom [Error] resFile == null", errors.ToString());
		// In the second case the table lists ac_dll, but the new sandbox has no file for md5 gone,
		// so no Driver is added either.
		NewSandbox("{\"VerResFileList\":[{\"file\":\"ac_dll\",\"md5\":\"gone\"}]}");
		Assert.Null(LaunchScene.Launch().GetComponent("Driver"));
	}

	[Fact]
	public void ScreenHelperTurnsScreenAndCanvases()
	{
		new GameObject("Canvas").AddComponent<CanvasScaler>();
		new GameObject("CanvasGame").AddComponent<CanvasScaler>();
		Singleton<ScreenHelper>.Instance.HorizontalScreen();
		Assert.Equal(ScreenOrientation.Landscape, Screen.orientation);
		Assert.Equal(new Vector2(1624, 750), Scaler("Canvas"));
		Assert.Equal(new Vector2(1624, 750), Scaler("CanvasGame"));
		Singleton<ScreenHelper>.Instance.VerticalScreen();
		Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
		Assert.Equal(new Vector2(750, 1624), Scaler("Canvas"));
	}

	[Fact]
	public void DeviceInfoIsStoredValueElseDeviceId()
	{
		// The stored value is escaped, and GetDeviceInfo must return it unescaped; an empty stored
		// value falls back to the device id.
		PlayerPrefs.SetString(PlatformTool.DeviceInfoKey, Uri.EscapeDataString("设备 a&b"));
		Assert.Equal("设备 a&b", PlatformTool.GetDeviceInfo());
		PlayerPrefs.SetString(PlatformTool.DeviceInfoKey, "");
		Assert.Equal(SystemInfo.deviceUniqueIdentifier, PlatformTool.GetDeviceInfo());
	}

	[Fact]
	public void LoginParamShiftsDeviceBytesByTimeDigits()
	{
		PlayerPrefs.SetString(PlatformTool.DeviceInfoKey, "device-1234");
		string[] parts = PlatformTool.GetLoginParam().Split('&');
		// Once the two-character prefix of each part is dropped, the first part is the time digits
		// and the second is Base64 of the shifted bytes.
		string time = parts[0].Substring(2);
		byte[] sent = Convert.FromBase64String(parts[1].Substring(2));
		byte[] device = Encoding.UTF8.GetBytes("device-1234");
		Assert.Equal(device.Length, sent.Length);
		// Byte i is raised by the digit time[len-1-i%6], which cycles over the last six digits
		// from the right: if the time ends in 123456, byte 0 gets +6, byte 5 gets +1 and byte 6
		// gets +6 again.
		for(int i = 0; i < device.Length; i++)
			Assert.Equal((byte)(device[i] + time[time.Length - 1 - i % 6] - '0'), sent[i]);
	}

	[Fact]
	public void VersionTableFindsEntryByFile()
	{
		NewSandbox("{\"VerResFileList\":[{\"file\":\"ac_dll\",\"md5\":\"m1\",\"size\":3}]}");
		ResVerConfigMgr.Instance.LoadBaseConfig();
		Assert.Equal("m1", ResVerConfigMgr.Instance.BaseConfig.GetVerResFile(PriveVik.AssetEnvDefine.AC_DLL).md5);
		// The lookup is by the file field, and an unknown key gives null instead of throwing.
		Assert.Null(ResVerConfigMgr.Instance.BaseConfig.GetVerResFile("unknown"));
	}

	[Fact]
	public void UIReferenceGetsByIndex()
	{
		GameObject item = new GameObject("Item");
		CanvasScaler scaler = item.AddComponent<CanvasScaler>();
		UIReference reference = new GameObject("Reference").AddComponent<UIReference>();
		reference.ObjectList.Add(item);
		reference.ConfigList.Add("config");
		Assert.Same(item, reference.Get(0));
		Assert.Same(scaler, reference.Get<CanvasScaler>(0));
		// An index out of range on either side gives null instead of an exception.
		Assert.Null(reference.Get(1));
		Assert.Null(reference.Get<CanvasScaler>(-1));
		Assert.Equal("config", reference.GetConfig(0));
	}
}
