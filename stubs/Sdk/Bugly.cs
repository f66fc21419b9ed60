// Stand-in for the Bugly crash-report SDK: nothing is reported to a remote service, so set-up calls
// only keep their settings; RegisterLogCallback is real: every message of
// Application.logMessageReceived goes on to each registered callback until UnregisterLogCallback.
using System;
using UnityEngine;

public enum LogSeverity { Log, LogDebug, LogInfo, LogWarning, LogAssert, LogError, LogException }

public static class BuglyAgent
{
	public delegate void LogCallbackDelegate(string condition, string stackTrace, LogType type);

	private static readonly object gate = new object();
	private static LogCallbackDelegate callbacks;
	private static bool listening;
	[ThreadStatic] private static bool forwarding;
	private static bool debugMode;

	/// <summary>In debug mode the SDK prints what it is told on the console (never through Debug, which would loop back).</summary>
	public static void ConfigDebugMode(bool enable) { debugMode = enable; Trace("debug mode " + enable); }
	public static void InitWithAppId(string appId) { Trace("init with app id " + appId); }
	public static void EnableExceptionHandler() { Trace("exception handler enabled (nothing is reported)"); }
	public static void ConfigAutoReportLogLevel(LogSeverity level) { Trace("auto report level " + level); }

	/// <summary>Adds the callback (once: the same callback registered again is not doubled) and starts listening to the engine's log.</summary>
	public static void RegisterLogCallback(LogCallbackDelegate handler)
	{
		if (handler == null) return;
		lock (gate)
		{
			if (callbacks == null || Array.IndexOf(callbacks.GetInvocationList(), handler) < 0) callbacks += handler;
			if (!listening) { Application.logMessageReceived += Forward; listening = true; }
		}
	}

	/// <summary>Removes the callback: it gets no more messages.</summary>
	public static void UnregisterLogCallback(LogCallbackDelegate handler)
	{
		lock (gate) callbacks -= handler;
	}

	/// <summary>
	/// Every callback gets the message on the thread that logged it. A callback that throws is reported
	/// on the console and the logging call goes on; a message logged by a callback itself is not fed
	/// back to it. No lock is held while the callbacks run (they may take locks of their own).
	/// </summary>
	private static void Forward(string condition, string stackTrace, LogType type)
	{
		LogCallbackDelegate handlers;
		lock (gate) handlers = callbacks;
		if (handlers == null || forwarding) return;
		forwarding = true;
		try
		{
			foreach (LogCallbackDelegate h in handlers.GetInvocationList())
			{
				try { h(condition, stackTrace, type); }
				catch (Exception e) { Console.Error.WriteLine("[Bugly] log callback failed: " + e); }
			}
		}
		finally { forwarding = false; }
	}

	private static void Trace(string text) { if (debugMode) Console.WriteLine("[Bugly] " + text); }
}
