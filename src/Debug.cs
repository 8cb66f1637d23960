/*
 * A static class named Debug, declared in the global namespace, so unqualified Debug calls resolve
 * to it instead of to UnityEngine.Debug. It forwards logging, line drawing and the debug-build
 * flag to Unity. Every method has Conditional("DEBUG"), so without that symbol each call site and
 * its argument expressions are dropped; only isDebugBuild stays.
 */
using UnityEngine;
using System.Diagnostics;

public static class Debug
{
	#region Properties
	public static bool isDebugBuild
	{
		get { return UnityEngine.Debug.isDebugBuild; }
	}
	#endregion

	#region Public functions

	#region Logging
	[Conditional("DEBUG")]
	public static void Log(object message)
	{
		UnityEngine.Debug.Log(message);
	}
	
	[Conditional("DEBUG")]
	public static void Log(object message, Object context)
	{
		UnityEngine.Debug.Log(message, context);
	}
	
	[Conditional("DEBUG")]
	public static void LogError(object message)
	{
		UnityEngine.Debug.LogError(message);
	}
	
	[Conditional("DEBUG")]
	public static void LogError(object message, Object context)
	{
		UnityEngine.Debug.LogError(message, context);
	}

	[Conditional("DEBUG")]
	public static void LogWarning(object message)
	{
		UnityEngine.Debug.LogWarning(message.ToString());
	}

	[Conditional("DEBUG")]
	public static void LogWarning(object message, Object context)
	{
		UnityEngine.Debug.LogWarning(message.ToString(), context);
	}
	#endregion

	#region Drawing
	/// <summary>
	/// The default Color is new Color(), with all four components zero, and a duration of 0 draws
	/// for one frame.
	/// </summary>
	[Conditional("DEBUG")]
	public static void DrawLine(Vector3 start, Vector3 end, Color color = new Color(), float duration = 0.0f, bool depthTest = true)
	{
		UnityEngine.Debug.DrawLine(start, end, color, duration, depthTest);
	}

	[Conditional("DEBUG")]
	public static void DrawRay(Vector3 start, Vector3 dir, Color color = new Color(), float duration = 0.0f, bool depthTest = true)
	{
		UnityEngine.Debug.DrawRay(start, dir, color, duration, depthTest);
	}
	#endregion

	[Conditional("DEBUG")]
	public static void Assert(bool condition)
	{
		// A false condition throws a bare System.Exception with no message.
		if(condition == false)
		{
			throw new System.Exception();
		}
	}

	#endregion
}
