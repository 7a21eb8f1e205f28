// Stand-in for the privacy helper CksExt.exe, which can't be had: it works on the stand-in
// browser's record of history, cache and cookies (~/.iexplore/Record.txt, written by
// stubs/iexplore) and on a stand-in recycle bin beside it (~/.iexplore/RecycleBin), never on the
// machine's own files.
//   CksExt.exe OutputCookies "<file>"        writes the record into <file>
//   CksExt.exe DeleteAllCookies "<file>" [RecycleBin] [BrowserHistory] [Images] [Cookies] [DontDeleteCookies]
//                                            deletes what the words name (with DontDeleteCookies,
//                                            <file> first holds the sites whose cookies are kept),
//                                            then writes what is left into <file>
// A record line "Visited: ..." is a history item, "Cookie: <site>" a cookie, any other a cache item.
using System;
using System.Collections.Generic;
using System.IO;

namespace CksExt
{
	public class CksExt
	{
		public static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.Error.WriteLine("usage: CksExt.exe OutputCookies|DeleteAllCookies <file> [words]");
				return 1;
			}
			string strFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".iexplore");
			string strRecord = Path.Combine(strFolder, "Record.txt");
			string strFile = args[1].Replace('\\', Path.DirectorySeparatorChar);
			List<string> Words = new List<string>(args);
			List<string> Record = new List<string>(File.Exists(strRecord) ? File.ReadAllLines(strRecord) : new string[0]);

			if (args[0] == "DeleteAllCookies")
			{
				List<string> KeptSites = new List<string>();
				if (Words.Contains("DontDeleteCookies") && File.Exists(strFile))
				{
					foreach (string strSite in File.ReadAllLines(strFile))
						KeptSites.Add(strSite.Trim().ToLower());
				}

				List<string> Left = new List<string>();
				foreach (string strLine in Record)
				{
					bool bHistory = strLine.StartsWith("Visited:");
					bool bCookie = strLine.StartsWith("Cookie:");
					bool bDelete = bHistory ? Words.Contains("BrowserHistory")
						: bCookie ? Words.Contains("Cookies") && !KeptSites.Contains(strLine.Substring(7).Trim().ToLower())
						: Words.Contains("Images");
					if (!bDelete)
						Left.Add(strLine);
				}
				Record = Left;
				Directory.CreateDirectory(strFolder);
				File.WriteAllLines(strRecord, Record.ToArray());

				string strRecycleBin = Path.Combine(strFolder, "RecycleBin");
				if (Words.Contains("RecycleBin") && Directory.Exists(strRecycleBin))
				{
					Directory.Delete(strRecycleBin, true);
					Directory.CreateDirectory(strRecycleBin);
				}
			}
			else if (args[0] != "OutputCookies")
			{
				Console.Error.WriteLine("CksExt: unknown command " + args[0]);
				return 1;
			}

			File.WriteAllLines(strFile, Record.ToArray());
			return 0;
		}
	}
}
