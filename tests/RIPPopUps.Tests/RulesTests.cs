/*
 * Exercises the helpers the program rests on: XmlMgr reads, writes and inserts by path and
 * recovers from a broken file; the Common and Globals parsers; the registry helpers, which store
 * the default of a read of a missing value; ListViewComparer's numeric sort; the privacy counts
 * and the about-to-delete text; registration key refusal; and the trial day counter kept in an
 * enciphered file. Many asserts read with a default unlike the expected value, so they pass only
 * on what was stored or computed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using RIPPopUpsOptions;
using Xunit;
using G = Globals.Globals;
using R = Globals.RegisterValues;
using Totals = Privacy.Privacy.CookieTreeViewTotals;

namespace RIPPopUps.Tests
{
	/// <summary>
	/// The rules the program rests on: XML settings, parsers and helpers, the registry helpers, list
	/// sorting, privacy counts and text, and the licence and trial.
	/// </summary>
	public class RulesTests : IDisposable
	{
		private const string STATIC = "Software\\RIPPopups\\Static";

		public RulesTests() { Ui.Reset(); }
		public void Dispose() { Ui.Reset(); }

		/// <summary>
		/// Parses a string into an XmlMgr and fails the test at once if it does not load.
		/// </summary>
		private static XmlMgr.XmlMgr Xml(string strXml)
		{
			XmlMgr.XmlMgr x = new XmlMgr.XmlMgr();
			Assert.True(x.LoadXmlStr(strXml));
			return x;
		}

		[Fact]
		public void XmlValuesAreSetAndReadByPathAsCDataWithDefaults()
		{
			XmlMgr.XmlMgr x = Xml("<Root/>");
			// A missing path is made under the root, and the value is stored as CDATA:
			// <B><![CDATA[5]]></B>.
			Assert.True(x.SetXmlValue("A/B", 5));
			Assert.Equal(5, x.GetXmlValue("A/B", 0));
			Assert.Contains("<B><![CDATA[5]]></B>", x.strContents);
			Assert.Equal(7, x.GetXmlValue("A/Missing", 7));
			x.SetXmlValue("A/Text", "abc");
			// A missing node gives the default (7), but a node whose text is not a number reads as
			// 0, not the default 9; as a bool it reads false, while as a DateTime it gives back
			// the default.
			Assert.Equal(0, x.GetXmlValue("A/Text", 9));
			XmlMgr.XmlMgr Plain = Xml("<Root><A>old</A></Root>");
			Plain.SetXmlValue("A", "new");
			Assert.Equal("new", Plain.GetXmlValue("A", ""));
			Assert.True(x.GetXmlValue("A/Text", true) == false);
			DateTime Day = new DateTime(2020, 1, 2);
			Assert.Equal(Day, x.GetXmlValue("A/Text", Day));
			Assert.Equal("abc", x.GetXmlValue("/A/Text/", ""));

			// With no document loaded, a write returns false and a read returns the default.
			Assert.False(new XmlMgr.XmlMgr().SetXmlValue("A", "1"));
			Assert.Equal("d", new XmlMgr.XmlMgr().GetXmlValue("A", "d"));
		}

		[Fact]
		public void XmlAttributesAndInsertedNodesReturnTheirPaths()
		{
			XmlMgr.XmlMgr x = Xml("<Root><A><C>1</C></A></Root>");
			Assert.True(x.SetAttributeValue("A/C", "k", "v"));
			Assert.Equal("v", x.GetAttributeValue(x.GetXmlNode("A/C"), "k", ""));
			// An empty attribute value is refused with false; a missing attribute gives the
			// default 3.
			Assert.False(x.SetAttributeValue("A/C", "k", ""));
			Assert.Equal(3, x.GetAttributeValue(x.GetXmlNode("A/C"), "missing", 3));

			// Returned paths count from 1: appending a second C gives C[2].
			Assert.Equal("A[1]/C[2]", x.AppendXml("A", "<C>2</C>"));
			Assert.Equal("A[1]/D[1]", x.InsertXml("A/C", "<D/>", false));
			// Prepending two nodes returns the path of the first, which becomes A's first child.
			Assert.Equal("A[1]/E[1]", x.PrependXml("A", "<E/><F/>"));
			Assert.Equal("E", x.GetXmlNode("A").FirstChild.Name);
			Assert.Equal(2, x.GetTotalNode_XPath("A/C"));
			// The n argument counts from 0: n = 1 names the second C, A[1]/C[2], and n = 2 is past
			// the end and gives null.
			Assert.Equal("A[1]/C[2]", x.GetNthNode_XPath("A/C", 1, "Root"));
			Assert.Null(x.GetNthNode_XPath("A/C", 2, "Root"));
			Assert.Null(x.AppendXml("A", "<broken"));
			Assert.True(x.DeleteXmlNode("A/D"));
			Assert.Equal(0, x.GetTotalNode_XPath("A/D"));
		}

		[Fact]
		public void XmlFilesAreCreatedSavedReopenedAndABrokenFileRecreated()
		{
			string strFile = Path.Combine(Path.GetTempPath(), "xml", "deep", "settings.xml");
			XmlMgr.XmlMgr x = new XmlMgr.XmlMgr();
			Assert.True(x.OpenXmlFile(strFile, "Root"));
			x.SetXmlValue("Window/Width", 640);
			Assert.True(x.SaveXmlFile());

			XmlMgr.XmlMgr y = new XmlMgr.XmlMgr();
			Assert.True(y.OpenXmlFile(strFile, "Root"));
			Assert.Equal(640, y.GetXmlValue("Window/Width", 0));
			Assert.NotNull(y.AppendXml("Window", "<Height>480</Height>"));
			// Each insert or update sets NeedToSave again, even right after a save.
			Assert.True(y.NeedToSave);
			Assert.True(y.SaveXmlFile());
			Assert.True(y.UpdateXml("Window/Height", "<Height>600</Height>"));
			Assert.True(y.NeedToSave);

			File.WriteAllText(strFile, "<!-- settings --><Root><Width>800</Width></Root>");
			Assert.True(y.OpenXmlFile(strFile, "Root"));
			Assert.Equal(800, y.GetXmlValue("Width", 0));

			// A file that does not parse still opens: the document starts over with root Root, so
			// the old width reads as the default 0.
			File.WriteAllText(strFile, "<<broken");
			Assert.True(y.OpenXmlFile(strFile, "Root"));
			Assert.Equal("Root", y.BaseName);
			Assert.Equal(0, y.GetXmlValue("Window/Width", 0));
			Assert.False(new XmlMgr.XmlMgr().OpenXmlFile("", "Root"));
		}

		[Fact]
		public void CommonParsersAndStringHelpers()
		{
			// Unparsable text gives the default 4; a 20-digit number overflows Int64 and gives 0.
			Assert.Equal(4, Common.Parser.Int32Parser("x", 4));
			Assert.Equal(0, Common.Parser.Int64Parser("99999999999999999999"));
			Assert.Equal("b", Common.Parser.GetBetween(0, "a[b]c", "[", "]"));
			// When the end mark comes before the start mark, the whole input comes back.
			Assert.Equal("a]b[c", Common.Parser.GetBetween(0, "a]b[c", "[", "]"));
			Assert.Equal("", Common.Parser.GoodString(5));
			// The www prefix and the top-level part are dropped and the first letter is
			// upper-cased; a name with nothing before its dot gives "".
			Assert.Equal("Example", Common.Parser.ExtractDomainName("www.example.com"));
			Assert.Equal("Localhost", Common.Parser.ExtractDomainName("localhost"));
			Assert.Equal("", Common.Parser.ExtractDomainName(".com"));
			// The cut keeps the length at 10: 7 of the 12 letters plus three dots.
			Assert.Equal("abcdefg...", Common.Common.DotDotDot("abcdefghijkl", 10));
			Assert.Equal("short", Common.Common.DotDotDot("short", 10));
			Assert.Equal("report", Common.Common.JustFileName("/x/report.txt"));

			string strDir = Path.Combine(Path.GetTempPath(), "common", "a", "b");
			Assert.True(Common.Common.CreateDirectory(Path.Combine(strDir, "file.txt")));
			Assert.True(Directory.Exists(strDir));
			Assert.False(Common.Common.CreateDirectory(""));

			// The returned path leaves out Top[1], which the second argument names, and gives the
			// second B as B[2].
			Assert.Equal("Root[1]/B[2]", Common.XmlHelper.CreateXPath(Xml("<Top><Root><B/><B/></Root></Top>").GetXmlNode("Root/B[2]"), "x/Top[1]/y"));
		}

		[Fact]
		public void GlobalsParsersAndDomainExtraction()
		{
			Assert.Equal("1", G.GetBetween(0, "a=1;", "=", ";"));
			// A null end mark returns everything after the start mark.
			Assert.Equal("b=2", G.GetBetween(0, "a=1;b=2", ";", null));
			Assert.Equal("example.com", G.ExtractDomain("http://www.Example.com/page?x=1"));
			Assert.Equal("a.b", G.ExtractDomain("https://a.b"));
			Assert.Equal("(Local)", G.ExtractDomain("file:///tmp/page.html"));
			Assert.False(G.BooleanParser("yes"));
			Assert.True(G.BooleanParser("True"));
			Assert.Equal(0, G.Int32Parser(null));
			Assert.Equal(12, G.Int32Parser("12"));
			Assert.Equal(System.Drawing.Color.Red.ToArgb(), G.ColorParser(System.Drawing.Color.Red.ToArgb(), 0).ToArgb());
		}

		[Fact]
		public void RegistryReadsWriteBackTheirDefaults()
		{
			Assert.True(G.GetRegistryBool(STATIC, "Fresh", true));
			// The read of the missing Fresh stored its default, so it reads back as the string
			// "True".
			Assert.Equal("True", G.GetRegistryStr(STATIC, "Fresh", ""));
			Assert.Equal(7, G.GetRegistryDWord(STATIC, "Count", 7));
			Assert.True(G.RegistryValueExist(STATIC, "Count"));
			// Count holds the DWORD 7, which both helpers read as false as a bool.
			Assert.False(G.GetRegistryBool(STATIC, "Count", true));
			Assert.False(Common.RegistryUtil.GetRegistryBool(STATIC, "Count", true));
			G.SetRegistryValue(STATIC, "Text", "abc");
			Assert.Equal(3, G.GetRegistryDWord(STATIC, "Text", 3));
			Assert.False(G.GetRegistryBool(STATIC, "Text", true));
			G.DeleteRegistryValue(STATIC, "Text");
			Assert.False(G.RegistryValueExist(STATIC, "Text"));
			Assert.Null(G.GetAllRegistryValues("Software\\RIPPopups\\Missing"));
		}

		[Fact]
		public void BlockedListSortsTheTotalColumnAsNumbers()
		{
			ListView List = new ListView();
			// As text the totals would sort 100, 12, 9; the comparer orders column 1 as numbers, 9
			// < 12 < 100.
			foreach (string strTotal in new string[] { "9", "100", "12" })
				List.Items.Add(new ListViewItem(new string[] { "site" + strTotal, strTotal }));
			ListViewComparer Compare = new ListViewComparer();
			Compare.SortItemIndex = 1;
			List.Sorting = SortOrder.Ascending;
			Assert.True(Compare.Compare(List.Items[0], List.Items[2]) < 0);
			Assert.True(Compare.Compare(List.Items[2], List.Items[1]) < 0);
			List.Sorting = SortOrder.Descending;
			// The sign follows the list's Sorting: Descending flips it.
			Assert.True(Compare.Compare(List.Items[0], List.Items[2]) > 0);
			Compare.SortItemIndex = 0;
			// Column 0 compares as text while still descending: "site100" is below "site9" as
			// text, so the flipped result is positive.
			Assert.True(Compare.Compare(List.Items[1], List.Items[0]) > 0);
			Assert.Equal(0, Compare.Compare("a", List.Items[0]));
		}

		[Fact]
		public void PrivacyCountsTheHelpersFileByLineKind()
		{
			// Besides one Visited line and two Cookie lines the file holds four others, the blank
			// line and Other: z among them, matching ImageCache 4.
			File.WriteAllText(G.PATH_BasePath + "Cks.txt", "Visited: http://a/\nCookie: a\nhttp://a/b.gif\nhttps://c/\n\nOther: z\nCookie: b\n");
			G.SetRegistryValue(STATIC, "BrowserHistory", true);
			G.SetRegistryValue(STATIC, "ImageCache", false);
			G.SetRegistryValue(STATIC, "Cookies", true);
			Totals.ImageCacheNotDeleted = 0;
			Privacy.Privacy.CalcUnDeleted();
			Assert.Equal(1, Totals.BrowserHistory);
			Assert.Equal(2, Totals.Cookies);
			Assert.Equal(4, Totals.ImageCache);
			Assert.Equal(2, G.GetRegistryDWord(STATIC, "CookiesNope", 0));
			Assert.Equal(0, Totals.ImageCacheNotDeleted);
		}

		[Fact]
		public void AboutToDeleteTextListsTheSelectionAndIsCutAt75()
		{
			// On a fresh install, what the text lists is what a delete without the warning deletes.
			string strRecord = Path.Combine(iexplore.BrowserWindow.RecordFolder, "Record.txt");
			Directory.CreateDirectory(iexplore.BrowserWindow.RecordFolder);
			File.WriteAllText(strRecord, "Visited: http://a.example/\nCookie: a.example\n");
			// With the fresh-install selection the delete takes the history line and leaves the
			// cookie, since cookies are not selected.
			Assert.True(Privacy.Privacy.DeleteSelected());
			Ui.WaitFor(() => File.ReadAllText(strRecord).Trim() == "Cookie: a.example", "the history to be deleted");

			Privacy.Privacy.UpdateAboutToDelete();
			// The header and three items fill 66 characters; adding "  *Run History" would bring
			// it to 81, so "  *..." ends the text instead, while the short text lists all five
			// selected items.
			Assert.Equal("Click to DELETE: \n  *Browser History\n  *Image Cache\n  *Typed Urls\n  *...", Privacy.Privacy.m_strAboutToDelete);
			Assert.Equal("  *Browser History\n  *Image Cache\n  *Typed Urls\n  *Run History\n  *User Temp Folder\n", Privacy.Privacy.m_strAboutToDeleteShort);

			foreach (string strItem in new string[] { "BrowserHistory", "ImageCache", "TypeUrls", "RunHistory", "UserTempFolder" })
				G.SetRegistryValue(STATIC, strItem, false);
			G.SetRegistryValue(STATIC, "RecycleBin", true);
			Privacy.Privacy.UpdateAboutToDelete();
			Assert.Equal("Click to DELETE: \n  *Recycle Bin", Privacy.Privacy.m_strAboutToDelete);
			G.SetRegistryValue(STATIC, "RecycleBin", false);
			Privacy.Privacy.UpdateAboutToDelete();
			Assert.Equal("Nothing", Privacy.Privacy.m_strAboutToDelete);
		}

		[Fact]
		public void RegistrationKeysAreRefused()
		{
			Assert.False(G.RegVerify(null));
			Assert.False(G.RegVerify(""));
			Assert.False(G.RegVerify("short"));
			Assert.False(G.RegVerify("AAAAAAAAAAAAA"));
		}

		[Fact]
		public void TrialCountsEachDayOnceInTheEncryptedFileAndExpiresAt30()
		{
			string strFile = G.PATH_BasePath + "mcp82.dll";
			// The first check creates the trial file and counts day 1; a second check on the same
			// day keeps 1, lets the program go on and shows no reminder.
			G.CheckRegAndExpTime();
			Assert.True(File.Exists(strFile));
			Assert.DoesNotContain("LanbeLor", File.ReadAllText(strFile));
			Assert.Equal(1, R.nTotalUsage);

			G.CheckRegAndExpTime();
			Assert.Equal(1, R.nTotalUsage);
			Assert.True(R.bContinue);
			Assert.False(G.g_bReminder);

			// The file is saved with 28 days and yesterday as last load; memory is set to 1 before
			// the check, so 29 comes from the file: 28 + 1, not expired but with the reminder.
			R.nTotalUsage = 28;
			R.LastLoaded = DateTime.Now.AddDays(-1);
			G.SetCheckRegAndExpTime();
			R.nTotalUsage = 1;
			G.CheckRegAndExpTime();
			Assert.Equal(29, R.nTotalUsage);
			Assert.False(R.fExpired);
			Assert.True(G.g_bReminder);

			// A gap of a year still adds a single day: 29 + 1 = 30, which expires the trial.
			R.LastLoaded = DateTime.Now.AddYears(-1);
			G.SetCheckRegAndExpTime();
			G.CheckRegAndExpTime();
			Assert.Equal(30, R.nTotalUsage);
			Assert.True(R.fExpired);
		}

		[Fact]
		public void RegisteredAndFreeCopiesCountNoDaysAndABrokenFileStartsOver()
		{
			string strFile = G.PATH_BasePath + "mcp82.dll";
			// A free copy saved in the file sets bFreeVersion on load and adds no day to the
			// stored 10, though the last load was three days back.
			R.bFreeVersion = true;
			R.nTotalUsage = 10;
			R.LastLoaded = DateTime.Now.AddDays(-3);
			G.SetCheckRegAndExpTime();
			R.bFreeVersion = false;
			G.CheckRegAndExpTime();
			Assert.True(R.bFreeVersion);
			Assert.Equal(10, R.nTotalUsage);

			// A file the cipher did not make reads as empty: the values in memory stay.
			Ui.Reset();
			File.WriteAllText(strFile, "not made by the cipher");
			R.nTotalUsage = 4;
			G.CheckRegAndExpTime();
			Assert.False(R.bFreeVersion);
			Assert.Equal(4, R.nTotalUsage);
		}
	}
}
