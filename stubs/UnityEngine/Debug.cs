// Stand-in for the Unity engine's Debug class, which no registry serves: only the calls the
// project makes, writing to the console.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(string message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(string message)
		{
			Console.Error.WriteLine(message);
		}
	}
}
