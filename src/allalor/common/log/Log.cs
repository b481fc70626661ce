using System;

namespace allalor.common.log
{
	/// <summary>
	/// Log of the localization driver; errors go to the standard error stream.
	/// </summary>
	public static class Log
	{
		public static void Error(string format, params object[] args)
		{
			Console.Error.WriteLine("[Error] " + string.Format(format, args));
		}
	}
}
