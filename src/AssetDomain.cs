/*
 * Holds the version-table keys and turns a relative path into a path inside the sandbox directory,
 * Application.persistentDataPath.
 */
using System.IO;
using UnityEngine;

namespace PriveVik
{
	/// 版本表中的资源键（相对路径）
	public class AssetEnvDefine
	{
		public const string AC_DLL = "ac_dll";
		public const string VER_CONFIG = "ver_config.json";
	}

	public class AssetDomain
	{
		/// 沙盒（Application.persistentDataPath）下的路径
		public static string Sandbox(string path)
		{
			return Path.Combine(Application.persistentDataPath, path);
		}
	}
}
