/*
 * Runs a browser band toolbar that decides whether each new browser window may open, counts and
 * logs the ones it blocks, and keeps per-site exceptions, with its state held in values under
 * Software\RIPPopups. A new-window request goes through BrowserEvent_NewWindow, which tries the
 * allow-all flag, the NoPopups and prompt modes, the start-up period, the site override and the
 * key or click override in turn, and ends in PopUpAllowed or PopUpNotAllowed. Toolbar clicks write
 * the registry, and two background threads watch those keys and marshal changes back to the
 * controls with Invoke, so values changed from elsewhere reach the toolbar. StartTimer applies
 * display changes that the watcher only flags. RipPopup_Load must run first, because it sets the
 * browser, its window handle and the hook object that the browser handlers use.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BandObjectLib;
using Globals;
using RIPPopUpsOptions;
using SHDocVw;
using Privacy;
using Predefined;
using System.Text;
using System.Reflection;
using System.Threading;
using Graphical_Digit;

namespace RIPPopUps
{
	/// <summary>
	/// Summary description for RIPPopUps.
	/// </summary>
	[BandObject("RIP Pop-Ups", BandObjectStyle.Vertical, HelpText="Kill Pop-Ups Dead.")]
	[System.Runtime.InteropServices.Guid("C1D05A96-FEA8-4d7c-927C-1B1DC57B5AB6")]
	public partial class RIPPopUps : BandObjectLib.BandObject
	{
		/// <summary>
		/// Indices into ToolbarImages for the images that code switches at run time.
		/// InitializeComponent also uses 9, 10 and 11 directly for the Options, Cookies and
		/// SoundChangeBtn buttons, which no constant names.
		/// </summary>
		public struct ToolBarImagesNames
		{
			public const int PopupsAllowedImg = 0;
			public const int PopupsNotAllowedImg = 1;
			public const int PopupStoppedImg = 2;
			public const int SoundImg = 3;
			public const int NoSoundImg = 4;
			public const int AddSiteImg = 5;
			public const int SubtractSiteImg = 6;
			public const int SiteOverRideAllowedImg = 7;
			public const int SiteOverRideNotAllowedImg = 8;
			public const int QuickSetEnable = 12;
			public const int QuickSetDisabled = 13;
			public const int CookieNotAllowed = 14;
			public const int CookieAllowed = 15;
			public const int CookieSubtract = 16;
			public const int CookieAdd = 17;
		}

		// Instantiate Our ToolBar
		private ToolBar RIPPopupToolbar;

		// Toolbar Buttons
        public ToolBarButton Popups;
		public ImageList ToolbarImages;
		public ToolBarButton SoundOn; 
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem cmuPreferences;
		private System.Windows.Forms.MenuItem cmuPurchase;
		private System.Windows.Forms.MenuItem cmuHomePage;
		private System.Windows.Forms.MenuItem cmuHelp;
		private System.Windows.Forms.MenuItem cmuAbout;
		public ToolBarButton SiteOverRide;
		private System.Windows.Forms.MenuItem cmuRegister;
		private Graphical_Digit.SingleDigit StoppedHundreds;
		private Graphical_Digit.SingleDigit StoppedTens;
		private Graphical_Digit.SingleDigit StoppedSingle;
		public ToolTip RipToolTip;
		private System.Windows.Forms.Panel StoppedPanel;
		private System.Windows.Forms.ToolBar OptionToolBar;
		public ToolBarButton Options;
		public ToolBarButton Cookies;
		public ToolBarButton SoundChangeBtn;
		private System.Windows.Forms.ContextMenu RIPOptionContextMenu;
		private System.Windows.Forms.MenuItem cmuPurchaseSeperator;
		public ToolBarButton btnQuickSet;
		public ToolBarButton btnAddCookie;
		private System.Windows.Forms.MenuItem cmuDisplaySettings;
		private ToolBarButton toolBarSep1;
		private ToolBarButton toolBarSep2;
		private System.Windows.Forms.MenuItem cmuRegVsFree;
		private System.Windows.Forms.MenuItem cmuSetActiveState;
		private System.Windows.Forms.Timer StartTimer;
		private System.Windows.Forms.Timer QuickNavTimer;

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// StartTimer_Tick checks and clears this flag, then runs RefreshRegistrValues once on the
		/// UI thread.
		/// </summary>
		private bool m_bLoaded = false;
		/// <summary>
		/// RegWatcher sets this when DisplayRegString changes. StartTimer_Tick picks it up within
		/// 2.5 seconds and redraws on the UI thread, so the watcher thread never calls
		/// RefreshDisplay itself.
		/// </summary>
		private bool m_bRefreshView = false;
		/// <summary>
		/// Static, so every band instance in the process shares it. It is set for ten seconds after
		/// a pop-up is allowed, and BrowserEvent_DocumentComplete reads it to decide whether to
		/// close a window opened in that time.
		/// </summary>
		public static bool m_bQuickNavCheck = false;

		/// <summary>
		/// The counter has three digit controls (hundreds, tens, single), so IncrementStoppedPopups
		/// wraps after this value.
		/// </summary>
		private const int MAX_TotalStoppedPopups = 999;

		private IntPtr	m_BrowserHwnd;

		private bool	m_fAllowPopups = false;
		private bool	m_fSoundOn = true;
		private int		m_TotalStoppedPopups = 0;
		/// <summary>
		/// How many ShowPopUpNotAllowed threads are running. It is changed only through
		/// Interlocked, so the first thread sets the Popups image and the last one restores it.
		/// </summary>
		private int		m_PopUpImgThreadCount = 0;

		/// <summary>
		/// Eleven '1'/'0' flags that RefreshDisplay reads at indexes 0 to 10. This default shows
		/// every element; RipPopup_Load replaces it with DisplayRegString.
		/// </summary>
		private string	m_strDisplay = "11111111111";

		/// <summary>
		/// Stays true until the first BrowserEvent_DownloadBegin. While it is true,
		/// BrowserEvent_NewWindow lets new windows through.
		/// </summary>
		private bool	m_fStartingToLoad = true;
		/// <summary>
		/// The domain last seen by UpdateSiteOverRideDomain, so the allowed-site and cookie lists
		/// are re-read only when the domain changes.
		/// </summary>
		private string  m_szLastDomain = "";
		private Thread	m_RegMonitor = null;
		private Thread	m_SettingsMonitor = null;

		public WebBrowserClass	m_WebBrowser = null;

		/// <summary>
		/// Whether the current domain is in AllowedSites. It is loaded from the registry on a
		/// domain change and toggled by the SiteOverRide button.
		/// </summary>
		private bool	m_fSiteOverRide = false;
		/// <summary>
		/// Same as m_fSiteOverRide, but for the AllowedCookies list and the btnAddCookie button.
		/// </summary>
		private bool	m_bAddCookie = false;
		/// <summary>
		/// A click sets this so the hover image doesn't flip straight to the opposite action.
		/// SetDefaultButtonImg clears it once the mouse leaves the button.
		/// </summary>
		private bool	m_bJustPressedSiteOverRide = false;
		private bool	m_bJustPressedCookieAdd = false;
		/// <summary>
		/// Domain of the current page. It serves as the registry value name in the site and cookie
		/// lists and in Sites\Blocked.
		/// </summary>
		private string	m_szSiteOverRideDomain ="";

		/// <summary>
		/// ApplyCounterColor reads this from CounterEnabled. When it is false,
		/// IncrementStoppedPopups leaves the count alone.
		/// </summary>
		private bool		m_fCounterEnabled = true;
		/// <summary>
		/// RegWatcher refreshes this from BlockLogging on each pass. It gates the per-site counts
		/// in IncrementBlockedSite.
		/// </summary>
		private bool		m_fLogBlockedSites = true;
		private HandleHooks m_HandleHooks = null;

		[System.Runtime.InteropServices.DllImport( "User32" )]
		public static extern IntPtr PostMessage(IntPtr hwnd, int msg, IntPtr wParam, object lParam);

		[System.Runtime.InteropServices.DllImport("user32.dll")]
		static extern IntPtr GetWindowLongA(IntPtr hWnd , long nIndex );

		public RIPPopUps()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RIPPopUps));
			this.RIPPopupToolbar = new System.Windows.Forms.ToolBar();
			this.Popups = new System.Windows.Forms.ToolBarButton();
			this.SoundOn = new System.Windows.Forms.ToolBarButton();
			this.SiteOverRide = new System.Windows.Forms.ToolBarButton();
			this.toolBarSep1 = new System.Windows.Forms.ToolBarButton();
			this.btnQuickSet = new System.Windows.Forms.ToolBarButton();
			this.Cookies = new System.Windows.Forms.ToolBarButton();
			this.btnAddCookie = new System.Windows.Forms.ToolBarButton();
			this.SoundChangeBtn = new System.Windows.Forms.ToolBarButton();
			this.ToolbarImages = new System.Windows.Forms.ImageList(this.components);
			this.StoppedHundreds = new Graphical_Digit.SingleDigit();
			this.StoppedTens = new Graphical_Digit.SingleDigit();
			this.StoppedSingle = new Graphical_Digit.SingleDigit();
			this.RipToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.StoppedPanel = new System.Windows.Forms.Panel();
			this.OptionToolBar = new System.Windows.Forms.ToolBar();
			this.toolBarSep2 = new System.Windows.Forms.ToolBarButton();
			this.Options = new System.Windows.Forms.ToolBarButton();
			this.RIPOptionContextMenu = new System.Windows.Forms.ContextMenu();
			this.cmuPurchase = new System.Windows.Forms.MenuItem();
			this.cmuPurchaseSeperator = new System.Windows.Forms.MenuItem();
			this.cmuPreferences = new System.Windows.Forms.MenuItem();
			this.cmuDisplaySettings = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.cmuRegister = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.cmuSetActiveState = new System.Windows.Forms.MenuItem();
			this.cmuRegVsFree = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.cmuHelp = new System.Windows.Forms.MenuItem();
			this.cmuHomePage = new System.Windows.Forms.MenuItem();
			this.cmuAbout = new System.Windows.Forms.MenuItem();
			this.StartTimer = new System.Windows.Forms.Timer(this.components);
			this.QuickNavTimer = new System.Windows.Forms.Timer(this.components);
			this.StoppedPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// RIPPopupToolbar
			// 
			this.RIPPopupToolbar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.RIPPopupToolbar.AutoSize = false;
			this.RIPPopupToolbar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																								this.Popups,
																								this.SoundOn,
																								this.SiteOverRide,
																								this.toolBarSep1,
																								this.btnQuickSet,
																								this.Cookies,
																								this.btnAddCookie,
																								this.SoundChangeBtn});
			this.RIPPopupToolbar.ButtonSize = new System.Drawing.Size(16, 16);
			this.RIPPopupToolbar.Divider = false;
			this.RIPPopupToolbar.Dock = System.Windows.Forms.DockStyle.None;
			this.RIPPopupToolbar.DropDownArrows = true;
			this.RIPPopupToolbar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.RIPPopupToolbar.ImageList = this.ToolbarImages;
			this.RIPPopupToolbar.Name = "RIPPopupToolbar";
			this.RIPPopupToolbar.ShowToolTips = true;
			this.RIPPopupToolbar.Size = new System.Drawing.Size(175, 23);
			this.RIPPopupToolbar.TabIndex = 2;
			this.RIPPopupToolbar.Wrappable = false;
			this.RIPPopupToolbar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.RipPopupToolbar_ButtonClick);
			this.RIPPopupToolbar.MouseLeave += new System.EventHandler(this.RipPopupToolbar_MouseLeave);
			this.RIPPopupToolbar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RipPopupToolbar_MouseMove);
			// 
			// Popups
			// 
			this.Popups.ImageIndex = 0;
			this.Popups.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.Popups.ToolTipText = "Pop-Ups allowed, click to disable";
			// 
			// SoundOn
			// 
			this.SoundOn.ImageIndex = 4;
			this.SoundOn.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			// 
			// SiteOverRide
			// 
			this.SiteOverRide.ImageIndex = 8;
			// 
			// toolBarSep1
			// 
			this.toolBarSep1.Enabled = false;
			this.toolBarSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// btnQuickSet
			// 
			this.btnQuickSet.ImageIndex = 13;
			this.btnQuickSet.ToolTipText = "qwert";
			// 
			// Cookies
			// 
			this.Cookies.ImageIndex = 10;
			// 
			// btnAddCookie
			// 
			this.btnAddCookie.ImageIndex = 14;
			// 
			// SoundChangeBtn
			// 
			this.SoundChangeBtn.ImageIndex = 11;
			this.SoundChangeBtn.ToolTipText = "Change Blocked Pop-Up Sound";
			// 
			// ToolbarImages
			// 
			this.ToolbarImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.ToolbarImages.ImageSize = new System.Drawing.Size(16, 16);
			this.ToolbarImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ToolbarImages.ImageStream")));
			this.ToolbarImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// StoppedHundreds
			// 
			this.StoppedHundreds.bgColor = System.Drawing.SystemColors.Control;
			this.StoppedHundreds.DigitPlaceHolder = ((long)(100));
			this.StoppedHundreds.fgColor = System.Drawing.Color.Navy;
			this.StoppedHundreds.Location = new System.Drawing.Point(1, 1);
			this.StoppedHundreds.Name = "StoppedHundreds";
			this.StoppedHundreds.Number = ((long)(0));
			this.StoppedHundreds.NumberStr = "0";
			this.StoppedHundreds.Size = new System.Drawing.Size(8, 15);
			this.StoppedHundreds.TabIndex = 4;
			this.RipToolTip.SetToolTip(this.StoppedHundreds, "Total number of stopped popups");
			// 
			// StoppedTens
			// 
			this.StoppedTens.bgColor = System.Drawing.SystemColors.Control;
			this.StoppedTens.DigitPlaceHolder = ((long)(10));
			this.StoppedTens.fgColor = System.Drawing.Color.Navy;
			this.StoppedTens.Location = new System.Drawing.Point(12, 1);
			this.StoppedTens.Name = "StoppedTens";
			this.StoppedTens.Number = ((long)(0));
			this.StoppedTens.NumberStr = "0";
			this.StoppedTens.Size = new System.Drawing.Size(12, 15);
			this.StoppedTens.TabIndex = 5;
			this.RipToolTip.SetToolTip(this.StoppedTens, "Total number of stopped popups");
			// 
			// StoppedSingle
			// 
			this.StoppedSingle.bgColor = System.Drawing.SystemColors.Control;
			this.StoppedSingle.DigitPlaceHolder = ((long)(1));
			this.StoppedSingle.fgColor = System.Drawing.Color.Navy;
			this.StoppedSingle.Location = new System.Drawing.Point(22, 1);
			this.StoppedSingle.Name = "StoppedSingle";
			this.StoppedSingle.Number = ((long)(8));
			this.StoppedSingle.NumberStr = "8";
			this.StoppedSingle.Size = new System.Drawing.Size(8, 15);
			this.StoppedSingle.TabIndex = 6;
			this.RipToolTip.SetToolTip(this.StoppedSingle, "Total number of stopped popups");
			// 
			// RipToolTip
			// 
			this.RipToolTip.AutoPopDelay = 5000;
			this.RipToolTip.InitialDelay = 500;
			this.RipToolTip.ReshowDelay = 10;
			// 
			// StoppedPanel
			// 
			this.StoppedPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.StoppedHundreds,
																					   this.StoppedSingle,
																					   this.StoppedTens});
			this.StoppedPanel.Location = new System.Drawing.Point(174, 2);
			this.StoppedPanel.Name = "StoppedPanel";
			this.StoppedPanel.Size = new System.Drawing.Size(30, 17);
			this.StoppedPanel.TabIndex = 7;
			this.RipToolTip.SetToolTip(this.StoppedPanel, "Total number of stopped popups");
			// 
			// OptionToolBar
			// 
			this.OptionToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.OptionToolBar.AutoSize = false;
			this.OptionToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																							 this.toolBarSep2,
																							 this.Options});
			this.OptionToolBar.ButtonSize = new System.Drawing.Size(16, 16);
			this.OptionToolBar.Divider = false;
			this.OptionToolBar.Dock = System.Windows.Forms.DockStyle.None;
			this.OptionToolBar.DropDownArrows = true;
			this.OptionToolBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.OptionToolBar.ImageList = this.ToolbarImages;
			this.OptionToolBar.Location = new System.Drawing.Point(210, 0);
			this.OptionToolBar.Name = "OptionToolBar";
			this.OptionToolBar.ShowToolTips = true;
			this.OptionToolBar.Size = new System.Drawing.Size(74, 23);
			this.OptionToolBar.TabIndex = 8;
			this.OptionToolBar.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.OptionToolBar.Wrappable = false;
			this.OptionToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.OptionToolBar_ButtonClick);
			// 
			// toolBarSep2
			// 
			this.toolBarSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// Options
			// 
			this.Options.ImageIndex = 9;
			this.Options.Text = "Options";
			this.Options.ToolTipText = "RIP Options";
			// 
			// RIPOptionContextMenu
			// 
			this.RIPOptionContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								  this.cmuPurchase,
																								  this.cmuPurchaseSeperator,
																								  this.cmuPreferences,
																								  this.cmuDisplaySettings,
																								  this.menuItem7,
																								  this.cmuRegister,
																								  this.menuItem8,
																								  this.cmuSetActiveState,
																								  this.cmuRegVsFree,
																								  this.menuItem6,
																								  this.cmuHelp,
																								  this.cmuHomePage,
																								  this.cmuAbout});
			// 
			// cmuPurchase
			// 
			this.cmuPurchase.DefaultItem = true;
			this.cmuPurchase.Index = 0;
			this.cmuPurchase.Text = "Purchase RIP Pop-Ups";
			this.cmuPurchase.Click += new System.EventHandler(this.cmuPurchase_Click);
			// 
			// cmuPurchaseSeperator
			// 
			this.cmuPurchaseSeperator.Index = 1;
			this.cmuPurchaseSeperator.Text = "-";
			// 
			// cmuPreferences
			// 
			this.cmuPreferences.Index = 2;
			this.cmuPreferences.Text = "Preferences";
			this.cmuPreferences.Click += new System.EventHandler(this.cmuPreferences_Click);
			// 
			// cmuDisplaySettings
			// 
			this.cmuDisplaySettings.Index = 3;
			this.cmuDisplaySettings.Text = "Change Display Settings";
			this.cmuDisplaySettings.Click += new System.EventHandler(this.cmuDisplay_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 4;
			this.menuItem7.Text = "-";
			// 
			// cmuRegister
			// 
			this.cmuRegister.Index = 5;
			this.cmuRegister.Text = "Enter Registration Key";
			this.cmuRegister.Click += new System.EventHandler(this.cmuRegister_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 6;
			this.menuItem8.Text = "-";
			// 
			// cmuSetActiveState
			// 
			this.cmuSetActiveState.Index = 7;
			this.cmuSetActiveState.Text = "Change Usage State";
			this.cmuSetActiveState.Click += new System.EventHandler(this.cmuSetActiveState_Click);
			// 
			// cmuRegVsFree
			// 
			this.cmuRegVsFree.Index = 8;
			this.cmuRegVsFree.Text = "Registered VS Free";
			this.cmuRegVsFree.Click += new System.EventHandler(this.cmuRegVsFree_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 9;
			this.menuItem6.Text = "-";
			// 
			// cmuHelp
			// 
			this.cmuHelp.Index = 10;
			this.cmuHelp.Text = "Online Help";
			this.cmuHelp.Click += new System.EventHandler(this.cmuHelp_Click);
			// 
			// cmuHomePage
			// 
			this.cmuHomePage.Index = 11;
			this.cmuHomePage.Text = "RIP Pop-Ups Home Page";
			this.cmuHomePage.Click += new System.EventHandler(this.cmuHomePage_Click);
			// 
			// cmuAbout
			// 
			this.cmuAbout.Index = 12;
			this.cmuAbout.Text = "About RIP Pop-Ups";
			this.cmuAbout.Click += new System.EventHandler(this.cmuAbout_Click);
			// 
			// StartTimer
			// 
			this.StartTimer.Enabled = true;
			this.StartTimer.Interval = 2500;
			this.StartTimer.Tick += new System.EventHandler(this.StartTimer_Tick);
			// 
			// QuickNavTimer
			// 
			this.QuickNavTimer.Tick += new System.EventHandler(this.QuickNavTimer_Tick);
			// 
			// RIPPopUps
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.StoppedPanel,
																		  this.OptionToolBar,
																		  this.RIPPopupToolbar});
			this.IntegralSize = new System.Drawing.Size(0, 0);
			this.MaxSize = new System.Drawing.Size(23, 200);
			this.MinSize = new System.Drawing.Size(0, 23);
			this.Name = "RIPPopUps";
			this.Size = new System.Drawing.Size(301, 23);
			this.Title = "RIP Pop-Ups";
			this.Load += new System.EventHandler(this.RipPopup_Load);
			this.StoppedPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		// Oncreate is called when the toolbar is made visible.
		private void RipPopup_Load(object sender, System.EventArgs e)
		{
			// The browser handlers use m_WebBrowser, m_BrowserHwnd and m_HandleHooks, which are
			// set only here. The hook goes on the browser's own window handle, and the load work
			// runs on a separate thread so Load returns straight away.
			m_WebBrowser = this.Explorer as WebBrowserClass;
			m_BrowserHwnd = (IntPtr)m_WebBrowser.HWND;

			m_HandleHooks = new HandleHooks();
			m_HandleHooks.SetHook( m_BrowserHwnd );

			Thread LoadThread = new Thread( new ThreadStart(this.RIPLoadThread) );
			LoadThread.Start();

			// Get String that will determine what buttons are visible or invisible
			m_strDisplay = Globals.Globals.GetRegistryStr("Software\\RIPPopups\\Action", "DisplayRegString", m_strDisplay);

			RefreshDisplay(m_strDisplay); 
		}

		public void RefreshRegistrValues()
		{
			// A registered install hides the purchase and usage-state items and disables
			// registration. The free version changes nothing. An expired trial with no continue
			// choice forces pop-ups off, and through AllowPopups that can also show the expired
			// dialog while g_bReminder is set.
			if( RegisterValues.fRegistered )
			{
				cmuPurchase.Visible = false;
				cmuPurchaseSeperator.Visible = false;
				cmuSetActiveState.Visible = false;
				cmuRegister.Enabled = false;
			}
			else
			{
				// Check to see if it is the free version, if it is then 
				// do nothing
				if( RegisterValues.bFreeVersion )
				{
					return;
				}
				else if( RegisterValues.fExpired && !RegisterValues.bContinue )
				{
					// Shut off popups.
					AllowPopups(false);
				}
			}
		}

		// Display expired message and options
		private void DisplayExpired()
		{
			// The dialog is modal, and the checked radio button picks free or continued use; if
			// neither is checked, nothing changes. Clearing g_bReminder afterwards stops
			// AllowPopups from opening this dialog again.
			Expiredfrm	Dlg = new Expiredfrm();
			Dlg.ShowDialog();

			if( Dlg.rdoFree.Checked )
			{
				SetFreeProperties();
			}
			else if( Dlg.rdoContinue.Checked )
			{
				SetContinueProperties();
			}

			Globals.Globals.g_bReminder = false;
		}

		private void SetContinueProperties()
		{
			// The flags are read back from the registry, with m_strDisplay only as the default.
			// The method acts only on a free install, turning flags 2, 6 and 7 back on; for
			// example "11011001111" becomes "11111111111".
			StringBuilder RegString = new StringBuilder( Globals.Globals.GetRegistryStr("Software\\RIPPopups\\Action", "DisplayRegString", m_strDisplay) );

			if( !RegisterValues.bFreeVersion )
			{
				return;
			}

			RegisterValues.bFreeVersion = false;

			RegString[2] = '1';	 // hot list
			RegString[6] = '1';	 // add cookie
			RegString[7] = '1';	 // sound changer

			m_strDisplay = RegString.ToString();
			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Action", "DisplayRegString", m_strDisplay);

			RefreshDisplay(m_strDisplay);

			Globals.Globals.SetCheckRegAndExpTime();
		}

		private void SetFreeProperties()
		{			
			// Mirror of SetContinueProperties. Only a non-free install switches: flags 2, 6 and 7
			// are cleared and five privacy options under Static are turned off. After that, the
			// Cookies tooltip is rebuilt from the about-to-delete text.
			if( RegisterValues.bFreeVersion )
			{
				return;
			}

			StringBuilder RegString = new StringBuilder( Globals.Globals.GetRegistryStr("Software\\RIPPopups\\Action", "DisplayRegString", m_strDisplay) );

			RegisterValues.bFreeVersion = true;

			RegString[2] = '0';	 // hot list
			RegString[6] = '0';	 // add cookie
			RegString[7] = '0';	 // sound changer

			m_strDisplay = RegString.ToString();
			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Action", "DisplayRegString", m_strDisplay);

			RefreshDisplay(m_strDisplay);

			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static", "RunHistory", false);  
			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static", "RecentDocuments", false);  
			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static", "RecycleBin", false); 
			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static", "MediaPlayer", false);  
			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static", "UserTempFolder", false); 

			Privacy.Privacy.UpdateAboutToDelete();
			Cookies.ToolTipText = Privacy.Privacy.m_strAboutToDelete;

			Globals.Globals.SetCheckRegAndExpTime();
		}


		// Begin Registry Wathcer
		private void StartRegWatcher()
		{
			// Starts two threads, one watching the Action key and one its Settings subkey. Each
			// loops until Globals.fUninstall is set.
			m_RegMonitor = new Thread( new ThreadStart(this.RegWatcher) );
			m_RegMonitor.Start();

			m_SettingsMonitor = new Thread( new ThreadStart(this.SettingsWatcher) );
			m_SettingsMonitor.Start();
		}

		// Watches Registry for any changes
		private void RegWatcher()
		{
			// Each pass reads the Action values, compares them with the fields, and calls the
			// matching setter on the UI thread only for what changed. The setters write the same
			// values back, so the next pass finds nothing to do. bQuickSetAlreadySet starts false,
			// so a stored QuickSet of true is applied on the first pass.
			bool	fTmpPopups = false;
			bool	fTmpSound = false;
			int		TmpStoppedPopups = 0;
			uint	RipActionReg = 0;
			bool	TmpQuickSet = false;
			bool	bQuickSetAlreadySet = false;
			string	strTmpDisplay = m_strDisplay;
			
			AutoResetEvent regResetEvent = new System.Threading.AutoResetEvent(false);

			while( !Globals.Globals.fUninstall )
			{
				try
				{
					// The notification armed at the end of the pass before is asynchronous: wait for
					// its event, a second at most, so the values are not re-read while a button click
					// is still storing its own.
					regResetEvent.WaitOne(1000);

					fTmpPopups = Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Action", "AllowPopups", m_fAllowPopups);
					fTmpSound = Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Action", "SoundOn", m_fSoundOn);
					TmpStoppedPopups = Globals.Globals.GetRegistryDWord("Software\\RIPPopups\\Action", "TotalBlocked", 0);
					m_fLogBlockedSites = Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Action", "BlockLogging", m_fLogBlockedSites);
					TmpQuickSet = Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Action", "QuickSet", false);
					strTmpDisplay = Globals.Globals.GetRegistryStr("Software\\RIPPopups\\Action", "DisplayRegString", strTmpDisplay);
			
					// Check to see if the stopped popups has changed
					if( m_TotalStoppedPopups != TmpStoppedPopups )
					{
						m_TotalStoppedPopups = TmpStoppedPopups;
						// The controls are changed on the UI thread, as RefreshDisplay is below.
						this.Invoke(new MethodInvoker(UpdateTotalPopupsStopped));
					}

					// Check for changes in allow pop ups
					if( m_fAllowPopups != fTmpPopups )
					{
						this.Invoke(new MethodInvoker(delegate { AllowPopups(fTmpPopups); }));
					}

					// Check to see if the sound has changed
					if( m_fSoundOn != fTmpSound )
					{
						this.Invoke(new MethodInvoker(delegate { Sound(fTmpSound); }));
					}

					// The new string is only stored here; StartTimer_Tick redraws it on the UI
					// thread.
					if( m_strDisplay != strTmpDisplay )
					{
						m_strDisplay = strTmpDisplay;
						m_bRefreshView = true;
					}

					if( bQuickSetAlreadySet != TmpQuickSet )
					{
						this.Invoke(new MethodInvoker(delegate { RefreshQuickSetSettings(TmpQuickSet); }));
						bQuickSetAlreadySet = TmpQuickSet;
					}

					// Block until a change in Windows' Registry has happend; the key is opened once
					// and its notification armed again on each pass.
					if( RipActionReg == 0 )
						Globals.Globals.RegOpenKey(Globals.Globals.HKEY_CURRENT_USER, "Software\\RIPPopups\\Action", ref RipActionReg);
					Globals.Globals.RegNotifyChangeKeyValue(RipActionReg, false, 
						Globals.Globals.REG_NOTIFY_CHANGE_LAST_SET, regResetEvent.Handle.ToInt64(), true);
				}
				catch
				{
					// this will fail if the key is deleted and an invalid handle is sent to reg notify
					continue;
				}
			}
		}

		// Watches Registry for any changes
		private void SettingsWatcher()
		{
			// This thread has its own key handle and event, separate from RegWatcher's, because it
			// opens the Settings subkey.
			uint	RipActionReg = 0;
			AutoResetEvent regResetEvent = new System.Threading.AutoResetEvent(false);

			while( !Globals.Globals.fUninstall )
			{
				try
				{
					// This short pause comes before each pass, so a pass that fails doesn't run
					// straight into the next one. The colours and the counter flag are re-applied
					// on the UI thread.
					Thread.Sleep(100);
					this.Invoke(new MethodInvoker(ApplyCounterColor));

					// Block until a change in Windows Registry has happend; the key is opened once
					// and its notification armed again on each pass.
					if( RipActionReg == 0 )
						Globals.Globals.RegOpenKey(Globals.Globals.HKEY_CURRENT_USER, "Software\\RIPPopups\\Action\\Settings", ref RipActionReg);
					Globals.Globals.RegNotifyChangeKeyValue(RipActionReg, false, 
						Globals.Globals.REG_NOTIFY_CHANGE_LAST_SET, regResetEvent.Handle.ToInt64(), true);
				}
				catch
				{
					// this will fail if the key is deleted and an invalid handle is sent to reg notify
					continue;
				}
			}
		}

		private void ApplyCounterColor()
		{
			// Each colour is read as a DWORD with the Counters default and passed through
			// ColorParser, which also takes that default as a fallback. The same pair goes to all
			// three digits, so they match.
			Color	FGColor = Globals.Globals.ColorParser(Globals.Globals.GetRegistryDWord("Software\\RIPPopups\\Action\\Settings", "FGColor", Counters.FGColor), Counters.FGColor);
			Color	BGColor = Globals.Globals.ColorParser(Globals.Globals.GetRegistryDWord("Software\\RIPPopups\\Action\\Settings", "BGColor", Counters.BGColor), Counters.BGColor);
			m_fCounterEnabled = Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Action\\Settings", "CounterEnabled", true);

			StoppedHundreds.bgColor = BGColor;
			StoppedTens.bgColor		= BGColor;
			StoppedSingle.bgColor	= BGColor;

			StoppedHundreds.fgColor = FGColor;
			StoppedTens.fgColor		= FGColor;
			StoppedSingle.fgColor	= FGColor;

			this.Refresh();
		}



		// Changes the view on the graphical popup stopped window
		private void UpdateTotalPopupsStopped()
		{
			// All three controls receive the full total. They differ only by the DigitPlaceHolder
			// of 100, 10 or 1 set in InitializeComponent.
			StoppedHundreds.Number = m_TotalStoppedPopups;
			StoppedTens.Number = m_TotalStoppedPopups;
			StoppedSingle.Number = m_TotalStoppedPopups;
			this.Refresh();
		}

		// Increments the popups stopped in the registry
		private void IncrementStoppedPopups()
		{
			// need to check if the number has exceeded "999" items
			if( !m_fCounterEnabled )
			{
				return;
			}

			// Any value of 999 or more becomes 0 and then 1, so the three digits never need a
			// fourth. Writing TotalBlocked lets RegWatcher see the registry match the field, so it
			// does nothing.
			if( m_TotalStoppedPopups >= MAX_TotalStoppedPopups)
			{
				m_TotalStoppedPopups = 0;
			}

			m_TotalStoppedPopups++;
			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Action", "TotalBlocked", m_TotalStoppedPopups);

			UpdateTotalPopupsStopped();
		}


		private void BrowserEvent_ProgressChange(int Cur, int Total)
		{
			// Cur within [0, Total) means a page is loading, and the key or click override is
			// dropped then. For example, Cur 50 of 100 resets it, while Cur 100 of 100 or Cur -1
			// leaves it.
			if( Cur >= 0 && Cur < Total )
			{
				m_HandleHooks.PopUpsOverRide = false; 
			}
		}

		// Will extract the current domain that the page is located
		// in.
		private void UpdateSiteOverRideDomain()
		{
			try
			{
				// Any exception here leaves the previous domain and flags in place. Only a new
				// domain re-reads the lists, and a free install skips that, so the two flags keep
				// their values. The two Set calls with false draw the non-hover images for the new
				// state.
				m_szSiteOverRideDomain = Globals.Globals.ExtractDomain(m_WebBrowser.LocationURL);

				if( m_szLastDomain != m_szSiteOverRideDomain )
				{
					m_szLastDomain = m_szSiteOverRideDomain;

					if( !RegisterValues.bFreeVersion )
					{ 
						m_fSiteOverRide = Globals.Globals.RegistryValueExist("Software\\RIPPopups\\Sites\\AllowedSites", m_szSiteOverRideDomain);
						m_bAddCookie = Globals.Globals.RegistryValueExist("Software\\RIPPopups\\Sites\\AllowedCookies", m_szSiteOverRideDomain);
						SetSiteOverRide(false);
						SetAddCookie(false);
					}
				}
			}
			catch{}
		}


		private void BrowserEvent_DownloadBegin()
		{
			// Ends the start-up period that BrowserEvent_NewWindow treats as allowing new windows.
			m_fStartingToLoad = false; 
		}

		private void BrowserEvent_DocumentComplete(object sender, ref object Url)
		{
			// Update the current domain
			UpdateSiteOverRideDomain();

			bool OverRideNoPopupsAllowed = m_HandleHooks.PopUpsOverRide;

			// Check for quick nav. //////////////////////
			if( !m_fAllowPopups && m_bQuickNavCheck && !m_fSiteOverRide && !OverRideNoPopupsAllowed )
			{
				// Runs only inside the ten-second window opened by PopUpAllowed, while pop-ups are
				// blocked and no override applies. The flag is cleared first, so one allowed
				// pop-up leads to at most one close. The handle stored as JustLoadedIE is sent
				// WM_CLOSE and counted as a blocked pop-up through a throw-away cancel.
				bool Tmp = false;
				IntPtr HwndJustLoadedIE = (IntPtr)Globals.Globals.GetRegistryDWord( "Software\\RIPPopups\\Static", "JustLoadedIE", 0 );

				m_bQuickNavCheck = false;

				// The window recorded as just loaded is sent WM_CLOSE unless it is this
				// browser itself.
				if( m_BrowserHwnd !=  HwndJustLoadedIE )
				{
					Globals.Globals.WriteMyEvent("Killing Quick Nav Try: " + HwndJustLoadedIE.ToString(), "Hwnd: " + m_BrowserHwnd.ToString() );
					Globals.Globals.PostMessage( HwndJustLoadedIE, Globals.Globals.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
					PopUpNotAllowed( ref Tmp);
				}
			}
			/////////////////////////////////////////////
		}

		private void BrowserEvent_NewWindow(ref object sender, ref bool cancel)
		{
			// Decisions are tried in this order: allow-all, the NoPopups mode, the prompt mode,
			// then the start-up period and site override, then the override keys or click;
			// anything left is blocked. The mouse position and focused window are captured before
			// anything else runs.
			bool	fPopUpsOverRide = false;
			bool	fSameWindow = false;
			Point	mousePos = System.Windows.Forms.Control.MousePosition;
			IntPtr	focusedHwnd = Globals.Globals.GetFocus();

			// Update the current domain
			UpdateSiteOverRideDomain();

			if( m_fAllowPopups )
			{
				cancel = false;
				return;
			}

			if( CheckNoPopUp(ref cancel))
			{
				// Since No Popups is set, we don't need to perform
				// any other checks, we will return.
				return;
			}

			if( CheckPromptPopUp(ref cancel))
			{
				// We have already checked the case of rpmpt popus,
				// we will return
				return;
			}

			Globals.Globals.WriteMyEvent("New window Try", "Hwnd: " + m_BrowserHwnd.ToString());

			Globals.Globals.WriteMyEvent("BeforeCheck 1", "Current Domain: " + m_szSiteOverRideDomain + "\nStarting To Load: " + 
				m_fStartingToLoad.ToString() + "\nPopup Turned off: " + m_fAllowPopups.ToString() + "\nSite Over ride: " + m_fSiteOverRide.ToString());

			if( m_fAllowPopups || m_fStartingToLoad || m_fSiteOverRide )
			{
				cancel = false;
				return;
			}

			// get the active window
			IntPtr ActiveHwnd = Util.Windows.Forms.ActiveWindow.Active.Handle;
			
			// fSameWindow is true only when the active window is this browser.
			fSameWindow = ActiveHwnd.Equals(m_BrowserHwnd);

			Application.DoEvents();

			fPopUpsOverRide = m_HandleHooks.PopUpsOverRide;

			Globals.Globals.WriteMyEvent( "KeyOverRide = " + m_HandleHooks.PopUpsOverRideKeys, "");

			Globals.Globals.WriteMyEvent("BeforeCheck 4", "Current Domain: " + m_szSiteOverRideDomain + "\nThis Browser Active: " + fSameWindow.ToString()  );
			
			// check to see if the overrie key is pressed
			if( fPopUpsOverRide )
			{
				if( fSameWindow )
				{
					Rectangle newRect = new Rectangle(0,0,0,0);

					int nCount = 0;

					// Check to see the active window is the explorer window, if it is, continue, otherwise pop-up isn't allowed
					nCount = Globals.Globals.GetWindowRect( focusedHwnd, ref newRect );

					// The rectangle is used only when GetWindowRect returns nonzero.
					if( nCount != 0 )
					{
						Globals.Globals.WriteMyEvent("BeforeCheck 6", "Checking Rec");
						if( m_HandleHooks.PopUpsOverRideKeys || 
							mousePos.X > newRect.X && mousePos.X < newRect.Width && mousePos.Y > newRect.Y && mousePos.Y < newRect.Height)
						{
							PopUpAllowed(ref cancel);
							return;
						}
					}
				}
			}

			// Reaching here means no rule allowed the window, so it is blocked and counted.
			PopUpNotAllowed(ref cancel);
		}

		// For when we are not allowing any pop-ups at all we still need to check to see if any OverRide actions are set
		// by checking the override OverRide option menu in the RIPPopup->Preferences->Settings->Pop-Up Checking
		// tab.
		private bool CheckNoPopUp(ref bool cancel)
		{
			// Returns true whenever NoPopups is set, telling the caller the decision is made. In
			// that case PopUpAllowed or PopUpNotAllowed sets cancel. Both override checks default
			// to on when their values are absent. With NoPopups unset, it returns false and leaves
			// cancel alone.
			if( Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Static", "NoPopups", false) )
			{
				Globals.Globals.WriteMyEvent("No Popups Allowed Checking OverRide", "");

				/////////////////////////////////////////////////////
				// db for both overrides
			 	if( Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Static", "chbOverKeyDown", true) && 
					m_HandleHooks.PopUpsOverRideKeys )
				{
					PopUpAllowed(ref cancel);
					return true;					
				}

				if( Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Static", "chbOverrideSite", true) && 
					m_fSiteOverRide )
				{
					PopUpAllowed(ref cancel);
					return true;
				}
				/////////////////////////////////////////////////////
							
				PopUpNotAllowed(ref cancel);
				return true;
			}

			return false;
		}



		// For when we are going to prompt the user for each pop-up before it is allowed
		// by checking the override OverRide option menu in the RIPPopup->Preferences->Settings->Pop-Up Checking
		// tab.
		private bool CheckPromptPopUp(ref bool cancel)
		{
			// Same shape as CheckNoPopUp. When no override applies, the user answers a modal
			// Yes/No, and the new-window event waits on that answer.
			if( Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Static", "PopUpPrompt", false) )
			{

				Globals.Globals.WriteMyEvent("Prompt Popups Allowed Checking OverRide", "");

				/////////////////////////////////////////////////////
				// db for both overrides
				if( Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Static", "chbOverKeyDown", true) && 
					m_HandleHooks.PopUpsOverRideKeys)
				{
					PopUpAllowed(ref cancel);
					return true;					
				}

				if( Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Static", "chbOverrideSite", true) && 
					m_fSiteOverRide )
				{
					PopUpAllowed(ref cancel);
					return true;
				}

				/////////////////////////////////////////////////////

				if( MessageBox.Show(this, m_szSiteOverRideDomain + " is trying to load a pop-up. \nWould you like to allow it?", "RIP Pop-Ups Prompt Before Pop-up", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.Yes )
				{
					PopUpAllowed(ref cancel);
				}
				else
				{
					PopUpNotAllowed(ref cancel);
				}

				return true;
			}

			return false;
		}

		private void PopUpAllowed(ref bool cancel)
		{
			Globals.Globals.WriteMyEvent("PopUpAllowed", ""); 

			// Clearing the key or click override means each allowed pop-up needs a fresh one.
			cancel = false;
			m_HandleHooks.PopUpsOverRide = false;

			// Set the Quick Nav Timer, Only ten seconds at a time	
			m_bQuickNavCheck = true;
			// After 10000 ms, QuickNavTimer_Tick clears m_bQuickNavCheck and stops the timer.
			QuickNavTimer.Interval = 10000;
			QuickNavTimer.Start();
		}

		private void PopUpNotAllowed(ref bool cancel)
		{
			Globals.Globals.WriteMyEvent("PopUp NOT Allowed", ""); 

			// The per-site log comes first. The image and sound run on their own thread, so the
			// event isn't held by the one-second pause there. Then the counter is incremented.
			// Setting cancel to true tells the browser not to open the window.
			IncrementBlockedSite(m_szSiteOverRideDomain);
			ShowPopUpNotAllowedThread();
			IncrementStoppedPopups();	
			cancel = true;
		}

		private void IncrementBlockedSite(string szSiteName)
		{
			int		TotalBlocked = 0;

			// Each domain keeps its own count, as a value under Sites\Blocked named by the domain.
			// For example, a third block from one domain reads 2 and writes 3.
			if( m_fLogBlockedSites )
			{
				TotalBlocked = Globals.Globals.GetRegistryDWord("Software\\RIPPopups\\Sites\\Blocked", szSiteName, 0);
				TotalBlocked++;
				Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Sites\\Blocked", szSiteName, TotalBlocked);
			}
		}

		private void ShowPopUpNotAllowedThread()
		{
			Thread	PopUpThread = new Thread( new ThreadStart(ShowPopUpNotAllowed) );
			PopUpThread.Start();
		}

		private void ShowPopUpNotAllowed()
		{
			// Example: two blocks arrive 300 ms apart. The first thread raises the count to 1 and
			// shows the stopped image, and the second raises it to 2. After its second of sleep,
			// the first brings the count to 1 and leaves the image. The second brings it to 0 and
			// restores the not-allowed image.
			if( Interlocked.Increment( ref m_PopUpImgThreadCount ) == 1 )
			{
				Popups.ImageIndex = ToolBarImagesNames.PopupStoppedImg;
			}

			if( m_fSoundOn )
			{
				// get sound file
				string szTmpSoundFileName = Globals.Globals.GetRegistryStr("Software\\RIPPopups\\Static", "NotifySound", Globals.Globals.PATH_SoundPath+"Notify.wav");

				// A false return from PlayMySound is reported as a missing sound file. The message
				// names the path from NotifySound, or the default Notify.wav under PATH_SoundPath.
				if( !Globals.Globals.PlayMySound(szTmpSoundFileName)  )
				{
					MessageBox.Show(this, "The blocked pop-up notify sound '" + szTmpSoundFileName + "' no longer exists. \nYou will need to change the sound under RIP Options->Preferences->Settings", "RIP Pop-Ups Notify Sound Missing" );
				}
			}

			// Keeps the stopped image up for at least one second.
			System.Threading.Thread.Sleep(1000);

			// The not-allowed image comes back only when the last overlapping thread finishes; the
			// count that Decrement returns is this thread's own, so only that thread sets it.
			if( Interlocked.Decrement( ref m_PopUpImgThreadCount ) == 0 )
			{
				Popups.ImageIndex = ToolBarImagesNames.PopupsNotAllowedImg;
			}
		}

		private void AllowPopups(bool Value)
		{
			// This will check to see if the app is a (expired) retail version
			// and popups are not allowed, and that it has been free for 30 
			// days
			if( !RegisterValues.fRegistered && Globals.Globals.g_bReminder && RegisterValues.fExpired && 
					!RegisterValues.bFreeVersion )
			{
				// The expired dialog comes before the new state is applied and written.
				DisplayExpired(); 
			}

			// Pushed is the inverse of Value, so a pushed button means pop-ups are blocked. The
			// value is stored as the string True or False. RegWatcher reads it back with
			// GetRegistryBool and then sees no change.
			Popups.Pushed = !Value;
			m_fAllowPopups = Value;

			if( m_fAllowPopups )
			{
				Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Action", "AllowPopups", "True");
				Popups.ImageIndex = ToolBarImagesNames.PopupsAllowedImg;
				Popups.ToolTipText = "Pop-Ups allowed, click to not allow pop-ups";
			}
			else
			{
				Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Action", "AllowPopups", "False");
				Popups.ImageIndex = ToolBarImagesNames.PopupsNotAllowedImg;				
				Popups.ToolTipText = "Pop-Ups NOT allowed, click to allow pop-ups";
			}
		}

		private void Sound(Boolean Value)
		{
			// Unlike Popups, a pushed SoundOn means sound is on.
			SoundOn.Pushed = Value;
			m_fSoundOn = Value;

			if( m_fSoundOn )
			{
				Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Action", "SoundOn", "True");
				SoundOn.ImageIndex = ToolBarImagesNames.SoundImg;				
				SoundOn.ToolTipText = "Sound is on, click to turn off";
			}
			else
			{
				Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Action", "SoundOn", "False");
				SoundOn.ImageIndex = ToolBarImagesNames.NoSoundImg;				
				SoundOn.ToolTipText = "Sound is off, click to turn on";
			}
		}

		// Called when a button on either toolbar is pressed
		private void RipPopupToolbar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Works out which button was clicked.

			// Allow popups button
			if( e.Button.Equals(Popups) )
			{
				// Pushed and allowed are opposite, as set by AllowPopups, so !Popups.Pushed is the
				// state handed to it.
				AllowPopups(!Popups.Pushed);
				return;
			}
		
			// Sound button
			if( e.Button.Equals(SoundOn) )
			{
				Sound(SoundOn.Pushed);
				return;
			}

			// Site OverRides
			if( e.Button.Equals(SiteOverRide) )
			{
				// The domain is stored as a value name with empty data. Presence alone marks the
				// site as allowed, which is what RegistryValueExist checks in
				// UpdateSiteOverRideDomain.
				m_bJustPressedSiteOverRide = true;
				m_fSiteOverRide = !m_fSiteOverRide;
				if( m_fSiteOverRide )
				{
					Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Sites\\AllowedSites",
							m_szSiteOverRideDomain, "");
				}
				else
				{
					Globals.Globals.DeleteRegistryValue("Software\\RIPPopups\\Sites\\AllowedSites",
							m_szSiteOverRideDomain);
				}

				return;
			}

			// Cookie Exception OverRides
			if( e.Button.Equals(btnAddCookie) )
			{
				// With no domain known there is nothing to add, so the click is ignored.
				if( m_szSiteOverRideDomain.Length == 0 )
				{ return; }

				m_bJustPressedCookieAdd = true;
				m_bAddCookie = !m_bAddCookie;

				if( m_bAddCookie )
				{
					Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Sites\\AllowedCookies",
						m_szSiteOverRideDomain, "");
				}
				else
				{
					Globals.Globals.DeleteRegistryValue("Software\\RIPPopups\\Sites\\AllowedCookies",
						m_szSiteOverRideDomain);
				}

				return;
			}

			// Privacy Delete
			if( e.Button.Equals(Cookies) )
			{
				// The wait cursor stays up until StartRefreshAfterDeleteThread restores it after a
				// delete. If DeletePrivacyInfo returns false, it is restored at once.
				Cursor = Cursors.WaitCursor;

				// Prompt then delete
				if( (Privacy.Privacy.DeletePrivacyInfo( this )) == true )
				{
					StartRefreshAfterDelete();
				}
				else
				{
					Cursor = Cursors.Default;
				}

				return;
			}

			// Change Sound 
			if( e.Button.Equals(SoundChangeBtn) )
			{
				RIPPopUpsOptions.ChangeSoundfrm Dlg = new RIPPopUpsOptions.ChangeSoundfrm();
				Dlg.ShowDialog();
				return;
			}

			// QuickSet
			if( e.Button.Equals(btnQuickSet) )
			{
				// The new state is the opposite of the stored QuickSet value, not of the button
				// image.
				RefreshQuickSetSettings( !Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Action", "QuickSet", false) );
			}
		}

		private void RefreshQuickSetSettings(bool bQuickSet)
		{
			// Clicks and RegWatcher share this path. It writes QuickSet and then calls
			// ApplyQuickSet; when RegWatcher passes the stored value, it writes that value back
			// unchanged.
			if( bQuickSet == true )
			{
				SetImageIndex(btnQuickSet,ToolBarImagesNames.QuickSetEnable);
				btnQuickSet.ToolTipText = "Quick Set ENABLED and your browser settings are disabled.";
			}
			else
			{
				SetImageIndex(btnQuickSet,ToolBarImagesNames.QuickSetDisabled);
				btnQuickSet.ToolTipText = "Quick Set DISABLED and your browser settings are enabled.";
			}

			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Action", "QuickSet", bQuickSet);
			Globals.Globals.ApplyQuickSet();
		}

		public void RefreshDisplay(string strDisplay)
		{
			// Lays out left to right. Each visible button adds 23 pixels to nXMovement, the
			// separator adds its own width, and the counter panel adds 5 plus its width; 3 more
			// follow before OptionToolBar is placed. For example, "11000000011" shows Popups and
			// SoundOn only, so 46 + 3 puts OptionToolBar at 49. With flag 8 also set, the panel
			// sits at 51 and OptionToolBar at 84.
			StringBuilder strbldDisplay = new StringBuilder(strDisplay);

			int		nXMovement = 0;
			int		nWidth = 23;
			int		nSpacer = 0;

			// A string shorter than eleven characters throws at the first absent index, and the
			// catch ends the pass. Earlier elements keep their new state and later ones keep their
			// old state.
			try
			{
				// Popups
				if( strbldDisplay[0] == '1' )
				{
					Popups.Visible = true;
					nXMovement += nWidth + nSpacer;
				}
				else
				{
					Popups.Visible = false;
				}

				// SoundOn
				if( strbldDisplay[1] == '1' )
				{
					SoundOn.Visible = true;
					nXMovement += nWidth + nSpacer;
				}
				else
				{
					SoundOn.Visible = false;
				}

				// Site Override; session based hot list
				if( strbldDisplay[2] == '1' && !RegisterValues.bFreeVersion)
				{
					// Flags 2, 6 and 7 stay hidden on the free version, whatever the string says.
					SiteOverRide.Visible = true;
					nXMovement += nWidth + nSpacer;
				}
				else
				{
					SiteOverRide.Visible = false;
				}

				// Seperator1
				if( strbldDisplay[3] == '1' )
				{
					toolBarSep1.Visible = true;
					toolBarSep1.Style = ToolBarButtonStyle.ToggleButton;
					toolBarSep1.Style = ToolBarButtonStyle.Separator;
					nXMovement += toolBarSep1.Rectangle.Width + nSpacer;
				}
				else
				{
					toolBarSep1.Visible = false;
				}

				// Quick Set
				if( strbldDisplay[4] == '1' )
				{
					btnQuickSet.Visible = true;
					nXMovement += nWidth + nSpacer;
				}
				else
				{
					btnQuickSet.Visible = false;
				}

				// Cookies
				if( strbldDisplay[5] == '1' )
				{
					Cookies.Visible = true;
					nXMovement += nWidth + nSpacer;
				}
				else
				{
					Cookies.Visible = false;
				}

				// Add cookies
				if( strbldDisplay[6] == '1' && !RegisterValues.bFreeVersion)
				{
					btnAddCookie.Visible = true;
					nXMovement += nWidth + nSpacer;
				}
				else
				{
					btnAddCookie.Visible = false;
				}

				// Sound Changer
				if( strbldDisplay[7] == '1'  && !RegisterValues.bFreeVersion)
				{
					SoundChangeBtn.Visible = true;
					nXMovement += nWidth + nSpacer;
				}
				else
				{
					SoundChangeBtn.Visible = false;
				}

				// Stopped
				if( strbldDisplay[8] == '1' )
				{
					// The panel is not a toolbar button, so it is placed by hand at the running x.
					nXMovement += 5;
					StoppedPanel.Location = new Point(nXMovement,2);
					StoppedPanel.Visible = true;
					nXMovement += StoppedPanel.Width;
				}
				else
				{
					StoppedPanel.Visible = false;
				}

				nXMovement += 3;
				// The toolbar is moved only when its position has changed.
				if( OptionToolBar.Location.X != nXMovement )
				{
					OptionToolBar.Location = new Point(nXMovement,0); 
				}

				// Option's Ligature
				if( strbldDisplay[9] == '1' )
				{
					toolBarSep2.Visible = true;
					toolBarSep2.Style = ToolBarButtonStyle.ToggleButton;
					toolBarSep2.Style = ToolBarButtonStyle.Separator;
				}
				else
				{
					toolBarSep2.Visible = false;
				}

				// Options
				if( strbldDisplay[10] == '1' )
				{
					Options.Text = "Options";
					OptionToolBar.TextAlign = ToolBarTextAlign.Right;
					Options.Visible = true;
					Options.Style = ToolBarButtonStyle.Separator;
					Options.Style = ToolBarButtonStyle.PushButton;
					OptionToolBar.Refresh();
				}
				else
				{
					// Without flag 10 the Options button loses its text but stays visible, so the
					// menu can still be opened.
					Options.Text = "";
					OptionToolBar.TextAlign = ToolBarTextAlign.Underneath;
					Options.Visible = true;
					Options.Style = ToolBarButtonStyle.Separator;
					Options.Style = ToolBarButtonStyle.PushButton;
				}
			}
			catch( System.Exception )
			{
			}
		}

		private void StartRefreshAfterDelete()
		{
			Thread t = new Thread(new ThreadStart(this.StartRefreshAfterDeleteThread));
			t.Start();
		}
		private void StartRefreshAfterDeleteThread()
		{
			// Polls once a second until Cks.txt exists under PATH_BasePath, then recounts with
			// CalcUnDeleted.
			while( !System.IO.File.Exists( Globals.Globals.PATH_BasePath + "Cks.txt") )
			{
				Thread.Sleep(1000);
			}

			Privacy.Privacy.CalcUnDeleted();
			try
			{
				// The cursor is set on the UI thread; a window closed meanwhile is left alone.
				this.Invoke(new MethodInvoker(delegate { Cursor = Cursors.Default; }));
			}
			catch
			{
			}
		}

		private void RipPopupToolbar_MouseLeave(object sender, System.EventArgs e)
		{
			// The point -1, -1 lies outside any button rectangle that starts at 0 or more, so both
			// buttons fall back to their non-hover images.
			SetDefaultButtonImg( -1, -1 );
		}

		private void SetDefaultButtonImg( int X, int Y )
		{
			// A button that isn't under the point goes back to its plain image and forgets a
			// recent click.
			if( !WithinToolbarButton( SiteOverRide, X, Y ) )
			{
				SetSiteOverRide( false );
				m_bJustPressedSiteOverRide = false;
			}

			if( !WithinToolbarButton( btnAddCookie, X, Y ) )
			{
				SetAddCookie( false );
				m_bJustPressedCookieAdd = false;
			}
		}

		private void RipPopupToolbar_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Site Over Ride
			if( WithinToolbarButton(SiteOverRide, e.X, e.Y) )
			{
				// Sets the hover image for the button under the cursor. SetDefaultButtonImg then
				// resets the other one.
				SetSiteOverRide( true );
			}

			// Cookie Exceptions
			if( WithinToolbarButton(btnAddCookie, e.X, e.Y) )
			{
				SetAddCookie( true );
			}

			SetDefaultButtonImg( e.X, e.Y );
		}

		// With in the toolbar and with in the site override button
		private void SetSiteOverRide( bool MouseOver )
		{
			// Four cases: on and hovered shows the remove image, on shows the allowed image, off
			// and hovered shows the add image, and off shows the not-allowed image. Right after a
			// click the hovered cases are skipped, so the plain image for the new state shows.
			if( ( m_fSiteOverRide && MouseOver ) && !m_bJustPressedSiteOverRide )
			{
				SetImageIndex( SiteOverRide, ToolBarImagesNames.SubtractSiteImg );
				SiteOverRide.ToolTipText = "Remove " + m_szSiteOverRideDomain + " from site override list";
				return;
			}

			if( m_fSiteOverRide )
			{
				SetImageIndex( SiteOverRide, ToolBarImagesNames.SiteOverRideAllowedImg );
				return;
			}
			
			if( !m_fSiteOverRide && MouseOver && !m_bJustPressedSiteOverRide )
			{
				SetImageIndex( SiteOverRide, ToolBarImagesNames.AddSiteImg );
				SiteOverRide.ToolTipText = "Add " + m_szSiteOverRideDomain + " to site override list";
				return;
			}

			if( !m_fSiteOverRide)
			{
				SetImageIndex( SiteOverRide, ToolBarImagesNames.SiteOverRideNotAllowedImg );
			}
		}

		// With in the toolbar and with in the "add cookie exception" button 
		private void SetAddCookie( bool MouseOver )
		{
			// Same four cases as SetSiteOverRide, using the cookie images and tooltips.
			if( ( m_bAddCookie && MouseOver ) && !m_bJustPressedCookieAdd )
			{
				SetImageIndex( btnAddCookie, ToolBarImagesNames.CookieSubtract );
				btnAddCookie.ToolTipText = "Remove " + m_szSiteOverRideDomain + " from don't delete cookies list";
				return;
			}

			if( m_bAddCookie )
			{
				SetImageIndex( btnAddCookie, ToolBarImagesNames.CookieAllowed );
				return;
			}
			
			if( !m_bAddCookie && MouseOver && !m_bJustPressedCookieAdd )
			{
				SetImageIndex( btnAddCookie, ToolBarImagesNames.CookieAdd );
				btnAddCookie.ToolTipText = "Add " + m_szSiteOverRideDomain + " to don't delete cookies list";
				return;
			}

			if( !m_bAddCookie )
			{
				SetImageIndex( btnAddCookie, ToolBarImagesNames.CookieNotAllowed );
			}
		}

		// Sets image index, for site over ride and cookie exception buttons
		private void SetImageIndex( ToolBarButton myButton, int ImageIndex )
		{
			// Mouse moves call this repeatedly, so the index is assigned only when it differs.
			if( myButton.ImageIndex != ImageIndex )
			{
				myButton.ImageIndex = ImageIndex;
			}
		}




		// Checks for mouse within button area
		private bool WithinToolbarButton( ToolBarButton myButton, int X, int Y )
		{
			// Bounds are strict, so a point on an edge counts as outside. For a button at X 23
			// with width 23, X 24 to 45 is inside, while 23 and 46 are not.
			if( myButton == null )
				return false;

			// within XLeft?
			if( X > myButton.Rectangle.X )
			{
				// within XRight?
				if( X < myButton.Rectangle.X+myButton.Rectangle.Width )
				{
					// within YTop?
					if( Y > myButton.Rectangle.Y )
					{
						// within YBottom?
						if( Y < myButton.Rectangle.Y+myButton.Rectangle.Height )
						{
							// yes
							return true;
						}
					}
				}
			}

			return false;
		}

		private void OptionToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if( e.Button.Equals(Options) )
			{

				// Places the menu just under the Options button, in this band's coordinates. x is
				// the toolbar's left plus the button's left, and y is the toolbar's top plus the
				// button's height.
				Point pos = new Point( OptionToolBar.Location.X + Options.Rectangle.Location.X,			
					OptionToolBar.Location.Y + Options.Rectangle.Height); 

				RIPOptionContextMenu.Show( this, pos );
			}
		}

		private void cmuPreferences_Click(object sender, System.EventArgs e)
		{
			// After the modal dialog closes, the domain is re-checked and the Cookies tooltip is
			// rebuilt from UpdateAboutToDelete.
			RIPPopUpsOptions.RIPOptions Dlg = new RIPPopUpsOptions.RIPOptions();
			Dlg.ShowDialog();
			Cookies.ToolTipText = Privacy.Privacy.m_strAboutToDelete;

			UpdateSiteOverRideDomain();
			
			// update about to delete string
			Privacy.Privacy.UpdateAboutToDelete();
			Cookies.ToolTipText = Privacy.Privacy.m_strAboutToDelete;
		}

		private void cmuHomePage_Click(object sender, System.EventArgs e)
		{
			Globals.Globals.LaunchIE("http://www.LanbeLor.example/RIPPopUps/?vs=" + Globals.Globals.myProductVersion);
		}

		private void cmuAbout_Click(object sender, System.EventArgs e)
		{
			Aboutfrm Dlg = new Aboutfrm();
			Dlg.ShowDialog();
		}

		public void cmuRegister_Click(object sender, System.EventArgs e)
		{
			Registerfrm Dlg = new Registerfrm();
			Dlg.ShowDialog();
		}

		public void cmuPurchase_Click(object sender, System.EventArgs e)
		{
			Globals.Globals.LaunchIE("http://www.LanbeLor.example/RIPPopUps/?Interest=Purchase&vs=" + Globals.Globals.myProductVersion);
		}

		private void cmuHelp_Click(object sender, System.EventArgs e)
		{
			Globals.Globals.LaunchIE("http://www.LanbeLor.example/RIPPopUps/?Interest=Help&vs=" + Globals.Globals.myProductVersion);
		}

		private void cmuRegVsFree_Click(object sender, System.EventArgs e)
		{
			Globals.Globals.LaunchIE("http://www.LanbeLor.example/RIPPopUps/?Interest=RegVsFree&vs=" + Globals.Globals.myProductVersion);
		}

		private void cmuDisplay_Click(object sender, System.EventArgs e)
		{
			DisplaySettings Dlg = new DisplaySettings();
			Dlg.ShowDialog();
		}

		private void cmuSetActiveState_Click(object sender, System.EventArgs e)
		{
			// The usage-state menu item reuses the expired dialog to switch between free and
			// continued use.
			DisplayExpired();
		}


		private void StartTimer_Tick(object sender, System.EventArgs e)
		{
			// Runs every 2.5 seconds on the UI thread from start-up and applies work that other
			// code has flagged. m_bRefreshView comes from RegWatcher, and CheckRegAndExpTime runs
			// before the redraw.
			if( m_bLoaded )
			{
				m_bLoaded = false;

				RefreshRegistrValues();
			}

			if( m_bRefreshView )
			{
				Globals.Globals.CheckRegAndExpTime();

				m_bRefreshView = false;
				RefreshDisplay(m_strDisplay);
			}
		}

		private void QuickNavTimer_Tick(object sender, System.EventArgs e)
		{
			// Ends the quick-nav window opened by PopUpAllowed. Stopping here makes the timer fire
			// once per start.
			m_bQuickNavCheck = false; 
			QuickNavTimer.Stop();
		}
	}
}
