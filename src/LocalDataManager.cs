/*
 * Reads values from PlayerPrefs; perAccount is ignored, so all accounts share each key.
 */
using UnityEngine;

/// 本地数据，存在 PlayerPrefs 中
public class LocalDataManager : Singleton<LocalDataManager>
{
	public string GetString(string key, string defaultValue, bool perAccount)
	{
		return PlayerPrefs.GetString(key, defaultValue);
	}
}
