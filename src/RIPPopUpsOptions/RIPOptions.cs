/*
 * Runs the options window as its own program. Main starts the form, and the Load handler reads
 * saved settings from keys under the current user's Software\\RIPPopups branch into the controls.
 * It then starts a background thread that watches the blocked pop-up counter. Nearly every control
 * handler writes its new state straight back to the registry through Globals, so there is no
 * separate save step, and each tab change on OptionCtrl reloads only the data for the newly shown
 * tab. Two flags, m_Loading and m_LoadingQuickSet, stop check events raised while loading from
 * being saved as user edits.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Threading;

using Globals;
using Privacy;

namespace RIPPopUpsOptions
{
	public partial class RIPOptions : System.Windows.Forms.Form
	{
		/// <summary>
		/// Page indexes of OptionCtrl, compared against SelectedIndex in
		/// OptionCtrl_SelectedIndexChanged; if the tab pages are reordered in the designer, these
		/// values must change with them.
		/// </summary>
		struct enTabs
		{
			public const int PopUps = 0;
			public const int AllowedSites = 1;
			public const int PopUpsBlocked = 2;
			public const int Privacy = 3;
			public const int QuickSet = 4;
			public const int Settings = 5;
		}

		/// <summary>
		/// Indexes of the top-level nodes of CookieTreeView. Each index is used to load and save
		/// the node's check state as a registry value of the same name under Static, and to rebuild
		/// the node's caption with its item count.
		/// </summary>
		struct enCookie
		{
			public const int BrowserHistory = 0;
			public const int ImageCache = 1;
			public const int Cookies = 2;
			public const int TypeUrls = 3;
			public const int RunHistory = 4;
			public const int RecentDocuments = 5;
			public const int RecycleBin = 6;
			public const int MediaPlayer = 7;
			public const int UserTempFolder = 8;
		}


		/// <summary>
		/// Base node captions, captured once in RIPOptions_Load before any count is added.
		/// RefreshCookieTreeView rebuilds each caption as this text plus a fresh " (n items)"
		/// suffix, so suffixes never pile up on repeated refreshes.
		/// </summary>
		struct CookieTreeViewStrings
		{
			public static string BrowserHistory;
			public static string ImageCache;
			public static string Cookies;
			public static string TypeUrls;
			public static string RunHistory;
			public static string RecentDocuments;
			public static string RecycleBin;
			public static string MediaPlayer;
			public static string UserTempFolder;
		}

		// Vars
		Thread			m_RegMonitor		= null;
		/// <summary>
		/// Last known value of the TotalBlocked registry counter. It is written both on the UI
		/// thread and by the watcher thread, and shown through UpdateTotalPopupsStopped.
		/// </summary>
		int				m_TotalStoppedPopups= 0;
		/// <summary>
		/// True until RIPOptions_Load finishes, so CookieTreeView_AfterCheck ignores the check
		/// changes made while saved choices are loaded. Without it, those changes would be written
		/// back or would trigger the registered-version message.
		/// </summary>
		bool			m_Loading			= true;
		/// <summary>
		/// Set around the programmatic node updates in RefreshQuickSet so tvwQuickSet_AfterCheck
		/// does not save and apply Quick Set for each node as it is loaded.
		/// </summary>
		bool			m_LoadingQuickSet	= false;


		// Controls
		private System.Windows.Forms.TabPage tabPopUps;
		private System.Windows.Forms.TabPage tabOverride;
		private System.Windows.Forms.TabPage tabBlocked;
		private System.Windows.Forms.TabPage tabCookies;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ColumnHeader clmSites;
		private System.Windows.Forms.TabControl OptionCtrl;
		private System.Windows.Forms.ListView lsvOverRide;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader clmBlockedSites;
		private System.Windows.Forms.ColumnHeader clmTotalBlocked;
		private System.Windows.Forms.Label lbTotalOverRide;
		private System.Windows.Forms.ListView lsvBlocked;
		private Graphical_Digit.SingleDigit StoppedHundreds;
		private Graphical_Digit.SingleDigit StoppedSingle;
		private Graphical_Digit.SingleDigit StoppedTens;
		private System.Windows.Forms.LinkLabel lnkCounterColor;
		private System.Windows.Forms.CheckBox ckbCounterEnabled;
		private System.Windows.Forms.Button Allowed_DelSelected_btn;
		private System.Windows.Forms.Button Blocked_DelSelected_btn;
		private System.Windows.Forms.Button Allowed_DelAll_btn;
		private System.Windows.Forms.Button Blocked_DelAll_btn;
		private System.Windows.Forms.CheckBox chbLoggBlockedSites;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label lbEnabled;
		private System.Windows.Forms.TabPage tabSettings;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.PictureBox btnDelCookies;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button CalcTotalItems;
		private System.Windows.Forms.TreeView CookieTreeView;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.CheckBox chbWarn;
		private System.Windows.Forms.Panel StoppedPanel;
		private System.Windows.Forms.CheckBox chbAltKey;
		private System.Windows.Forms.CheckBox chbShiftKey;
		private System.Windows.Forms.CheckBox chbControlKey;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox chbHomePage;
		private System.Windows.Forms.CheckBox chbJavaScript;
		private System.Windows.Forms.LinkLabel lnkAdvancedOptionsInfo;
		private System.Windows.Forms.LinkLabel lnkOverRideKeysInfo;
		private System.Windows.Forms.Button btnPlay;
		private System.Windows.Forms.Label lbNotifySound;
		private System.Windows.Forms.Button btnChangeSound;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.RadioButton rbtnIntelligent;
		private System.Windows.Forms.RadioButton rbtnNoPopUps;
		private System.Windows.Forms.Panel pnlNoPopUps;
		private System.Windows.Forms.Panel pnlIntelligent;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lbIntelDesc;
		private System.Windows.Forms.GroupBox grpExcept;
		private System.Windows.Forms.RadioButton rbtnPrompt;
		private System.Windows.Forms.Label lbNoPopupsDesc;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.CheckBox chbOverKeyDown;
		private System.Windows.Forms.CheckBox chbOverrideSite;
		private System.Windows.Forms.CheckBox chbEnterKey;
		private System.Windows.Forms.TabPage tabQuickSet;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.LinkLabel linkAutoRefresh;
		private System.Windows.Forms.TreeView tvwQuickSet;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.PictureBox pbEnabled;
		private System.Windows.Forms.Label lbQuickSet;
		private System.Windows.Forms.PictureBox pbDisabled;
		private System.Windows.Forms.CheckBox chbAutoRefresh;

		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.ListView lvwCookies;
		private System.Windows.Forms.Label lbTotalCookies;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ColumnHeader clmCookies;
		private System.Windows.Forms.TabControl SecurityTab;
		private System.Windows.Forms.Button btnDelAll;
		private System.Windows.Forms.Button btnDelSel;
		private System.Windows.Forms.PictureBox pixbRegisterOnly;
		private System.Windows.Forms.PictureBox pixbRegisterOnly2;

        #region Counter Reset
        private System.Windows.Forms.LinkLabel lnkResetCounter;
        #endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null; 

		/// <summary>
		/// Only builds the controls; reading saved settings is left to RIPOptions_Load.
		/// </summary>
		public RIPOptions()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose, while the base call
			// runs in both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Windows Forms requires a single-threaded apartment on the UI thread for features such as
		/// common dialogs and drag and drop.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// An exception that escapes the message loop is passed as text to
			// Globals.WriteErrorEvent under the source name "RipPopups", and the program then ends
			// without showing it.
			try 
			{
				Application.Run(new RIPOptions());
			}
			catch ( System.Exception ex )
			{
				Globals.Globals.WriteErrorEvent("RipPopUps", ex.ToString() );
			}
		}

		private void RIPOptions_Load(object sender, System.EventArgs e)
		{
			// A missing value reads as 0.
			m_TotalStoppedPopups = Globals.Globals.GetRegistryDWord("Software\\RIPPopups\\Action", "TotalBlocked", 0);
			chbLoggBlockedSites.Checked = Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Action", "BlockLogging",true);
			// Load cookie tree view strings
			CookieTreeViewStrings.BrowserHistory = CookieTreeView.Nodes[enCookie.BrowserHistory].Text;
			CookieTreeViewStrings.ImageCache = CookieTreeView.Nodes[enCookie.ImageCache].Text;
			CookieTreeViewStrings.Cookies = CookieTreeView.Nodes[enCookie.Cookies].Text;
			CookieTreeViewStrings.RunHistory = CookieTreeView.Nodes[enCookie.RunHistory].Text;
			CookieTreeViewStrings.TypeUrls = CookieTreeView.Nodes[enCookie.TypeUrls].Text;
			CookieTreeViewStrings.RecentDocuments = CookieTreeView.Nodes[enCookie.RecentDocuments].Text;
			CookieTreeViewStrings.RecycleBin = CookieTreeView.Nodes[enCookie.RecycleBin].Text;
			CookieTreeViewStrings.MediaPlayer = CookieTreeView.Nodes[enCookie.MediaPlayer].Text;
			CookieTreeViewStrings.UserTempFolder = CookieTreeView.Nodes[enCookie.UserTempFolder].Text;

			// Setting Checked on a check box raises its CheckedChanged handler, which writes the
			// loaded value straight back to the same registry value.
			chbWarn.Checked = Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Static", "Warn",true);
			// Item counts left over after the last delete, stored in values ending in "Nope".
			// RefreshCookieTreeView subtracts them from the current totals for the first three
			// nodes.
			Privacy.Privacy.CookieTreeViewTotals.BrowserHistoryNotDeleted = Globals.Globals.GetRegistryDWord("Software\\RIPPopups\\Static", "BrowserHistoryNope", 0);
			Privacy.Privacy.CookieTreeViewTotals.ImageCacheNotDeleted = Globals.Globals.GetRegistryDWord("Software\\RIPPopups\\Static", "ImageCacheNope",0);
			Privacy.Privacy.CookieTreeViewTotals.CookiesNotDeleted = Globals.Globals.GetRegistryDWord("Software\\RIPPopups\\Static", "CookiesNope",0);

			// The colours and digits are set before the watcher starts. From then on, the watcher
			// may also call UpdateTotalPopupsStopped through Invoke.
			ApplyCounterColor();
			UpdateTotalPopupsStopped();
			UpdateCookiesCheckBoxes();
			StartRegWatcher();

			toolTip1.SetToolTip(btnDelCookies, Privacy.Privacy.m_strAboutToDelete);
			toolTip1.SetToolTip(lnkOverRideKeysInfo,"Select which keys you want \nto temporally override the \npop-up stopper ");
			toolTip1.SetToolTip(lnkAdvancedOptionsInfo, "Automatically close message \nboxes that can pop-up after a \npop-up is blocked or a site is \ntrying to make you change \nyour homepage.");
			toolTip1.SetToolTip(linkAutoRefresh, "When checked, the browser will automatically \nrefresh when the Quick Set button is pressed.\nThis is needed if the current page is affected\nby the Enable/Disabling of the Quick Set settings.");

			// NoPopups takes precedence over PopUpPrompt, and when neither is set the intelligent
			// mode is chosen. Setting Checked raises the matching radio handler, which rewrites
			// both flags, so a registry holding both as true is left with only NoPopups set.
			if (Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Static", "NoPopups",false))
				rbtnNoPopUps.Checked = true;
			else if (Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Static", "PopUpPrompt",false))
				rbtnPrompt.Checked = true;
			else
				rbtnIntelligent.Checked = true;

			// Both values default to true when missing.
			chbOverKeyDown.Checked = Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Static", "chbOverKeyDown",true);
			chbOverrideSite.Checked = Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Static", "chbOverrideSite",true);

			// Both panels fill the same area, and the radio handlers switch which one is Visible.
			pnlNoPopUps.Dock = DockStyle.Fill;
			pnlIntelligent.Dock = DockStyle.Fill;

			// Cleared last, so every check event raised above counts as loading for
			// CookieTreeView_AfterCheck.
			m_Loading = false;
		}


		//**********************
		// Start registry change watcher thread
		private void StartRegWatcher()
		{
			// Called once from RIPOptions_Load; a second call would start another watcher and
			// replace the reference in m_RegMonitor.
			m_RegMonitor = new Thread( new ThreadStart(RegWatcher) );
			// A background thread, so closing the window ends the program.
			m_RegMonitor.IsBackground = true;
			m_RegMonitor.Start();
		}

		// Thread to watch registry values so that
		// if RegAlert.exe changes it, we can capture the change
		// and update ourselves
		private void RegWatcher()
		{
			// nCount holds each fresh read. hRegKey stays 0 until RegOpenKey succeeds, so a failed
			// open is retried on the next pass.
			int		nCount;
			uint	hRegKey = 0;

			// Each pass waits for the change event armed at its end, a second at most; the counter
			// is re-read on every pass until Globals.fUninstall is set.
			AutoResetEvent evWinMonReg = new AutoResetEvent(false);
 
			// Globals.fUninstall is shared state set outside this class; until it is set, only the
			// end of the process stops the loop. Any exception is swallowed and the loop simply
			// tries again, including one from Invoke once the window handle is gone.
			while (!Globals.Globals.fUninstall)
			{
				// Watch total blocked popups
				try
				{
					// The counter is re-read whether the wait ended by signal or by timeout, so a
					// missed notification delays the display by about a second at most.
					nCount = Globals.Globals.GetRegistryDWord("Software\\RIPPopups\\Action", "TotalBlocked",0);
					// The digits are redrawn only when the stored count differs from the last one
					// seen, so idle passes cost one registry read.
					if (m_TotalStoppedPopups != nCount)
					{
						m_TotalStoppedPopups = nCount;
						// The digit controls are set and the form refreshed on the UI thread.
						this.Invoke(new MethodInvoker(UpdateTotalPopupsStopped));
					}

					// Setup to watch things in the Action key (HKEY_CURRENT_USER); the key is opened
					// once and its notification armed again on each pass.
					if (hRegKey == 0)
						Globals.Globals.RegOpenKey(Globals.Globals.HKEY_CURRENT_USER, "Software\\RIPPopups\\Action", ref hRegKey);
					// The filter asks for value changes (REG_NOTIFY_CHANGE_LAST_SET), and the final
					// true requests asynchronous notification through the event handle rather than
					// blocking this thread.
					Globals.Globals.RegNotifyChangeKeyValue(hRegKey, false, Globals.Globals.REG_NOTIFY_CHANGE_LAST_SET, evWinMonReg.SafeWaitHandle.DangerousGetHandle().ToInt64(), true);
					// Waits up to 1000 ms. Because the event is an AutoResetEvent, one signal
					// releases one wait and then resets, and a change signalled between passes
					// makes the next wait return at once.
					evWinMonReg.WaitOne(1000);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Rebuilds the allowed-sites list from the strings GetAllRegistryValues returns for
		/// AllowedSites. Empty strings are neither shown nor counted: {"a.com", "", "b.com"} gives
		/// two rows and a total of 3 - 1 = 2.
		/// </summary>
		private void UpdateOverrideList()
		{
			// Counts the skipped empty entries, not the sites that were found.
			int nFound = 0;
			lsvOverRide.Items.Clear();
			string[] szItems = Globals.Globals.GetAllRegistryValues("Software\\RIPPopups\\Sites\\AllowedSites");
			// A null result leaves the list empty and the total shows 0.
			if (szItems != null)
			{
				foreach (string szSite in szItems)
				{
					if (szSite != "")
					{
						ListViewItem lvIn = new ListViewItem(szSite);
						lsvOverRide.Items.Add(lvIn);
					}
					else
					{
						nFound++;
					}
				}
				lbTotalOverRide.Text =  Convert.ToString(szItems.Length - nFound);
			}
			else
				lbTotalOverRide.Text = "0";
		}

		/// <summary>
		/// Unlike UpdateOverrideList, empty strings are neither skipped nor subtracted, so the
		/// total is the raw number of returned entries.
		/// </summary>
		private void UpdateCookiesList()
		{
			lvwCookies.Items.Clear();	
			string[] szItems = Globals.Globals.GetAllRegistryValues("Software\\RIPPopups\\Sites\\AllowedCookies");
			if (szItems != null)
			{
				lbTotalCookies.Text = Convert.ToString(szItems.Length);
				foreach (string szSite in szItems)
				{
					ListViewItem lvIn = new ListViewItem(szSite);
					lvwCookies.Items.Add ( lvIn ); 
				}
			}
			else
				lbTotalCookies.Text = "0";
		}

		/// <summary>
		/// Each returned string is used as a value name under Sites\\Blocked, and that value's
		/// DWORD is the number of pop-ups blocked for the site. Rows hold the site in column 0 and
		/// the count in column 1, the column BlockedSort uses by default.
		/// </summary>
		private void UpdateBlockedList()
		{
			int nFound = 0;
			lsvBlocked.Items.Clear();
			string[] szItems = Globals.Globals.GetAllRegistryValues("Software\\RIPPopups\\Sites\\Blocked");
			if (szItems != null)
			{
				try
				{
					// The wait cursor is restored in finally, even if a registry read throws
					// partway through the list.
					this.Cursor = Cursors.WaitCursor;
				
					foreach (string szSite in szItems)
					{
						if (szSite != "")
						{
							// nFound is reused for each site's blocked count; a missing value
							// reads as 0.
							nFound	= Globals.Globals.GetRegistryDWord("Software\\RIPPopups\\Sites\\Blocked", szSite,0);
							// Setup the row and subitem
							ListViewItem.ListViewSubItem[] subItems = new ListViewItem.ListViewSubItem[2];
							// ListViewSubItem accepts a null owner, and ListViewItem(subItems, 0)
							// gives each row image index 0.
							subItems[0] = new ListViewItem.ListViewSubItem(null, szSite);
							subItems[1] = new ListViewItem.ListViewSubItem(null, nFound.ToString() );
							ListViewItem lvIn = new ListViewItem(subItems, 0);
							lsvBlocked.Items.Add(lvIn);
						}
					}
				}
				finally
				{
					this.Cursor = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Must run on the UI thread; RegWatcher reaches it through Invoke. Each of the three digit
		/// controls is given the whole count in Number.
		/// </summary>
		private void UpdateTotalPopupsStopped()
		{
			StoppedHundreds.Number = m_TotalStoppedPopups;
			StoppedTens.Number = m_TotalStoppedPopups;
			StoppedSingle.Number = m_TotalStoppedPopups;
			// Refresh repaints at once, so the new digits appear without waiting for the message
			// queue.
			this.Refresh();
		}

		/// <summary>
		/// Each visit to a tab reloads its data from the registry, which picks up changes made by
		/// other processes since the last visit.
		/// </summary>
		private void OptionCtrl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (OptionCtrl.SelectedIndex == enTabs.AllowedSites)
			{
				// In the free version the list is not loaded, the register-only picture is shown,
				// and both delete buttons are disabled.
				if ( Globals.RegisterValues.bFreeVersion)
				{
					pixbRegisterOnly.Visible = true;
					Allowed_DelSelected_btn.Enabled = false;
					Allowed_DelAll_btn.Enabled = false;
				}
				else
				{
					pixbRegisterOnly.Visible = false;
					UpdateOverrideList();
				}
			}
			else if (OptionCtrl.SelectedIndex == enTabs.PopUpsBlocked)
			{
				// Read directly instead of waiting for the watcher, so the digits are current when
				// the tab appears.
				m_TotalStoppedPopups = Globals.Globals.GetRegistryDWord("Software\\RIPPopups\\Action", "TotalBlocked",0);
				UpdateTotalPopupsStopped();
				UpdateBlockedList();

				// BlockedSort is called with fToggle false, so it leaves Sorting as set here and
				// sorts on column 1, the blocked-count column.
				lsvBlocked.Sorting = SortOrder.Descending;
				BlockedSort( 1, false );
 
				// Setting Checked raises ckbCounterEnabled_CheckedChanged, which writes the value
				// back as a string.
				ckbCounterEnabled.Checked = Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Action\\Settings", "CounterEnabled",true);
			}
			else if (OptionCtrl.SelectedIndex == enTabs.Settings)
			{
				// The sound label and the six Settings check boxes are reloaded on every visit.
				// Key defaults: Control and Enter are on, Shift and Alt are off.
				RefreshCurrentSoundlb();
				chbJavaScript.Checked = Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Action\\Settings","JavaScriptPopup",true);
				chbHomePage.Checked   = Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Action\\Settings","HomePagePopup",true);
				chbControlKey.Checked = Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Action\\Settings", "ControlKey",true);
				chbEnterKey.Checked   = Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Action\\Settings", "EnterKey", true);
				chbShiftKey.Checked   = Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Action\\Settings", "ShiftKey",false);
				chbAltKey.Checked     = Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Action\\Settings", "AltKey",false);
			}
			else if (OptionCtrl.SelectedIndex == enTabs.Privacy)
			{
				// The privacy tab always opens on its first inner page.
				SecurityTab.SelectedIndex = 0;
			}
			else if (OptionCtrl.SelectedIndex == enTabs.QuickSet)
			{
				RefreshQuickSet();
			}


		}

		/// <summary>
		/// Shows the notify sound's file name, with its full path as the tooltip. A name of 20 or
		/// more characters is cut to its first 17 plus "...": a 25-character name shows 17
		/// characters and three dots, 20 in all, while a 19-character name shows in full.
		/// </summary>
		private void RefreshCurrentSoundlb()
		{
			// UpdatePopupSound
            string strNotifySoundPath = Globals.Globals.GetRegistryStr("Software\\RIPPopups\\Static","NotifySound",Globals.Globals.PATH_SoundPath +"Notify.wav");
			// If the file is missing, including the default Notify.wav under PATH_SoundPath, the
			// label shows "No File" and the tooltip is cleared.
			if (File.Exists(strNotifySoundPath))
			{
				FileInfo fiNotifySound = new FileInfo(strNotifySoundPath);
				toolTip1.SetToolTip(lbNotifySound, strNotifySoundPath);
				if (fiNotifySound.Name.Length < 20)
				{
					lbNotifySound.Text = fiNotifySound.Name;
				}
				else
				{
					lbNotifySound.Text = fiNotifySound.Name.Substring(0,17) + "...";
				}		
			}
			else
			{
				toolTip1.SetToolTip(lbNotifySound,null);
				lbNotifySound.Text = "No File";
			}
		}
		/// <summary>
		/// Each node's Checked state comes from the Static value of the same name. Defaults are
		/// true except for Cookies, RecycleBin and MediaPlayer. It runs while m_Loading is true, so
		/// CookieTreeView_AfterCheck neither saves these states nor enforces the free-version limit
		/// on them.
		/// </summary>
		private void UpdateCookiesCheckBoxes()
		{
		// Load the values & check the appropriate box
			CookieTreeView.Nodes[enCookie.BrowserHistory].Checked	= Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Static", "BrowserHistory",true);
			CookieTreeView.Nodes[enCookie.ImageCache].Checked		= Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Static", "ImageCache",true);
			CookieTreeView.Nodes[enCookie.Cookies].Checked			= Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Static", "Cookies",false);
			CookieTreeView.Nodes[enCookie.RunHistory].Checked 		= Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Static", "RunHistory",true);
			CookieTreeView.Nodes[enCookie.TypeUrls].Checked			= Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Static", "TypeUrls",true);
			CookieTreeView.Nodes[enCookie.RecentDocuments].Checked	= Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Static", "RecentDocuments",true);
			CookieTreeView.Nodes[enCookie.RecycleBin].Checked		= Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Static", "RecycleBin",false);
			CookieTreeView.Nodes[enCookie.MediaPlayer].Checked		= Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Static", "MediaPlayer",false);
			CookieTreeView.Nodes[enCookie.UserTempFolder].Checked	= Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Static", "UserTempFolder",true);
		}
		/// <summary>
		/// Saves the node states and returns false when the free version has any of the five
		/// restricted nodes checked; the caller then unchecks the node that raised the event. The
		/// first four values are saved in every version, even when false is returned. The other
		/// five are saved only in the registered version.
		/// </summary>
		private bool SetCookiesCheckBoxes()
		{		
			bool fRestricted = false;
					
			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static", "BrowserHistory", CookieTreeView.Nodes[enCookie.BrowserHistory].Checked);
			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static", "ImageCache", CookieTreeView.Nodes[enCookie.ImageCache].Checked);
			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static", "Cookies", CookieTreeView.Nodes[enCookie.Cookies].Checked);
			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static", "TypeUrls", CookieTreeView.Nodes[enCookie.TypeUrls].Checked);

			if ( !Globals.RegisterValues.bFreeVersion ) // Register version
			{
				Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static", "RecycleBin", CookieTreeView.Nodes[enCookie.RecycleBin].Checked);
				Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static", "RunHistory", CookieTreeView.Nodes[enCookie.RunHistory].Checked);
				Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static", "RecentDocuments", CookieTreeView.Nodes[enCookie.RecentDocuments].Checked);
				Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static", "MediaPlayer", CookieTreeView.Nodes[enCookie.MediaPlayer].Checked);
				Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static", "UserTempFolder", CookieTreeView.Nodes[enCookie.UserTempFolder].Checked);
			}
			else
			{
				// Example: in the free version with RecycleBin checked, fRestricted becomes true,
				// the message is shown, and false is returned.
				if (CookieTreeView.Nodes[enCookie.RecycleBin].Checked ||
					CookieTreeView.Nodes[enCookie.RunHistory].Checked ||
					CookieTreeView.Nodes[enCookie.RecentDocuments].Checked ||
					CookieTreeView.Nodes[enCookie.MediaPlayer].Checked ||
					CookieTreeView.Nodes[enCookie.UserTempFolder].Checked)
				{
					fRestricted = true;

				}

				if ( fRestricted )
				{
					MessageBox.Show("You are only allowed to set the top three privacy areas.\r\nAll others are enabled only within the registered version.","Registered Version Only", MessageBoxButtons.OK, MessageBoxIcon.Information );
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Rebuilds node captions from the base strings and the totals in
		/// Privacy.CookieTreeViewTotals. For the first three nodes, the undeleted count is
		/// subtracted and the result floored at zero: a total of 120 with 20 not deleted shows 100
		/// items, while 120 with 150 shows 0.
		/// </summary>
		private void RefreshCookieTreeView()
		{
			CookieTreeView.Nodes[enCookie.BrowserHistory].Text	= CookieTreeViewStrings.BrowserHistory +" ("+ Math.Max((Privacy.Privacy.CookieTreeViewTotals.BrowserHistory - Privacy.Privacy.CookieTreeViewTotals.BrowserHistoryNotDeleted),0).ToString() + " items)";
			CookieTreeView.Nodes[enCookie.ImageCache].Text		= CookieTreeViewStrings.ImageCache + " (" + Math.Max((Privacy.Privacy.CookieTreeViewTotals.ImageCache - Privacy.Privacy.CookieTreeViewTotals.ImageCacheNotDeleted),0).ToString() + " items)";
			CookieTreeView.Nodes[enCookie.Cookies].Text			= CookieTreeViewStrings.Cookies + " (" + Math.Max((Privacy.Privacy.CookieTreeViewTotals.Cookies - Privacy.Privacy.CookieTreeViewTotals.CookiesNotDeleted),0).ToString() + " items)";
			CookieTreeView.Nodes[enCookie.RunHistory].Text		= CookieTreeViewStrings.RunHistory +" ("+ Privacy.Privacy.CookieTreeViewTotals.RunHistory.ToString() + " items)";
			CookieTreeView.Nodes[enCookie.TypeUrls].Text		= CookieTreeViewStrings.TypeUrls + " (" + Privacy.Privacy.CookieTreeViewTotals.TypeUrls.ToString() + " items)";
			CookieTreeView.Nodes[enCookie.RecentDocuments].Text	= CookieTreeViewStrings.RecentDocuments + " (" + Privacy.Privacy.CookieTreeViewTotals.RecentDocuments.ToString() + " items)";
			CookieTreeView.Nodes[enCookie.MediaPlayer].Text		= CookieTreeViewStrings.MediaPlayer + " (" + Privacy.Privacy.CookieTreeViewTotals.MediaPlayer.ToString() + " items)";
		}


		/// <summary>
		/// Reads the foreground and background colours from Action\\Settings. Counters.FGColor and
		/// Counters.BGColor serve both as the default for a missing value and as the fallback
		/// passed to ColorParser. The colours are then applied to all three digit controls.
		/// </summary>
		private void ApplyCounterColor()
		{
			Color fgColor,bgColor;

			fgColor = Globals.Globals.ColorParser(Globals.Globals.GetRegistryDWord("Software\\RIPPopups\\Action\\Settings","FGColor",Counters.FGColor),Counters.FGColor);
			bgColor = Globals.Globals.ColorParser(Globals.Globals.GetRegistryDWord("Software\\RIPPopups\\Action\\Settings","BGColor",Counters.BGColor),Counters.BGColor);

			StoppedHundreds.bgColor = bgColor;
			StoppedTens.bgColor = bgColor;
			StoppedSingle.bgColor = bgColor;


			StoppedHundreds.fgColor = fgColor;
			StoppedTens.fgColor = fgColor;
			StoppedSingle.fgColor = fgColor;

			this.Refresh();
		}

		/// <summary>
		/// The colour dialog is modal, and ApplyCounterColor re-reads the colours from the registry
		/// once it closes.
		/// </summary>
		private void lnkCounterColor_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ChangeColorfrm	ccFrm = new ChangeColorfrm();
			ccFrm.ShowDialog(this);
			ApplyCounterColor();
		}

		/// <summary>
		/// Writes the check box's current state again without toggling it.
		/// </summary>
		private void lbEnabled_Click(object sender, System.EventArgs e)
		{
			ckbCounterEnabled_CheckedChanged(null, null);
		}

		/// <summary>
		/// Stored as the strings produced by Boolean.TrueString and Boolean.FalseString, not
		/// through the bool overload the other handlers use.
		/// </summary>
		private void ckbCounterEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			if (ckbCounterEnabled.Checked == true)
				Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Action\\Settings","CounterEnabled",Boolean.TrueString);
			else
				Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Action\\Settings","CounterEnabled",Boolean.FalseString);
		}
		
		/// <summary>
		/// The last argument is false for delete-selected and true for delete-all, in each
		/// RemoveListViewElm call here.
		/// </summary>
		private void Blocked_DelSelected_btn_Click(object sender, System.EventArgs e)
		{
			Globals.Globals.RemoveListViewElm(lsvBlocked, "Software\\RIPPopups\\Sites\\Blocked", false);
		}

		private void Blocked_DelAll_btn_Click(object sender, System.EventArgs e)
		{
			Globals.Globals.RemoveListViewElm(lsvBlocked, "Software\\RIPPopups\\Sites\\Blocked", true);
		}

		/// <summary>
		/// The list is rebuilt from the registry afterwards, so its rows and total match what
		/// remains.
		/// </summary>
		private void Allowed_DelSelected_btn_Click(object sender, System.EventArgs e)
		{
			Globals.Globals.RemoveListViewElm(lsvOverRide, "Software\\RIPPopups\\Sites\\AllowedSites", false);
			UpdateOverrideList();
		}


		private void Allowed_DelAll_btn_Click(object sender, System.EventArgs e)
		{
			Globals.Globals.RemoveListViewElm(lsvOverRide, "Software\\RIPPopups\\Sites\\AllowedSites", true);
			UpdateOverrideList();
		}

		private void chbLoggBlockedSites_CheckedChanged(object sender, System.EventArgs e)
		{
			// Applied immediately; there is no separate save step.
			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Action", "BlockLogging", chbLoggBlockedSites.Checked);
		}

		/// <summary>
		/// On success the wait cursor stays on, and the thread started by StartRefreshAfterDelete
		/// restores it once results arrive. Warn is re-read afterwards so chbWarn matches the
		/// stored value after the delete.
		/// </summary>
		private void btnDelCookies_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;

			if ( Privacy.Privacy.DeletePrivacyInfo( this ) )
			{
				StartRefreshAfterDelete();
			}
			else
			{
				this.Cursor = Cursors.Default;
			}
			this.Refresh();	

			chbWarn.Checked = Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Static", "Warn",true);
		}

		/// <summary>
		/// The thread is left in the foreground, so it keeps the process alive for up to its retry
		/// period after the window closes.
		/// </summary>
		private void StartRefreshAfterDelete()
		{
			Thread t = new Thread( new ThreadStart(StartRefreshAfterDeleteThread) );
			t.Start();
		}

		/// <summary>
		/// Polls once a second for Cks.txt under PATH_BasePath, up to 300 checks. After the loop,
		/// nRetry above zero means the file was found: the break comes before the decrement, so
		/// finding the file on the first check leaves nRetry at 300.
		/// </summary>
		private void StartRefreshAfterDeleteThread()
		{
			int nRetry = 300; // 5 Minutes
			
			// See if Cks.txt exists before processing
			while(nRetry > 0)
			{
				if ( File.Exists(Globals.Globals.PATH_BasePath + "Cks.txt"))
				{
					break;
				}
					
				Thread.Sleep(1000);
				nRetry--;
			}			
			
			try
			{
				// If the file never appears, the totals are not recalculated and only the cursor
				// is reset.
				if (nRetry > 0)
				{
					// Calculate the total number of the items that did not get deleted
					Privacy.Privacy.CalcUnDeleted();					
					// The tree node text is set on the UI thread.
					this.Invoke(new MethodInvoker(RefreshCookieTreeView));
				}
		
				// The cursor belongs to the UI thread, so it is reset through Invoke like the tree
				// refresh above.
				this.Invoke(new MethodInvoker(delegate { this.Cursor = Cursors.Default; }));
			}
			catch
			{
				// The window was closed before the results came in.
			}
		}
		
		/// <summary>
		/// Disables the button while Privacy.CalcTotalItems counts the items. The button is enabled
		/// again only after a successful count; on failure the method shows an error and returns,
		/// while finally still restores the cursor.
		/// </summary>
		private void CalcTotalItems_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				CalcTotalItems.Enabled = false;

				if (!Privacy.Privacy.CalcTotalItems())
				{
					MessageBox.Show("Could not retrieve cookie information.",
						"RIP Pop-Ups",
						MessageBoxButtons.OK, 
						MessageBoxIcon.Error);
					return;
				}

				// Make the total items changes visible
				RefreshCookieTreeView();
				CalcTotalItems.Enabled = true;
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		// CookieTreeView Events
		private void CookieTreeView_BeforeCheck(object sender, TreeViewCancelEventArgs e)
		{
			// A node for which HasCheckBox returns false cannot change its check state.
			if (!e.Node.HasCheckBox()) e.Cancel = true;
		}

		/// <summary>
		/// If the save is refused, the node is unchecked, which raises AfterCheck again. That
		/// nested call saves the states with the node cleared and, when no restricted node remains
		/// checked, returns true and refreshes the tooltip.
		/// </summary>
		private void CookieTreeView_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if (m_Loading == false)
			{
				if (SetCookiesCheckBoxes()==false)
					e.Node.Checked = false;
				else
				{
					// UpdateAboutToDelete rebuilds m_strAboutToDelete, which is then assigned to
					// the button again because SetToolTip keeps the string it was given.
					Privacy.Privacy.UpdateAboutToDelete();
					this.toolTip1.SetToolTip(this.btnDelCookies, Privacy.Privacy.m_strAboutToDelete);
				}
			}
		}

		private void CookieTreeView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
		private void chbWarn_CheckedChanged(object sender, System.EventArgs e)
		{
			// Warn is also re-read in btnDelCookies_Click after a delete.
			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static", "Warn", chbWarn.Checked);
		}


		/// <summary>
		/// Opens a web page in the browser, with the current product version appended as a query
		/// value.
		/// </summary>
		private void lnkPrivacyPro_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Globals.Globals.LaunchIE("http://www.softwarehouse.example/RIPPopUps/PrivacyPro/?vs="+Globals.Globals.myProductVersion);
		}

		/// <summary>
		/// Each override-key box maps to one value under Action\\Settings, and the Settings tab
		/// reloads them on entry.
		/// </summary>
		private void chbControlKey_CheckedChanged(object sender, System.EventArgs e)
		{
			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Action\\Settings","ControlKey",chbControlKey.Checked);
		}

		private void chbEnterKey_CheckedChanged(object sender, System.EventArgs e)
		{
			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Action\\Settings","EnterKey",chbEnterKey.Checked);
		}

		private void chbShiftKey_CheckedChanged(object sender, System.EventArgs e)
		{
			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Action\\Settings","ShiftKey",chbShiftKey.Checked);
		}

		private void chbAltKey_CheckedChanged(object sender, System.EventArgs e)
		{
			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Action\\Settings", "AltKey",chbAltKey.Checked);
		}

		private void chbJavaScript_CheckedChanged(object sender, System.EventArgs e)
		{
			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Action\\Settings","JavaScriptPopup",chbJavaScript.Checked);
		}

		private void chbHomePage_CheckedChanged(object sender, System.EventArgs e)
		{
			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Action\\Settings","HomePagePopup",chbHomePage.Checked);
		}

		private void btnPlay_Click(object sender, System.EventArgs e)
		{
			string strNotifySoundPath = Globals.Globals.GetRegistryStr("Software\\RIPPopups\\Static","NotifySound",Globals.Globals.PATH_SoundPath + "Notify.wav");
			if ( !Globals.Globals.PlayMySound(strNotifySoundPath) )
			{
				MessageBox.Show(this, "The blocked pop-up notify sound '"+strNotifySoundPath +"' no longer exists. \nYou will need to change the sound under RIP Options->Preferences->Settings","RIP Pop-Ups Notify Sound Missing");
			}
		}

		private void btnChangeSound_Click(object sender, System.EventArgs e)
		{
			ChangeSoundfrm csFrm = new ChangeSoundfrm();
			csFrm.ShowDialog();
			RefreshCurrentSoundlb();
		}

		/// <summary>
		/// Exactly one mode is stored. Intelligent clears both flags, NoPopUps sets only NoPopups,
		/// and Prompt sets only PopUpPrompt, which is what the if-chain in RIPOptions_Load reads
		/// back.
		/// </summary>
		private void rbtnIntelligent_CheckedChanged(object sender, System.EventArgs e)
		{
			// The handler also runs when its button is unchecked; the Checked test means only the
			// newly selected button acts.
			if (rbtnIntelligent.Checked)
			{
				rbtnNoPopUps.Checked = false;
				rbtnPrompt.Checked = false;
				pnlIntelligent.Visible = true;
				pnlNoPopUps.Visible = false;
				Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static","NoPopups",false);
				Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static","PopUpPrompt",false);
			}
		}

		private void rbtnNoPopUps_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rbtnNoPopUps.Checked)
			{
				rbtnIntelligent.Checked = false;
				rbtnPrompt.Checked = false;
				pnlNoPopUps.Visible = true;
				pnlIntelligent.Visible = false;
				lbNoPopupsDesc.Text = "RIP Pop-Ups will stop all pop-ups.";
				grpExcept.Text = "Stop all pop-ups except";
				Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static","NoPopups",true);
				Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static","PopUpPrompt",false);
			}
		}

		/// <summary>
		/// Prompt reuses the no-pop-ups panel, with its description and group caption changed.
		/// </summary>
		private void rbtnPrompt_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rbtnPrompt.Checked)
			{
				rbtnIntelligent.Checked = false;
				rbtnNoPopUps.Checked = false;
				pnlNoPopUps.Visible = true;
				pnlIntelligent.Visible = false;
				lbNoPopupsDesc.Text = "RIP Pop-Ups will prompt before allowing any pop-ups.";
				grpExcept.Text = "Prompt for all pop-ups except";
				Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static","NoPopups",false);
				Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static","PopUpPrompt",true);
			}
		}

		/// <summary>
		/// Both override choices live under Static and default to true on load.
		/// </summary>
		private void chbOverKeyDown_CheckedChanged(object sender, System.EventArgs e)
		{
			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static", "chbOverKeyDown",chbOverKeyDown.Checked);
		}

		private void chbOverrideSite_CheckedChanged(object sender, System.EventArgs e)
		{
			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static", "chbOverrideSite",chbOverrideSite.Checked);
		}

		/// <summary>
		/// Each header click flips the sort direction and sorts on the clicked column.
		/// </summary>
		private void lsvBlocked_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			BlockedSort( e.Column, true );
		}

		/// <summary>
		/// Installs a new ListViewComparer set to column nSortIndex. With fToggle, Sorting flips
		/// first; any value other than Ascending, including None, becomes Ascending.
		/// </summary>
		private void BlockedSort( int nSortIndex, bool fToggle )
		{
			// Create the comparer, and set the sort column.
			ListViewComparer oCompare = new ListViewComparer();
			oCompare.SortItemIndex = nSortIndex;

			if ( fToggle )
			{
				// Toggle the sort order between desc and asc 
				if (lsvBlocked.Sorting == SortOrder.Ascending) 
					lsvBlocked.Sorting = SortOrder.Descending;
				else
					lsvBlocked.Sorting = SortOrder.Ascending;
			}

			// Set the sorter and sort it.
			lsvBlocked.ListViewItemSorter = oCompare;
			lsvBlocked.Sort();
		}
	
		private void tabQuickSet_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Each user check saves all four node states under Static and applies Quick Set at once.
		/// Node indexes 0 to 3 map to Flash, Animation, Sounds and Videos, so the designer's node
		/// order must match.
		/// </summary>
		private void tvwQuickSet_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if ( m_LoadingQuickSet == false )
			{
				Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static", "ToggleFlash",tvwQuickSet.Nodes[0].Checked);
				Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static", "ToggleAnimation",tvwQuickSet.Nodes[1].Checked);
				Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static", "ToggleSounds",tvwQuickSet.Nodes[2].Checked);
				Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static", "ToggleVideos",tvwQuickSet.Nodes[3].Checked);
				Globals.Globals.ApplyQuickSet();
			}

		}

		/// <summary>
		/// Shows the enabled or disabled picture according to Action\\QuickSet, which defaults to
		/// off. Then it loads the four toggles and the auto-refresh box, all of which default to
		/// true.
		/// </summary>
		private void RefreshQuickSet()
		{
			bool fEnabled;

			fEnabled = Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Action", "QuickSet", false);

			if ( fEnabled )
			{	// Set Images
				pbEnabled.Visible = true;
				pbDisabled.Visible = false;

			}
			else
			{	// Set Images
				pbDisabled.Visible = true;
				pbEnabled.Visible = false;
			}

			// The flag covers only the node updates. chbAutoRefresh's handler does not test it, so
			// it writes the loaded value back.
			m_LoadingQuickSet = true;
			tvwQuickSet.Nodes[0].Checked	= Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Static", "ToggleFlash", true);
			tvwQuickSet.Nodes[1].Checked	= Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Static", "ToggleAnimation", true);
			tvwQuickSet.Nodes[2].Checked	= Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Static", "ToggleSounds", true);
			tvwQuickSet.Nodes[3].Checked	= Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Static", "ToggleVideos",true);
			chbAutoRefresh.Checked			= Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Static", "QuickSetRefresh",true);
			m_LoadingQuickSet = false;

		}
	
		/// <summary>
		/// The flag is written first, so RefreshQuickSet reads back the new state when it swaps the
		/// pictures, before ApplyQuickSet runs.
		/// </summary>
		private void pbDisabled_Click(object sender, System.EventArgs e)
		{
			// Turn Quick Set on
			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Action", "QuickSet", true);
			RefreshQuickSet();
			Globals.Globals.ApplyQuickSet();
		}

		private void pbEnabled_Click(object sender, System.EventArgs e)
		{	
			// Turn Quick Set off
			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Action", "QuickSet", false);
			RefreshQuickSet();
			Globals.Globals.ApplyQuickSet();
		}

		private void chbAutoRefresh_CheckedChanged(object sender, System.EventArgs e)
		{
			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static", "QuickSetRefresh",chbAutoRefresh.Checked);
		}


		private void lvwCookies_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Inner page 1 holds the allowed-cookies list. In the free version it stays unloaded, and
		/// its delete buttons are disabled.
		/// </summary>
		private void SecurityTab_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (SecurityTab.SelectedIndex == 1)
			{
				if ( Globals.RegisterValues.bFreeVersion)
				{
					pixbRegisterOnly2.Visible = true;
					btnDelSel.Enabled = false;
					btnDelAll.Enabled = false;
				}
				else
				{
					UpdateCookiesList();
				}
			}
		
		}

		/// <summary>
		/// The cookie list and its total are rebuilt from the registry after each removal.
		/// </summary>
		private void btnDelSel_Click(object sender, System.EventArgs e)
		{
			Globals.Globals.RemoveListViewElm( lvwCookies, "Software\\RIPPopups\\Sites\\AllowedCookies", false );
			UpdateCookiesList();
		}

		private void btnDelAll_Click(object sender, System.EventArgs e)
		{
			Globals.Globals.RemoveListViewElm(lvwCookies, "Software\\RIPPopups\\Sites\\AllowedCookies",true);	
			UpdateCookiesList();
		}

        /// <summary>
        /// Only the registry value is zeroed. The digits follow when RegWatcher next reads
        /// TotalBlocked and sees it differ from m_TotalStoppedPopups, within about a second.
        /// </summary>
        private void lnkResetCounter_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {

            if (MessageBox.Show("You are about to reset the popup blocked counter.  Click Ok if that is alright, else click Cancel", "RIP Pop-Ups", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
            {
                Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Action", "TotalBlocked", 0);

            }

        }

		

}


}
