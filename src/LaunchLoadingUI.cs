/*
 * When the loading UI starts, it logs a random tip, loads the base version table and queues
 * AllFinsh on the Timer. InitList must fill the tips first, because an empty list makes the index
 * 0 and the lookup throws.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// 加载界面的提示语
public class LoadingWord
{
	public static List<string> WordList = new List<string>();

	public static void InitList()
	{
		string text = Resources.Load<TextAsset>("LaunchLoading/LoadingWord").text;
		WordList = new List<string>(text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
	}
}

/// 启动加载界面：显示提示，读版本表，下一帧通知加载完毕
public class LaunchLoadingUI : MonoBehaviour
{
	public static Action AllFinsh;
	private static float s_GameInitStartTime;

	public static void SetGameInitStartTime()
	{
		s_GameInitStartTime = Time.time;
	}

	public static void SetResdLoadingEndTime()
	{
		Debug.Log("[LaunchLoadingUI] 启动耗时:" + (Time.time - s_GameInitStartTime) + "s");
	}

	void Start()
	{
		Debug.Log("[LaunchLoadingUI] " + LoadingWord.WordList[new System.Random().Next(LoadingWord.WordList.Count)]);
		ResVerConfigMgr.Instance.LoadBaseConfig();
		// With zero delay, AllFinsh is only queued here and runs on the next Timer.Update call.
		Timer.Add(0f, AllFinsh);
	}
}
