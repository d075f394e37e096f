/*
 * Sends log messages to System.Diagnostics trace listeners at error, warning or information level;
 * FILE is written as information.
 */
using System;
using System.Diagnostics;

namespace Common
{
	public enum LogType
	{
		Error,
		Warning,
		FILE
	}

	public static class Logger
	{
		public static void WriteLog(string message, LogType type)
		{
			if (type == LogType.Error)
				Trace.TraceError(message);
			else if (type == LogType.Warning)
				Trace.TraceWarning(message);
			else
				Trace.TraceInformation(message);
		}

		public static void WriteLog(string message, Exception ex, LogType type)
		{
			// The exception is appended after a line break, using its ToString text.
			WriteLog(message + Environment.NewLine + ex, type);
		}
	}
}
