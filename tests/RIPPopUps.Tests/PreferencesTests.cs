/*
 * Drives the RIPOptions preferences window tab by tab and checks that each control change is
 * written to the registry at once, under the Action, Static and Action\Settings keys, and read
 * back when the window opens again. Get looks controls up by name inside m_Options, which Open
 * sets, so Open runs first in every test that touches a control. Tab indexes on OptionCtrl run 0
 * pop-ups, 1 allowed sites, 2 blocked, 3 privacy, 4 quick set, 5 settings. One test instead starts
 * the built program under mono and closes its window with a keystroke.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RIPPopUpsOptions;
using Xunit;
using G = Globals.Globals;
using R = Globals.RegisterValues;

namespace RIPPopUps.Tests
{
	/// <summary>
	/// The Preferences window, from Main and as the toolbar opens it.
	/// </summary>
	public class PreferencesTests : IDisposable
	{
		private const string ACTION = "Software\\RIPPopups\\Action";
		private const string STATIC = "Software\\RIPPopups\\Static";
		private const string SETTINGS = "Software\\RIPPopups\\Action\\Settings";
		private RIPOptions m_Options;

		public PreferencesTests() { Ui.Reset(); }
		public void Dispose() { Ui.Reset(); }

		private T Get<T>(string strName) where T : Control { return (T)Ui.Find(m_Options, strName); }
		/// <summary>
		/// Each call builds and shows a new window and replaces m_Options, so a test that reopens
		/// closes the old window first, as the pop-ups test does.
		/// </summary>
		private void Open(int nTab)
		{
			m_Options = Ui.Run(delegate { RIPOptions o = new RIPOptions(); o.Show(); return o; });
			Ui.Run(() => Get<TabControl>("OptionCtrl").SelectedIndex = nTab);
		}
		/// <summary>
		/// The tests read the registry right after this with no save step between, so the window
		/// has to write each box as it changes.
		/// </summary>
		private void Check(string strName, bool bChecked) { Ui.Run(() => Get<CheckBox>(strName).Checked = bChecked); }

		[Fact]
		public void MainOpensPreferencesAndClosingItEndsTheProgram()
		{
			// RIPPopUps.exe is looked for in the folder of the assembly that holds Globals, so it
			// has to be built into the same output folder.
			string strProgram = Path.Combine(Path.GetDirectoryName(typeof(G).Assembly.Location), "RIPPopUps.exe");
			Process Program = Process.Start(new ProcessStartInfo("mono", "\"" + strProgram + "\"") { UseShellExecute = false });
			try
			{
				// In xdotool's syntax: wait for a window with this title, activate it, then send
				// Alt+F4.
				Ui.Xdotool("search --sync --name \"RIP Pop-Ups Preferences\" windowactivate --sync key alt+F4");
				// Closing the preferences window has to end the whole process within 15 seconds.
				Assert.True(Program.WaitForExit(15000), "the program ended");
			}
			finally
			{
				// Kills the process only while it still runs, so a failed wait leaves nothing
				// behind.
				if (!Program.HasExited)
					Program.Kill();
			}
		}

		[Fact]
		public void PopUpsTabSavesTheModeAndItsExceptions()
		{
			Open(0);
			Ui.Run(() => Get<RadioButton>("rbtnNoPopUps").Checked = true);
			// Choosing No Pop-ups stores NoPopups and relabels the exceptions group to match.
			Assert.True(G.GetRegistryBool(STATIC, "NoPopups", false));
			Assert.Equal("Stop all pop-ups except", Ui.Run(() => Get<GroupBox>("grpExcept").Text));
			Check("chbOverrideSite", false);
			Assert.False(G.GetRegistryBool(STATIC, "chbOverrideSite", true));

			Ui.Run(() => Get<RadioButton>("rbtnPrompt").Checked = true);
			// Each read uses a default opposite to the expected value, so the assert passes only
			// on a stored value: switching to prompt clears NoPopups and sets PopUpPrompt.
			Assert.False(G.GetRegistryBool(STATIC, "NoPopups", true));
			Assert.True(G.GetRegistryBool(STATIC, "PopUpPrompt", false));

			Ui.Run(() => m_Options.Close());
			// Reopening checks that the window loads both the prompt mode and the unchecked
			// override from the registry.
			Open(0);
			Assert.True(Ui.Run(() => Get<RadioButton>("rbtnPrompt").Checked && !Get<CheckBox>("chbOverrideSite").Checked));
		}

		[Fact]
		public void AllowedSitesTabListsAndDeletesSitesExceptInTheFreeVersion()
		{
			// Seeded before Open, so the list and the lbTotalOverRide count of "2" come from the
			// registry.
			G.SetRegistryValue("Software\\RIPPopups\\Sites\\AllowedSites", "a.example", "");
			G.SetRegistryValue("Software\\RIPPopups\\Sites\\AllowedSites", "b.example", "");
			Open(1);
			ListView Sites = Get<ListView>("lsvOverRide");
			Assert.Equal("2", Ui.Run(() => Get<Label>("lbTotalOverRide").Text));
			Ui.Run(delegate { Sites.Items[0].Selected = true; Get<Button>("Allowed_DelSelected_btn").PerformClick(); });
			Assert.Single(G.GetAllRegistryValues("Software\\RIPPopups\\Sites\\AllowedSites"));
			Ui.Run(() => Get<Button>("Allowed_DelAll_btn").PerformClick());
			Assert.Empty(G.GetAllRegistryValues("Software\\RIPPopups\\Sites\\AllowedSites"));
			Assert.Equal("0", Ui.Run(() => Get<Label>("lbTotalOverRide").Text));

			// Switching to tab 0 and back makes the allowed sites tab apply the free version,
			// which disables both delete buttons.
			R.bFreeVersion = true;
			Ui.Run(() => Get<TabControl>("OptionCtrl").SelectedIndex = 0);
			Ui.Run(() => Get<TabControl>("OptionCtrl").SelectedIndex = 1);
			Assert.False(Ui.Run(() => Get<Button>("Allowed_DelAll_btn").Enabled || Get<Button>("Allowed_DelSelected_btn").Enabled));
		}

		[Fact]
		public void BlockedTabSortsSitesByTotalAndKeepsTheCounterSettings()
		{
			// With totals 3, 12 and 9, the order b, c, a asserted below holds only for a
			// descending numeric sort on the total.
			G.SetRegistryValue("Software\\RIPPopups\\Sites\\Blocked", "a.example", 3);
			G.SetRegistryValue("Software\\RIPPopups\\Sites\\Blocked", "b.example", 12);
			G.SetRegistryValue("Software\\RIPPopups\\Sites\\Blocked", "c.example", 9);
			G.SetRegistryValue(ACTION, "TotalBlocked", 24);
			Open(2);
			ListView Blocked = Get<ListView>("lsvBlocked");
			Assert.Equal("b.example c.example a.example", Ui.Run(() => Blocked.Items[0].Text + " " + Blocked.Items[1].Text + " " + Blocked.Items[2].Text));
			// StoppedSingle shows the units digit of TotalBlocked: 24 gives "4".
			Assert.Equal("4", Ui.Run(() => Get<Graphical_Digit.SingleDigit>("StoppedSingle").NumberStr));

			Check("ckbCounterEnabled", false);
			// CounterEnabled is kept as the text "False", while BlockLogging is read as a bool.
			Assert.Equal("False", G.GetRegistryStr(SETTINGS, "CounterEnabled", ""));
			Check("chbLoggBlockedSites", false);
			Assert.False(G.GetRegistryBool(ACTION, "BlockLogging", true));

			// After the sort Items[0] is b.example, the site with 12, so that is the value
			// deleted.
			Ui.Run(delegate { Blocked.Items[0].Selected = true; Get<Button>("Blocked_DelSelected_btn").PerformClick(); });
			Assert.False(G.RegistryValueExist("Software\\RIPPopups\\Sites\\Blocked", "b.example"));

			Ui.Click(Get<LinkLabel>("lnkCounterColor"), new Point(5, 5));
			ChangeColorfrm Colors = Ui.WaitForForm<ChangeColorfrm>();
			Ui.Run(delegate { Ui.Find(Colors, "pnlFGColor").BackColor = Color.Red; ((Button)Ui.Find(Colors, "btnApply")).PerformClick(); });
			// The colour form stores the foreground colour as an ARGB DWORD under Settings; the
			// StoppedTens digit is polled rather than asserted at once.
			Assert.Equal(Color.Red.ToArgb(), G.GetRegistryDWord(SETTINGS, "FGColor", 0));
			Ui.WaitFor(() => Get<Graphical_Digit.SingleDigit>("StoppedTens").fgColor.ToArgb() == Color.Red.ToArgb(), "the new colour");

			Ui.Click(Get<LinkLabel>("lnkResetCounter"), new Point(5, 5));
			Ui.Answer("RIP Pop-Ups", "OK");
			// The -1 default keeps a missing value from passing: only a stored 0 after the
			// confirmation ends the wait.
			Ui.WaitFor(() => G.GetRegistryDWord(ACTION, "TotalBlocked", -1) == 0, "the counter reset");
		}

		[Fact]
		public void PrivacyTabSavesTheSelectionCountsDeletesAndKeepsCookieSites()
		{
			string strRecord = Path.Combine(iexplore.BrowserWindow.RecordFolder, "Record.txt");
			Directory.CreateDirectory(iexplore.BrowserWindow.RecordFolder);
			// One Visited line, two cache lines (the page and logo.gif) and two cookies give the
			// counts 1, 2 and 2 asserted below.
			File.WriteAllText(strRecord, "Visited: http://a.example/\nhttp://a.example/\nhttp://a.example/logo.gif\nCookie: a.example\nCookie: b.example\n");
			// a.example is a kept cookie site, so after the delete the record holds only its
			// cookie line.
			G.SetRegistryValue("Software\\RIPPopups\\Sites\\AllowedCookies", "a.example", "");
			Open(3);
			TreeView Items = Get<TreeView>("CookieTreeView");
			// Node 2 is Cookies; checking it stores Cookies as true, so the delete below takes
			// b.example's cookie too.
			Ui.Run(() => Items.Nodes[2].Checked = true);
			Assert.True(G.GetRegistryBool(STATIC, "Cookies", false));
			G.SetRegistryValue(STATIC, "UserTempFolder", false);

			Ui.Run(() => Get<Button>("CalcTotalItems").PerformClick());
			Assert.Equal("Browser History (1 items)|Image Cache (2 items)|Cookies (2 items)", Ui.Run(() => Items.Nodes[0].Text + "|" + Items.Nodes[1].Text + "|" + Items.Nodes[2].Text));

			Ui.Click(Get<PictureBox>("btnDelCookies"));
			Ui.Answer("You are about to delete", "Ok");
			// History and both cache lines go with the default selection, and b.example's cookie
			// with the Cookies item.
			Ui.WaitFor(() => File.ReadAllText(strRecord).Trim() == "Cookie: a.example", "the helper to delete all but the kept cookie");

			// The second SecurityTab page lists allowed cookie sites: a.example alone gives "1".
			Ui.Run(() => Get<TabControl>("SecurityTab").SelectedIndex = 1);
			Assert.Equal("1", Ui.Run(() => Get<Label>("lbTotalCookies").Text));
			Ui.Run(() => Get<Button>("btnDelAll").PerformClick());
			Assert.Empty(G.GetAllRegistryValues("Software\\RIPPopups\\Sites\\AllowedCookies"));
		}

		[Fact]
		public void FreeVersionSavesOnlyTheTopFourPrivacyItems()
		{
			// As switching to the free version leaves them
			R.bFreeVersion = true;
			foreach (string strItem in new string[] { "RunHistory", "RecentDocuments", "RecycleBin", "MediaPlayer", "UserTempFolder" })
				G.SetRegistryValue(STATIC, strItem, false);
			Open(3);
			TreeView Items = Get<TreeView>("CookieTreeView");
			Ui.Post(() => Items.Nodes[4].Checked = true);
			Ui.Answer("Registered Version Only", "OK");
			// Node 4 is RunHistory: the free version refuses it with a message box and unchecks
			// it, so RunHistory stays false.
			Ui.WaitFor(() => !Items.Nodes[4].Checked, "the refused item to be unchecked");
			Assert.False(G.GetRegistryBool(STATIC, "RunHistory", true));
			// Node 3, TypeUrls, is among the top four and is still saved in the free version.
			Ui.Run(() => Items.Nodes[3].Checked = false);
			Assert.False(G.GetRegistryBool(STATIC, "TypeUrls", true));
		}

		[Fact]
		public void QuickSetTabSwitchesQuickSetAndChoosesItsItems()
		{
			Open(4);
			// Quick set starts off; a click on the disabled picture turns it on, swaps the
			// pictures and also writes "no" into the browser's Play_Background_Sounds setting.
			Assert.True(Ui.Run(() => Get<PictureBox>("pbDisabled").Visible));
			Ui.Click(Get<PictureBox>("pbDisabled"));
			Assert.True(G.GetRegistryBool(ACTION, "QuickSet", false));
			Assert.True(Ui.Run(() => Get<PictureBox>("pbEnabled").Visible));
			Assert.Equal("no", G.GetRegistryStr("Software\\Microsoft\\Internet Explorer\\Main", "Play_Background_Sounds", ""));

			// Node 0 is ToggleFlash; unchecking it leaves ToggleVideos on.
			Ui.Run(() => Get<TreeView>("tvwQuickSet").Nodes[0].Checked = false);
			Assert.False(G.GetRegistryBool(STATIC, "ToggleFlash", true));
			Assert.True(G.GetRegistryBool(STATIC, "ToggleVideos", false));
			Check("chbAutoRefresh", false);
			Assert.False(G.GetRegistryBool(STATIC, "QuickSetRefresh", true));
		}

		[Fact]
		public void SettingsTabShowsTheSoundAndStoresKeysAndMessageBoxOptions()
		{
			Open(5);
			// The label shows only the file name of the notify sound.
			Assert.Equal("Notify.wav", Ui.Run(() => Get<Label>("lbNotifySound").Text));
			Check("chbShiftKey", true);
			Check("chbControlKey", false);
			Check("chbJavaScript", false);
			Check("chbHomePage", false);
			Assert.True(G.GetRegistryBool(SETTINGS, "ShiftKey", false));
			Assert.False(G.GetRegistryBool(SETTINGS, "ControlKey", true));
			Assert.False(G.GetRegistryBool(SETTINGS, "JavaScriptPopup", true));
			Assert.False(G.GetRegistryBool(SETTINGS, "HomePagePopup", true));

			// With NotifySound pointing at a file that is not there, Play shows the missing-sound
			// message.
			G.SetRegistryValue(STATIC, "NotifySound", G.PATH_BasePath + "Missing.wav");
			Ui.Post(() => Get<Button>("btnPlay").PerformClick());
			Ui.Answer("RIP Pop-Ups Notify Sound Missing", "OK");

			Ui.Post(() => Get<Button>("btnChangeSound").PerformClick());
			ChangeSoundfrm Sounds = Ui.WaitForForm<ChangeSoundfrm>();
			Ui.Run(() => Sounds.Close());
			// With NotifySound still on the missing file, closing the sound form makes the label
			// show No File.
			Ui.WaitFor(() => Get<Label>("lbNotifySound").Text == "No File", "the label to show No File");
		}
	}
}
