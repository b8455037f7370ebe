/*
 * ILog logs exceptions, with caller member, file and line filled in at the call site, and error
 * and info messages; IMultiItemLogWithSeverity records severity-tagged messages per item id.
 */
using System;
using System.Runtime.CompilerServices;

namespace Foundation.Logging
{
	public interface ILog
	{
		void LogException(
			  string version,
			  Exception ex,
			  string message = "",
			  [CallerMemberName] string memberName = "unknown",
			  [CallerFilePath] string filePath = "unknown",
			  [CallerLineNumber] int lineNumber = -1);

		void LogError(string version, string message, params object[] formatArguments);

		void LogInfo(string message, params object[] formatArguments);
	}

	public interface IMultiItemLogWithSeverity
	{
		void AddMessage(string itemId, LogSeverity severity, string message);
	}
}
