/*
 * Queues callbacks with absolute due times, and each Update call runs and drops the ones that are
 * due.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// 定时器：Update 时执行到期的回调
public class Timer
{
	private static List<KeyValuePair<float, Action>> s_List = new List<KeyValuePair<float, Action>>();

	public static void Add(float delay, Action callback)
	{
		s_List.Add(new KeyValuePair<float, Action>(Time.time + delay, callback));
	}

	public static void Update()
	{
		List<KeyValuePair<float, Action>> due = s_List.FindAll(item => item.Key <= Time.time);
		// Due entries are removed before any callback runs, so a callback added by a running
		// callback waits for the next Update.
		s_List.RemoveAll(due.Contains);
		foreach(KeyValuePair<float, Action> item in due)
			item.Value();
	}
}
