/*
 * Static, stateless helpers: creating the folder that holds a file path, stripping a file name's
 * extension, shortening text with an ellipsis and masking a password.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace Common
{
	public class Common
	{
		public static bool CreateDirectory(string strDirectory)
		{
			if (strDirectory == null || strDirectory.Length == 0)
			{
				return false;
			}

			// The argument is taken as a file path, so "C:\a\b\log.txt" makes sure C:\a\b exists.
			FileInfo myFile = new FileInfo(strDirectory);
			if (Directory.Exists(myFile.DirectoryName))
			{
				return true;
			}

			try
			{
				// Each pass creates the highest missing ancestor, and the loop ends once the
				// target folder exists; any exception returns false.
				while (!myFile.Directory.Exists)
				{
					DirectoryInfo aParent = myFile.Directory;
					DirectoryInfo Temp;
					do
					{
						Temp = aParent;
						aParent = aParent.Parent;
					} while (!aParent.Exists);

					Directory.CreateDirectory(Temp.FullName);
				}
			}
			catch
			{
				return false;
			}

			return true;
		}
		public static string JustFileName(string strFilename)
		{
			FileInfo TempFile = new FileInfo(strFilename);
			// "C:\data\report.txt" gives Name "report.txt" minus ".txt", leaving "report".
			return TempFile.Name.Substring(0, TempFile.Name.Length - TempFile.Extension.Length);
		}

		public static string DotDotDot(string strString, int nLength)
		{
			if (strString == null ||
				strString.Length <= nLength)
			{
				return strString;
			}
			// Keeps the result at nLength characters, e.g. 10 gives 7 characters plus "...".
			return strString.Substring(0, nLength-3) + "...";
		}

		public static string PasswordMask(string strPassword)
		{
			string Mask = "*";
			string Output = "";
			System.CharEnumerator pEnum = strPassword.GetEnumerator();
			while (pEnum.MoveNext())
			{
				// One asterisk per character, so "abc" gives "***".
				Output = Output+Mask;
			}
			return Output;
		}
	}
}
