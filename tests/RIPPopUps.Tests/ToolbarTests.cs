/*
 * Tests the toolbar band in browser windows driven through the Ui helper. The constructor and
 * Dispose both call Ui.Reset, so each test starts from empty settings. A test writes a local page
 * to the temp folder and opens it, then acts by real clicks, by menu clicks, or by direct calls on
 * the window's thread. It checks the status label, band fields read by reflection, and registry
 * values. Tests share the registry, the static licence values in R and G.g_MyRunningApp, so a
 * setting must be written before the window that reads it is opened.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using iexplore;
using Predefined;
using Xunit;
using G = Globals.Globals;
using R = Globals.RegisterValues;

namespace RIPPopUps.Tests
{
	/// <summary>
	/// The toolbar in the stand-in browser.
	/// </summary>
	public class ToolbarTests : IDisposable
	{
		/// <summary>
		/// Key for the toggles and the blocked counter; Ui.Reset deletes the whole
		/// Software\RIPPopups tree, so every test starts with none of these values.
		/// </summary>
		private const string ACTION = "Software\\RIPPopups\\Action";
		/// <summary>
		/// Key for stored options such as NoPopups, PopUpPrompt, chbOverrideSite and NotifySound.
		/// </summary>
		private const string STATIC = "Software\\RIPPopups\\Static";
		/// <summary>
		/// The script opens a window as soon as the page loads, with no user action.
		/// </summary>
		private const string POPUP = "<html><body>Hi<script>window.open('ad.html');</script></body></html>";
		/// <summary>
		/// This window opens only when the link is clicked, so it comes from a user action rather
		/// than a script.
		/// </summary>
		private const string LINK = "<html><body><a href='ad.html' target='_blank'>Open</a></body></html>";

		/// <summary>
		/// Running Reset at both ends clears anything left by an earlier run and disposes this
		/// test's windows before the next test starts.
		/// </summary>
		public ToolbarTests() { Ui.Reset(); }
		public void Dispose() { Ui.Reset(); }

		/// <summary>
		/// Ui.Field searches public and non-public instance and static fields; if a field of that
		/// name doesn't exist, GetField returns null and the call throws.
		/// </summary>
		private static ToolBar Bar(BrowserWindow w) { return (ToolBar)Ui.Field(w.Band, "RIPPopupToolbar"); }
		/// <summary>
		/// Takes child 1 of the page panel as the rendered link, so it depends on the panel's child
		/// order.
		/// </summary>
		private static Control Link(BrowserWindow w) { return Ui.Run(() => w.pnlPage.Controls[1]); }
		/// <summary>
		/// Joins the hundreds, tens and ones digits, so a count of 1 reads "001"; everything is
		/// read on the UI thread.
		/// </summary>
		private static string Digits(BrowserWindow w)
		{
			return Ui.Run(() => ((Graphical_Digit.SingleDigit)Ui.Field(w.Band, "StoppedHundreds")).NumberStr
				+ ((Graphical_Digit.SingleDigit)Ui.Field(w.Band, "StoppedTens")).NumberStr
				+ ((Graphical_Digit.SingleDigit)Ui.Field(w.Band, "StoppedSingle")).NumberStr);
		}
		private static void Menu(BrowserWindow w, string strItem)
		{
			// BeginInvoke is used because some items open modal dialogs and Invoke would block
			// until they close. Every item whose text matches is clicked; text that matches no
			// item does nothing.
			w.BeginInvoke(new MethodInvoker(delegate
			{
				foreach (MenuItem Item in ((ContextMenu)Ui.Field(w.Band, "RIPOptionContextMenu")).MenuItems)
					if (Item.Text == strItem)
						Item.PerformClick();
			}));
		}
		private static void WaitForLicence(BrowserWindow w)
		{
			// The band's licence state counts as refreshed once m_bLoaded is false and
			// G.g_MyRunningApp points to this band.
			Ui.WaitFor(() => !(bool)Ui.Field(w.Band, "m_bLoaded") && G.g_MyRunningApp == w.Band, "the licence refresh");
		}

		[Fact]
		public void PopUpOpenedByThePageIsBlockedCountedAndFlashed()
		{
			BrowserWindow w = Ui.Browse(Ui.Page("popup.html", POPUP));

			Ui.WaitFor(() => w.lbStatus.Text.StartsWith("Pop-up blocked"), "the pop-up to be blocked");
			// The stopped image is checked as soon as the status changes, while the flash is still
			// showing; the wait below covers its return to the not-allowed image.
			Assert.Equal(RIPPopUps.ToolBarImagesNames.PopupStoppedImg, Ui.Run(() => w.Band.Popups.ImageIndex));
			Assert.Equal(1, G.GetRegistryDWord(ACTION, "TotalBlocked", 0));
			// Pages from the local temp folder are counted under the site name "(Local)".
			Assert.Equal(1, G.GetRegistryDWord("Software\\RIPPopups\\Sites\\Blocked", "(Local)", 0));
			Ui.WaitFor(() => w.Band.Popups.ImageIndex == RIPPopUps.ToolBarImagesNames.PopupsNotAllowedImg, "the flash to end");
			Assert.Equal("001", Digits(w));
			// Only the browser window is open, so no form was created for the pop-up.
			Assert.Equal(1, Ui.Run(() => Application.OpenForms.Count));
		}

		[Fact]
		public void PopUpOpenedByAClickIsLetThrough()
		{
			// Each band's hook keeps to its own window: the click counts while another is open.
			BrowserWindow w = Ui.Browse(Ui.Page("link.html", LINK));
			// A second window on the same page is open while the first is clicked.
			Ui.Browse(Ui.Page("link.html", LINK));
			Ui.Click(Link(w));
			Ui.WaitFor(() => w.lbStatus.Text.StartsWith("New window"), "the new window");
			// The clicked window was let through, so nothing was counted.
			Assert.Equal(0, G.GetRegistryDWord(ACTION, "TotalBlocked", 0));
		}

		[Fact]
		public void OverrideKeySiteListAllowedPopUpsAndFirstLoadLetPopUpsThrough()
		{
			// The override key, held down while a script opens a window
			BrowserWindow w = Ui.Browse(Ui.Page("link.html", LINK));
			// Focusing the first window makes it receive the held Ctrl key.
			Ui.Click(w.txtAddress);
			Ui.Xdotool("keydown ctrl");
			// OpenWindow is called directly on the window's thread, as a script would call it; a
			// non-null result means a window opened and null means it was blocked.
			Assert.NotNull(Ui.On(w, () => w.OpenWindow("about:blank")));
			Ui.Xdotool("keyup ctrl");
			// Reset between stages so each allowance is tested alone; it disposes the window, so
			// every stage browses again.
			Ui.Reset();

			// The site override list
			G.SetRegistryValue("Software\\RIPPopups\\Sites\\AllowedSites", "(Local)", "");
			w = Ui.Browse(Ui.Page("popup.html", POPUP));
			Ui.WaitFor(() => w.lbStatus.Text.StartsWith("New window"), "the pop-up of a listed site");
			Ui.Reset();

			// Pop-ups allowed
			G.SetRegistryValue(ACTION, "AllowPopups", "True");
			w = Ui.Browse(Ui.Page("popup.html", POPUP));
			Ui.WaitFor(() => w.lbStatus.Text.StartsWith("New window"), "the pop-up while allowed");
			Ui.Reset();

			// The first page still loading
			w = Ui.Browse("");
			Assert.NotNull(Ui.On(w, () => w.OpenWindow("about:blank")));
			// None of the four allowances added to the counter.
			Assert.Equal(0, G.GetRegistryDWord(ACTION, "TotalBlocked", 0));
		}

		[Fact]
		public void NoPopUpsModeStopsClickedPopUpsButKeepsTheSiteException()
		{
			// With NoPopups stored, even a clicked link's window is blocked.
			G.SetRegistryValue(STATIC, "NoPopups", true);
			BrowserWindow w = Ui.Browse(Ui.Page("link.html", LINK));
			Ui.Click(Link(w));
			Ui.WaitFor(() => w.lbStatus.Text.StartsWith("Pop-up blocked"), "the clicked pop-up to be blocked");

			G.SetRegistryValue("Software\\RIPPopups\\Sites\\AllowedSites", "(Local)", "");
			w = Ui.Browse(Ui.Page("link.html", LINK));
			// The listed site is exempt even with NoPopups on.
			Assert.NotNull(Ui.On(w, () => w.OpenWindow("about:blank")));

			// Switching chbOverrideSite off removes the exemption for the same open window, with
			// no reload.
			G.SetRegistryValue(STATIC, "chbOverrideSite", false);
			Assert.Null(Ui.On(w, () => w.OpenWindow("about:blank")));
		}

		[Fact]
		public void PromptModeAsksBeforeEachPopUp()
		{
			G.SetRegistryValue(STATIC, "PopUpPrompt", true);
			BrowserWindow w = Ui.Browse(Ui.Page("popup.html", POPUP));
			// Ui.Answer polls for a visible form with this title and clicks the named button on
			// that form's thread.
			Ui.Answer("RIP Pop-Ups Prompt Before Pop-up", "No");
			Ui.WaitFor(() => w.lbStatus.Text.StartsWith("Pop-up blocked"), "the refused pop-up");

			// The reload is posted with BeginInvoke so the modal prompt it raises does not block
			// the test thread.
			w.BeginInvoke(new MethodInvoker(() => w.Navigate(w.Browser.LocationURL)));
			Ui.Answer("RIP Pop-Ups Prompt Before Pop-up", "Yes");
			Ui.WaitFor(() => w.lbStatus.Text.StartsWith("New window"), "the accepted pop-up");
		}

		[Fact]
		public void AllowAndSoundButtonsAreSavedAndPickedUpByOtherWindows()
		{
			BrowserWindow w = Ui.Browse(Ui.Page("link.html", LINK));
			BrowserWindow Other = Ui.Browse(Ui.Page("link.html", LINK));
			// Waits for the second band's licence refresh so its buttons are settled before the
			// first window changes anything.
			WaitForLicence(Other);
			Assert.True(Ui.Run(() => w.Band.Popups.Pushed));

			// The click saves AllowPopups; the other window picks up the change later, which the
			// waits below poll for.
			Ui.Click(Bar(w), w.Band.Popups);
			Ui.WaitFor(() => G.GetRegistryStr(ACTION, "AllowPopups", "") == "True", "allow popups");
			Ui.WaitFor(() => !Other.Band.Popups.Pushed && Other.Band.Popups.ImageIndex == RIPPopUps.ToolBarImagesNames.PopupsAllowedImg, "the other window to allow pop-ups");

			Ui.Click(Bar(w), w.Band.SoundOn);
			// The value is saved by the click itself, so it can be asserted at once; the other
			// window's image still needs a wait.
			Assert.Equal("False", G.GetRegistryStr(ACTION, "SoundOn", ""));
			Ui.WaitFor(() => Other.Band.SoundOn.ImageIndex == RIPPopUps.ToolBarImagesNames.NoSoundImg, "the other window's sound to go off");
		}

		[Fact]
		public void SiteOverrideButtonAddsAndRemovesTheSite()
		{
			BrowserWindow w = Ui.Browse(Ui.Page("link.html", LINK));
			Rectangle r = Ui.On(w, () => w.Band.SiteOverRide.Rectangle);
			// Moving the pointer to a corner first makes the later move over the button count as
			// entering it.
			Ui.Xdotool("mousemove 0 0");
			Point At = Ui.On(w, () => Bar(w).PointToScreen(new Point(r.X + r.Width / 2, r.Y + r.Height / 2)));
			Ui.Xdotool(string.Format("mousemove {0} {1}", At.X, At.Y));
			Ui.WaitFor(() => w.Band.SiteOverRide.ImageIndex == RIPPopUps.ToolBarImagesNames.AddSiteImg, "the hover image");
			Assert.Equal("Add (Local) to site override list", Ui.Run(() => w.Band.SiteOverRide.ToolTipText));

			// Each click toggles the site: the first adds "(Local)" to AllowedSites and the second
			// removes it.
			Ui.Click(Bar(w), w.Band.SiteOverRide);
			Assert.True(G.RegistryValueExist("Software\\RIPPopups\\Sites\\AllowedSites", "(Local)"));
			Ui.Click(Bar(w), w.Band.SiteOverRide);
			Assert.False(G.RegistryValueExist("Software\\RIPPopups\\Sites\\AllowedSites", "(Local)"));
		}

		[Fact]
		public void KeepCookiesButtonAddsAndRemovesTheSite()
		{
			BrowserWindow w = Ui.Browse(Ui.Page("link.html", LINK));
			Ui.Click(Bar(w), w.Band.btnAddCookie);
			Assert.True(G.RegistryValueExist("Software\\RIPPopups\\Sites\\AllowedCookies", "(Local)"));
			// Moving the pointer off the button lets the hover image give way to the kept-cookie
			// image.
			Ui.Xdotool("mousemove 0 0");
			Ui.WaitFor(() => w.Band.btnAddCookie.ImageIndex == RIPPopUps.ToolBarImagesNames.CookieAllowed, "the kept image");
			Ui.Click(Bar(w), w.Band.btnAddCookie);
			Assert.False(G.RegistryValueExist("Software\\RIPPopups\\Sites\\AllowedCookies", "(Local)"));
		}

		[Fact]
		public void PrivacyButtonConfirmsDeletesAndCountsWhatIsLeft()
		{
			string strCookiePage = Ui.Page("cookie.html", "<html><body><script>document.cookie='a=1';</script></body></html>");
			BrowserWindow w = Ui.Browse(strCookiePage);
			string strRecord = Path.Combine(BrowserWindow.RecordFolder, "Record.txt");
			// Browsing has already added a "Visited: " line to Record.txt.
			Assert.Contains("Visited: ", File.ReadAllText(strRecord));
			// An empty temp file that the deletion is expected to remove.
			string strTempFile = Ui.Page("left.txt", "");
			// The list is refreshed before the click so that the confirm form includes browser
			// history.
			Privacy.Privacy.UpdateAboutToDelete();

			Ui.Click(Bar(w), w.Band.Cookies);
			Assert.Contains("*Browser History", Ui.Run(() => Ui.WaitForForm<CheckBeforefrm>().Controls.Find("lbDelete", true)[0].Text));
			Ui.Answer("You are about to delete", "Ok");

			// The run is finished once Cks.txt exists in the base path and the band's cursor is
			// back to the default.
			Ui.WaitFor(() => File.Exists(G.PATH_BasePath + "Cks.txt") && w.Band.Cursor == Cursors.Default, "the helper's Cks.txt");
			// The Visited line is gone, and only the cookie line for the local site is left.
			Assert.Equal("Cookie: (Local)", File.ReadAllText(strRecord).Trim());
			Assert.Equal(1, Privacy.Privacy.CookieTreeViewTotals.Cookies);
			Assert.Equal(0, Privacy.Privacy.CookieTreeViewTotals.BrowserHistoryNotDeleted);
			// The temp folder's contents go; the folder itself stays for other programs.
			Assert.False(File.Exists(strTempFile));
			Assert.True(Directory.Exists(Path.GetTempPath()));
		}

		[Fact]
		public void QuickSetButtonSwitchesTheBrowserMediaOffAndOn()
		{
			BrowserWindow w = Ui.Browse(Ui.Page("link.html", LINK));
			// One click stores QuickSet as True and writes the browser media values that are
			// asserted below.
			Ui.Click(Bar(w), w.Band.btnQuickSet);
			Assert.Equal("True", G.GetRegistryStr(ACTION, "QuickSet", ""));
			Assert.Equal("no", G.GetRegistryStr("Software\\Microsoft\\Internet Explorer\\Main", "Play_Animations", ""));
			Assert.Equal(3, G.GetRegistryDWord("Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\Zones\\3", "1001", 0));
			Assert.StartsWith("Quick Set ENABLED", Ui.Run(() => w.Band.btnQuickSet.ToolTipText));

			// A second click turns the setting back off; one restored value is checked.
			Ui.Click(Bar(w), w.Band.btnQuickSet);
			Assert.Equal("yes", G.GetRegistryStr("Software\\Microsoft\\Internet Explorer\\Main", "Display Inline Videos", ""));
		}

		[Fact]
		public void SoundChangerListsTheSoundFolderAndSelectsTheSound()
		{
			BrowserWindow w = Ui.Browse(Ui.Page("link.html", LINK));
			Ui.Click(Bar(w), w.Band.SoundChangeBtn);
			RIPPopUpsOptions.ChangeSoundfrm Dlg = Ui.WaitForForm<RIPPopUpsOptions.ChangeSoundfrm>();
			TreeView Sounds = (TreeView)Ui.Find(Dlg, "tvwSounds");
			Assert.Equal("Notify", Ui.Run(() => Sounds.Nodes[0].Text));
			// The tree's image list holds three images.
			Assert.Equal(3, Ui.Run(() => Sounds.ImageList.Images.Count));

			Ui.On(Dlg, () => Sounds.SelectedNode = Sounds.Nodes[0]);
			Ui.On(Dlg, () => ((Button)Ui.Find(Dlg, "btnSelect")).PerformClick());
			// Select stores the chosen file's path under NotifySound.
			Assert.EndsWith("Notify.wav", G.GetRegistryStr(STATIC, "NotifySound", ""));
			Ui.On(Dlg, () => ((Button)Ui.Find(Dlg, "Playbtn")).PerformClick());
			Ui.On(Dlg, () => Dlg.Close());

			// A sound deleted after the list was made: playing it rebuilds the list, and with no
			// sound selected there is nothing left to select.
			string strGone = G.PATH_SoundPath + "Gone.wav";
			// The copy adds a second sound, so the list rebuilt after the copy is deleted drops
			// back to one node.
			File.Copy(G.PATH_SoundPath + "Notify.wav", strGone, true);
			Ui.Click(Bar(w), w.Band.SoundChangeBtn);
			Dlg = Ui.WaitForForm<RIPPopUpsOptions.ChangeSoundfrm>();
			Sounds = (TreeView)Ui.Find(Dlg, "tvwSounds");
			Ui.On(Dlg, delegate
			{
				foreach (TreeNode Node in Sounds.Nodes)
					if (Node.Text == "Gone")
						Sounds.SelectedNode = Node;
			});
			// The file is deleted after the list was built and the node selected, so the list is
			// out of date.
			File.Delete(strGone);
			// The click is posted because playing a missing file opens a modal message box, which
			// is answered next.
			Dlg.BeginInvoke(new MethodInvoker(((Button)Ui.Find(Dlg, "PlayOtherbtn")).PerformClick));
			Ui.Answer("RIP Pop-Ups Notify Sound Missing", "OK");
			Ui.WaitFor(() => Sounds.Nodes.Count == 1 && !((Button)Ui.Find(Dlg, "btnSelect")).Enabled, "the rebuilt list with Select off");
			Ui.On(Dlg, () => Dlg.Close());
		}

		[Fact]
		public void OptionsMenuOpensPagesAndDialogs()
		{
			BrowserWindow w = Ui.Browse(Ui.Page("link.html", LINK));
			// The first call writes the logging script to ~/bin and puts that folder on PATH;
			// later calls only read the log.
			Ui.OpenedPages();
			foreach (string strItem in new string[] { "Purchase RIP Pop-Ups", "Online Help", "RIP Pop-Ups Home Page", "Registered VS Free" })
				Menu(w, strItem);
			// Each opened page appends one line, so four pages leave a trailing newline and Split
			// gives five parts.
			Ui.WaitFor(() => Ui.OpenedPages().Split('\n').Length == 5, "four pages");
			Assert.Contains("Interest=Purchase&vs=" + G.myProductVersion, Ui.OpenedPages());
			Assert.Contains("Interest=RegVsFree", Ui.OpenedPages());

			Menu(w, "About RIP Pop-Ups");
			// WaitForForm returns a visible open form of that type, polling until one appears.
			Assert.Equal("Version " + G.myProductVersion, Ui.Run(() => Ui.WaitForForm<Aboutfrm>().lbVersion.Text));
			Aboutfrm About = Ui.WaitForForm<Aboutfrm>();
			Ui.On(About, () => About.Close());

			Menu(w, "Preferences");
			RIPPopUpsOptions.RIPOptions Options = Ui.WaitForForm<RIPPopUpsOptions.RIPOptions>();
			Ui.On(Options, () => Options.Close());

			Menu(w, "Change Display Settings");
			DisplaySettings Display = Ui.WaitForForm<DisplaySettings>();
			// Clearing checkBox2 and pressing OK stores the display string asserted below and
			// hides the sound button.
			Ui.On(Display, () => ((CheckBox)Ui.Find(Display, "checkBox2")).Checked = false);
			Ui.On(Display, () => ((Button)Ui.Find(Display, "btnOk")).PerformClick());
			Assert.Equal("10111111111", G.GetRegistryStr(ACTION, "DisplayRegString", ""));
			Assert.False(Ui.Run(() => w.Band.SoundOn.Visible));

			Menu(w, "Enter Registration Key");
			Registerfrm Register = Ui.WaitForForm<Registerfrm>();
			// An invalid key leaves fRegistered false and sets the status text.
			Ui.On(Register, () => { Register.txtKey.Text = "not-a-valid-key"; Register.btnOk.PerformClick(); });
			Assert.Equal("The registration key is not valid.", Ui.Run(() => Register.lbStatus.Text));
			Assert.False(R.fRegistered);
			Ui.On(Register, () => Register.Close());

			Menu(w, "Change Usage State");
			Expiredfrm Usage = Ui.WaitForForm<Expiredfrm>();
			Ui.On(Usage, () => { Usage.rdoPurchase.Checked = true; Usage.btnOk.PerformClick(); });
			// One more logged page makes five lines, so Split gives six parts.
			Ui.WaitFor(() => Ui.OpenedPages().Split('\n').Length == 6, "the purchase page");
		}

		[Fact]
		public void TrialExpiresOnTheThirtiethDayAndTheFreeVersionHidesRegisteredButtons()
		{
			// Usage starts at 29 with the last load one day ago; the test expects the new day to
			// bring usage to 30 and expire the trial.
			R.nTotalUsage = 29;
			R.LastLoaded = DateTime.Now.AddDays(-1);
			G.SetCheckRegAndExpTime();

			BrowserWindow w = Ui.Browse(Ui.Page("link.html", LINK));
			Expiredfrm Dlg = Ui.WaitForForm<Expiredfrm>();
			Assert.True(R.fExpired);
			Assert.Equal(30, R.nTotalUsage);
			// When the trial expires, AllowPopups is stored as False.
			Assert.Equal("False", G.GetRegistryStr(ACTION, "AllowPopups", ""));

			// Choosing the free version hides the site, cookie and sound-change buttons and stores
			// UserTempFolder as False.
			Ui.On(Dlg, () => { Dlg.rdoFree.Checked = true; Dlg.btnOk.PerformClick(); });
			Ui.WaitFor(() => R.bFreeVersion, "the free version");
			Assert.Equal("11011100111", G.GetRegistryStr(ACTION, "DisplayRegString", ""));
			Assert.False(Ui.Run(() => w.Band.SiteOverRide.Visible || w.Band.btnAddCookie.Visible || w.Band.SoundChangeBtn.Visible));
			Assert.Equal("False", G.GetRegistryStr(STATIC, "UserTempFolder", ""));
		}

		[Fact]
		public void RegisteredCopyHidesPurchase()
		{
			R.fRegistered = true;
			G.SetCheckRegAndExpTime();
			// Only the stored value stays true, so a true fRegistered later must come from the
			// band's licence refresh.
			R.fRegistered = false;
			BrowserWindow w = Ui.Browse(Ui.Page("link.html", LINK));
			WaitForLicence(w);
			Assert.True(R.fRegistered);
			Assert.False(Ui.Run(() => ((MenuItem)Ui.Field(w.Band, "cmuPurchase")).Visible));
			Assert.False(Ui.Run(() => ((MenuItem)Ui.Field(w.Band, "cmuRegister")).Enabled));
		}

		[Fact]
		public void CounterShowsThreeDigitsInTheStoredColoursAndWrapsAfter999()
		{
			// With the counter at 998, the page's two opens take it to 999 and then wrap it to 1,
			// not 1000.
			G.SetRegistryValue(ACTION, "TotalBlocked", 998);
			// The colour is stored as an ARGB integer and checked on the tens digit.
			G.SetRegistryValue("Software\\RIPPopups\\Action\\Settings", "FGColor", Color.Red.ToArgb());
			BrowserWindow w = Ui.Browse(Ui.Page("two.html", "<html><body><script>window.open('a.html'); window.open('b.html');</script></body></html>"));
			Ui.WaitFor(() => G.GetRegistryDWord(ACTION, "TotalBlocked", 0) == 1, "the counter to wrap");
			Ui.WaitFor(() => Digits(w) == "001", "the digits");
			Assert.Equal(Color.Red.ToArgb(), Ui.Run(() => ((Graphical_Digit.SingleDigit)Ui.Field(w.Band, "StoppedTens")).fgColor.ToArgb()));

			G.SetRegistryValue("Software\\RIPPopups\\Action\\Settings", "CounterEnabled", "False");
			// The band picks up CounterEnabled from the registry into m_fCounterEnabled while the
			// window stays open.
			Ui.WaitFor(() => !(bool)Ui.Field(w.Band, "m_fCounterEnabled"), "the counter to be switched off");
			// The window is still blocked, but the count stays at 1.
			Assert.Null(Ui.On(w, () => w.OpenWindow("about:blank")));
			Assert.Equal(1, G.GetRegistryDWord(ACTION, "TotalBlocked", 0));
		}

		[Fact]
		public void QuickNavigationClosesTheWindowOpenedBesideAnAllowedPopUp()
		{
			// The link's target page is written first; its path is not needed.
			Ui.Page("next.html", "<html><body>Next</body></html>");
			// The link both navigates and opens a window from onclick.
			BrowserWindow w = Ui.Browse(Ui.Page("nav.html", "<html><body><a href='next.html' onclick=\"window.open('ad.html')\">Go</a></body></html>"));
			Ui.Click(Link(w));
			Ui.WaitFor(() => w.txtAddress.Text.EndsWith("next.html"), "the opener's next page");
			// The opener shows next.html, the window opened beside it is closed, and that window
			// is counted as blocked.
			Ui.WaitFor(() => Application.OpenForms.Count == 1, "the window beside it to close");
			Assert.Equal(1, G.GetRegistryDWord(ACTION, "TotalBlocked", 0));
		}
	}
}
