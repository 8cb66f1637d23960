/*
 * Two static Action hooks for play and stop. They are null until some code assigns them, so
 * callers need null checks.
 */
using UnityEngine;

public static class VideoPlayer
{
	public static System.Action Play;
	public static System.Action Stop;
}
