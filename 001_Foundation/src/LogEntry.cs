/*
 * Holds one log message with its UTC creation time and its creating thread id, both captured when
 * the entry is constructed.
 */
using System;
using System.Threading;

namespace Foundation
{
	public class LogEntry
	{
		public DateTime Created { get; } = DateTime.UtcNow;
		public int ThreadId { get; } = Thread.CurrentThread.ManagedThreadId;
		public LogEntryType LogEntryType { get; set; }
		public SubSystem SubSystem { get; set; }
		public string Message { get; set; }
	}

	public enum LogEntryType
	{
		Info,
		Error
	}

	public enum SubSystem
	{
		In,
		Admin
	}
}
