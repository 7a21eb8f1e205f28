/*
 * Writes error text to the Windows event log under the given source, discarding any exception from
 * writing.
 */
using System.Diagnostics;

namespace Common
{
	public class Logging
	{
		public static void WriteDebugEvent(string Source, string Message)
		{
		}

		public static void WriteErrorEvent(string Source, string Message)
		{
			try
			{
				EventLog.WriteEntry(Source, Message, EventLogEntryType.Error);
			}
			catch
			{
			}
		}
    }
}
