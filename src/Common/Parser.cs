/*
 * Lenient conversions from strings and objects. Each parser catches every exception, whether from
 * null, bad format or overflow, and returns a default instead: 0, false or the caller's value.
 * GetBetween slices text between two markers and is used by the XML helper to split paths.
 * GoodString and ExtractDomainName turn arbitrary input into a display string and return "" on
 * null.
 */
using System;
using Microsoft.Win32;

namespace Common
{
	public class Parser
	{
		public static int Int32Parser(string str)
		{
			return Int32Parser(str, 0);
		}

		public static int Int32Parser(string str, int nDefault)
		{
			try
			{
				return Int32.Parse(str);
			}
			catch
			{
				return nDefault;
			}
		}

		/// <summary>
		/// Unlike the others, this parser has no overload that takes a default; any failure gives
		/// 0.
		/// </summary>
		public static long Int64Parser(string str)
		{
			try
			{
				return Int64.Parse(str);
			}
			catch
			{
				return 0;
			}
		}

		public static double DoubleParser(string str)
		{
			return DoubleParser(str, 0);
		}

		public static double DoubleParser(string str, double dblDefault)
		{
			try
			{
				return Double.Parse(str);
			}
			catch
			{
				return dblDefault;
			}
		}

		public static bool BooleanParser(string str)
		{
			return BooleanParser(str, false);
		}

		public static bool BooleanParser(string str, bool fDefault)
		{
			try
			{
				return Boolean.Parse(str);
			}
			catch
			{
				return fDefault;
			}
		}

		public static DateTime DateTimeParser(string str, DateTime aTimeDateDefault)
		{
			try
			{
				return DateTime.Parse(str);
			}
			catch
			{
				return aTimeDateDefault;
			}
		}

		/// <summary>
		/// Returns the text after FirstStr (searched from StartIndex) and before the next EndStr.
		/// For example, (0, "a=[x];", "[", "]") finds "[" at 2, starts at 3, finds "]" at 4 and
		/// returns "x". A null FirstStr starts at 0 and a null EndStr runs to the end; if either
		/// marker is missing, the whole SearchStr comes back unchanged.
		/// </summary>
		public static string GetBetween(int StartIndex, string SearchStr, string FirstStr, string EndStr)
		{
			int iStart = 0;
			int iEnd = 0;
			if (FirstStr == null)
			{
				iStart = 0;
			}
			else
			{
				iStart = SearchStr.IndexOf(FirstStr, StartIndex);
				if (iStart < 0)
				{
					return SearchStr;
				}
				iStart += FirstStr.Length;
			}

			if (EndStr == null)
			{
				iEnd = SearchStr.Length;
			}
			else
			{
				iEnd = SearchStr.IndexOf(EndStr, iStart);
				if (iEnd < 0)
				{
					return SearchStr;
				}
			}

			return SearchStr.Substring(iStart, iEnd - iStart);
		}

		public static string GoodString(object obj)
		{
			string oRetVal = "";
            if (obj == null)
            {
                return "";
            }

            try
            {
                // Only a real string survives the cast; any other type lands in the catch and
                // yields "".
                oRetVal = (string)obj;
            }
            catch
            {
                return "";
            }
            
            return oRetVal;
		}

        public static string ExtractDomainName(string strDomain)
        {
            string strName = "";

            if (strDomain == null || strDomain.Length == 0)
            {
                return "";
            }

            string[] List = strDomain.Split('.');
			if (List.Length <= 1)
            {
                strName = strDomain;
            }
            else
            {
                strName = (string)List.GetValue(List.Length - 2);
            }
            
            // The first letter is capitalised; a name such as ".com" leaves an empty label, which
            // comes back as it is.
            if (strName.Length > 0)
            {
                strName = strName.Substring(0, 1).ToUpper() + strName.Substring(1, strName.Length - 1);
            }
            return strName;
        }
    }
}
