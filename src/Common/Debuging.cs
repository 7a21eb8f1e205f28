/*
 * Static debugging helpers; the error writer sends text to the Windows event log under the given
 * source and ignores any failure to write.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Common
{
	public class Debuging
	{
		public static void WriteMyEvent(string Source, string Message)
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

		public static void DebugMessage(bool fValue, string strMessage)
		{
		}

		public static void DebugMessage(string strMessage, System.Exception exc)
		{
			string strDebugMessage;

			// Appends the exception's full text, including its stack trace, after a blank line.
			strDebugMessage = strMessage + "\r\n\r\nLocation: " + exc.ToString();
			Debuging.DebugMessage(strDebugMessage);
		}

		public static void DebugMessage(string strMessage)
		{
		}
    }
}
