namespace RIPPopUpsOptions
{
	public partial class RIPOptions
	{
		private System.Windows.Forms.LinkLabel lnkPrivacyPro;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.rbtnIntelligent = new System.Windows.Forms.RadioButton();
			this.rbtnNoPopUps = new System.Windows.Forms.RadioButton();
			this.rbtnPrompt = new System.Windows.Forms.RadioButton();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lbIntelDesc = new System.Windows.Forms.Label();
			this.pnlIntelligent = new System.Windows.Forms.Panel();
			this.lbNoPopupsDesc = new System.Windows.Forms.Label();
			this.chbOverKeyDown = new System.Windows.Forms.CheckBox();
			this.chbOverrideSite = new System.Windows.Forms.CheckBox();
			this.grpExcept = new System.Windows.Forms.GroupBox();
			this.label8 = new System.Windows.Forms.Label();
			this.pnlNoPopUps = new System.Windows.Forms.Panel();
			this.tabPopUps = new System.Windows.Forms.TabPage();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.lsvOverRide = new System.Windows.Forms.ListView();
			this.label1 = new System.Windows.Forms.Label();
			this.lbTotalOverRide = new System.Windows.Forms.Label();
			this.Allowed_DelSelected_btn = new System.Windows.Forms.Button();
			this.Allowed_DelAll_btn = new System.Windows.Forms.Button();
			this.pixbRegisterOnly = new System.Windows.Forms.PictureBox();
			this.tabOverride = new System.Windows.Forms.TabPage();
			this.clmBlockedSites = new System.Windows.Forms.ColumnHeader();
			this.clmTotalBlocked = new System.Windows.Forms.ColumnHeader();
			this.lsvBlocked = new System.Windows.Forms.ListView();
			this.Blocked_DelSelected_btn = new System.Windows.Forms.Button();
			this.Blocked_DelAll_btn = new System.Windows.Forms.Button();
			this.chbLoggBlockedSites = new System.Windows.Forms.CheckBox();
			this.StoppedHundreds = new Graphical_Digit.SingleDigit();
			this.StoppedTens = new Graphical_Digit.SingleDigit();
			this.StoppedSingle = new Graphical_Digit.SingleDigit();
			this.StoppedPanel = new System.Windows.Forms.Panel();
			this.ckbCounterEnabled = new System.Windows.Forms.CheckBox();
			this.lbEnabled = new System.Windows.Forms.Label();
			this.lnkCounterColor = new System.Windows.Forms.LinkLabel();
			this.lnkResetCounter = new System.Windows.Forms.LinkLabel();
			this.tabBlocked = new System.Windows.Forms.TabPage();
			this.CookieTreeView = new System.Windows.Forms.TreeView();
			this.label4 = new System.Windows.Forms.Label();
			this.btnDelCookies = new System.Windows.Forms.PictureBox();
			this.label5 = new System.Windows.Forms.Label();
			this.CalcTotalItems = new System.Windows.Forms.Button();
			this.chbWarn = new System.Windows.Forms.CheckBox();
			this.lnkPrivacyPro = new System.Windows.Forms.LinkLabel();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.clmCookies = new System.Windows.Forms.ColumnHeader();
			this.lvwCookies = new System.Windows.Forms.ListView();
			this.label9 = new System.Windows.Forms.Label();
			this.lbTotalCookies = new System.Windows.Forms.Label();
			this.btnDelSel = new System.Windows.Forms.Button();
			this.btnDelAll = new System.Windows.Forms.Button();
			this.pixbRegisterOnly2 = new System.Windows.Forms.PictureBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.SecurityTab = new System.Windows.Forms.TabControl();
			this.tabCookies = new System.Windows.Forms.TabPage();
			this.tvwQuickSet = new System.Windows.Forms.TreeView();
			this.label7 = new System.Windows.Forms.Label();
			this.pbEnabled = new System.Windows.Forms.PictureBox();
			this.pbDisabled = new System.Windows.Forms.PictureBox();
			this.lbQuickSet = new System.Windows.Forms.Label();
			this.chbAutoRefresh = new System.Windows.Forms.CheckBox();
			this.linkAutoRefresh = new System.Windows.Forms.LinkLabel();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.tabQuickSet = new System.Windows.Forms.TabPage();
			this.label3 = new System.Windows.Forms.Label();
			this.lbNotifySound = new System.Windows.Forms.Label();
			this.btnPlay = new System.Windows.Forms.Button();
			this.btnChangeSound = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.chbControlKey = new System.Windows.Forms.CheckBox();
			this.chbEnterKey = new System.Windows.Forms.CheckBox();
			this.chbShiftKey = new System.Windows.Forms.CheckBox();
			this.chbAltKey = new System.Windows.Forms.CheckBox();
			this.lnkOverRideKeysInfo = new System.Windows.Forms.LinkLabel();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.chbJavaScript = new System.Windows.Forms.CheckBox();
			this.chbHomePage = new System.Windows.Forms.CheckBox();
			this.lnkAdvancedOptionsInfo = new System.Windows.Forms.LinkLabel();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.tabSettings = new System.Windows.Forms.TabPage();
			this.OptionCtrl = new System.Windows.Forms.TabControl();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox5.SuspendLayout();
			this.pnlIntelligent.SuspendLayout();
			this.grpExcept.SuspendLayout();
			this.pnlNoPopUps.SuspendLayout();
			this.tabPopUps.SuspendLayout();
			this.tabOverride.SuspendLayout();
			this.StoppedPanel.SuspendLayout();
			this.tabBlocked.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.SecurityTab.SuspendLayout();
			this.tabCookies.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.tabQuickSet.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tabSettings.SuspendLayout();
			this.OptionCtrl.SuspendLayout();
			this.SuspendLayout();
			// 
			// rbtnIntelligent
			// 
			this.rbtnIntelligent.Location = new System.Drawing.Point(8, 16);
			this.rbtnIntelligent.Name = "rbtnIntelligent";
			this.rbtnIntelligent.Size = new System.Drawing.Size(120, 16);
			this.rbtnIntelligent.Text = "Intelligent";
			this.rbtnIntelligent.TabIndex = 0;
			this.rbtnIntelligent.CheckedChanged += new System.EventHandler(this.rbtnIntelligent_CheckedChanged);
			// 
			// rbtnNoPopUps
			// 
			this.rbtnNoPopUps.Location = new System.Drawing.Point(136, 16);
			this.rbtnNoPopUps.Name = "rbtnNoPopUps";
			this.rbtnNoPopUps.Size = new System.Drawing.Size(112, 16);
			this.rbtnNoPopUps.Text = "No Pop-Ups";
			this.rbtnNoPopUps.TabIndex = 1;
			this.rbtnNoPopUps.CheckedChanged += new System.EventHandler(this.rbtnNoPopUps_CheckedChanged);
			// 
			// rbtnPrompt
			// 
			this.rbtnPrompt.Location = new System.Drawing.Point(256, 16);
			this.rbtnPrompt.Name = "rbtnPrompt";
			this.rbtnPrompt.Size = new System.Drawing.Size(120, 16);
			this.rbtnPrompt.Text = "Prompt";
			this.rbtnPrompt.TabIndex = 2;
			this.rbtnPrompt.CheckedChanged += new System.EventHandler(this.rbtnPrompt_CheckedChanged);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.AddRange(new System.Windows.Forms.Control[] {this.rbtnIntelligent, this.rbtnNoPopUps, this.rbtnPrompt});
			this.groupBox5.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox5.Location = new System.Drawing.Point(8, 8);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(380, 44);
			this.groupBox5.Text = "Pop-up checking";
			this.groupBox5.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(360, 16);
			this.label2.Text = "Intelligent pop-up checking";
			this.label2.TabIndex = 4;
			// 
			// lbIntelDesc
			// 
			this.lbIntelDesc.Location = new System.Drawing.Point(8, 28);
			this.lbIntelDesc.Name = "lbIntelDesc";
			this.lbIntelDesc.Size = new System.Drawing.Size(360, 80);
			this.lbIntelDesc.Text = "RIP Pop-Ups stops the pop-ups a page opens by itself and lets through the windows you open with a click or an override key.";
			this.lbIntelDesc.TabIndex = 5;
			// 
			// pnlIntelligent
			// 
			this.pnlIntelligent.Controls.AddRange(new System.Windows.Forms.Control[] {this.label2, this.lbIntelDesc});
			this.pnlIntelligent.Location = new System.Drawing.Point(8, 60);
			this.pnlIntelligent.Name = "pnlIntelligent";
			this.pnlIntelligent.Size = new System.Drawing.Size(380, 200);
			this.pnlIntelligent.TabIndex = 6;
			// 
			// lbNoPopupsDesc
			// 
			this.lbNoPopupsDesc.Location = new System.Drawing.Point(8, 8);
			this.lbNoPopupsDesc.Name = "lbNoPopupsDesc";
			this.lbNoPopupsDesc.Size = new System.Drawing.Size(360, 32);
			this.lbNoPopupsDesc.Text = "RIP Pop-Ups will stop all pop-ups.";
			this.lbNoPopupsDesc.TabIndex = 7;
			// 
			// chbOverKeyDown
			// 
			this.chbOverKeyDown.Location = new System.Drawing.Point(8, 20);
			this.chbOverKeyDown.Name = "chbOverKeyDown";
			this.chbOverKeyDown.Size = new System.Drawing.Size(340, 16);
			this.chbOverKeyDown.Text = "An override key is held down";
			this.chbOverKeyDown.TabIndex = 8;
			this.chbOverKeyDown.CheckedChanged += new System.EventHandler(this.chbOverKeyDown_CheckedChanged);
			// 
			// chbOverrideSite
			// 
			this.chbOverrideSite.Location = new System.Drawing.Point(8, 40);
			this.chbOverrideSite.Name = "chbOverrideSite";
			this.chbOverrideSite.Size = new System.Drawing.Size(340, 16);
			this.chbOverrideSite.Text = "The site is in the site override list";
			this.chbOverrideSite.TabIndex = 9;
			this.chbOverrideSite.CheckedChanged += new System.EventHandler(this.chbOverrideSite_CheckedChanged);
			// 
			// grpExcept
			// 
			this.grpExcept.Controls.AddRange(new System.Windows.Forms.Control[] {this.chbOverKeyDown, this.chbOverrideSite});
			this.grpExcept.Location = new System.Drawing.Point(8, 44);
			this.grpExcept.Name = "grpExcept";
			this.grpExcept.Size = new System.Drawing.Size(360, 68);
			this.grpExcept.Text = "Stop all pop-ups except";
			this.grpExcept.TabIndex = 10;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 120);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(360, 32);
			this.label8.Text = "Change the override keys under Settings.";
			this.label8.TabIndex = 11;
			// 
			// pnlNoPopUps
			// 
			this.pnlNoPopUps.Controls.AddRange(new System.Windows.Forms.Control[] {this.lbNoPopupsDesc, this.grpExcept, this.label8});
			this.pnlNoPopUps.Location = new System.Drawing.Point(8, 60);
			this.pnlNoPopUps.Name = "pnlNoPopUps";
			this.pnlNoPopUps.Size = new System.Drawing.Size(380, 200);
			this.pnlNoPopUps.Visible = false;
			this.pnlNoPopUps.TabIndex = 12;
			// 
			// tabPopUps
			// 
			this.tabPopUps.Controls.AddRange(new System.Windows.Forms.Control[] {this.pnlIntelligent, this.pnlNoPopUps, this.groupBox5});
			this.tabPopUps.Text = "Pop-Ups";
			this.tabPopUps.Name = "tabPopUps";
			this.tabPopUps.TabIndex = 13;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Site";
			this.columnHeader1.Width = 340;
			// 
			// lsvOverRide
			// 
			this.lsvOverRide.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.columnHeader1});
			this.lsvOverRide.FullRowSelect = true;
			this.lsvOverRide.Location = new System.Drawing.Point(8, 8);
			this.lsvOverRide.Name = "lsvOverRide";
			this.lsvOverRide.Size = new System.Drawing.Size(380, 200);
			this.lsvOverRide.View = System.Windows.Forms.View.Details;
			this.lsvOverRide.TabIndex = 14;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 216);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.Text = "Allowed sites:";
			this.label1.TabIndex = 15;
			// 
			// lbTotalOverRide
			// 
			this.lbTotalOverRide.Location = new System.Drawing.Point(96, 216);
			this.lbTotalOverRide.Name = "lbTotalOverRide";
			this.lbTotalOverRide.Size = new System.Drawing.Size(48, 16);
			this.lbTotalOverRide.Text = "0";
			this.lbTotalOverRide.TabIndex = 16;
			// 
			// Allowed_DelSelected_btn
			// 
			this.Allowed_DelSelected_btn.Location = new System.Drawing.Point(176, 212);
			this.Allowed_DelSelected_btn.Name = "Allowed_DelSelected_btn";
			this.Allowed_DelSelected_btn.Size = new System.Drawing.Size(104, 24);
			this.Allowed_DelSelected_btn.Text = "Delete Selected";
			this.Allowed_DelSelected_btn.TabIndex = 17;
			this.Allowed_DelSelected_btn.Click += new System.EventHandler(this.Allowed_DelSelected_btn_Click);
			// 
			// Allowed_DelAll_btn
			// 
			this.Allowed_DelAll_btn.Location = new System.Drawing.Point(288, 212);
			this.Allowed_DelAll_btn.Name = "Allowed_DelAll_btn";
			this.Allowed_DelAll_btn.Size = new System.Drawing.Size(100, 24);
			this.Allowed_DelAll_btn.Text = "Delete All";
			this.Allowed_DelAll_btn.TabIndex = 18;
			this.Allowed_DelAll_btn.Click += new System.EventHandler(this.Allowed_DelAll_btn_Click);
			// 
			// pixbRegisterOnly
			// 
			this.pixbRegisterOnly.Location = new System.Drawing.Point(8, 240);
			this.pixbRegisterOnly.Name = "pixbRegisterOnly";
			this.pixbRegisterOnly.Size = new System.Drawing.Size(380, 24);
			this.pixbRegisterOnly.TabStop = false;
			this.pixbRegisterOnly.Visible = false;
			this.pixbRegisterOnly.TabIndex = 19;
			// 
			// tabOverride
			// 
			this.tabOverride.Controls.AddRange(new System.Windows.Forms.Control[] {this.lsvOverRide, this.label1, this.lbTotalOverRide, this.Allowed_DelSelected_btn, this.Allowed_DelAll_btn, this.pixbRegisterOnly});
			this.tabOverride.Text = "Allowed Sites";
			this.tabOverride.Name = "tabOverride";
			this.tabOverride.TabIndex = 20;
			// 
			// clmBlockedSites
			// 
			this.clmBlockedSites.Text = "Site";
			this.clmBlockedSites.Width = 260;
			// 
			// clmTotalBlocked
			// 
			this.clmTotalBlocked.Text = "Total";
			this.clmTotalBlocked.Width = 80;
			// 
			// lsvBlocked
			// 
			this.lsvBlocked.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.clmBlockedSites, this.clmTotalBlocked});
			this.lsvBlocked.FullRowSelect = true;
			this.lsvBlocked.Location = new System.Drawing.Point(8, 8);
			this.lsvBlocked.Name = "lsvBlocked";
			this.lsvBlocked.Size = new System.Drawing.Size(380, 168);
			this.lsvBlocked.View = System.Windows.Forms.View.Details;
			this.lsvBlocked.TabIndex = 21;
			this.lsvBlocked.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lsvBlocked_ColumnClick);
			// 
			// Blocked_DelSelected_btn
			// 
			this.Blocked_DelSelected_btn.Location = new System.Drawing.Point(176, 180);
			this.Blocked_DelSelected_btn.Name = "Blocked_DelSelected_btn";
			this.Blocked_DelSelected_btn.Size = new System.Drawing.Size(104, 24);
			this.Blocked_DelSelected_btn.Text = "Delete Selected";
			this.Blocked_DelSelected_btn.TabIndex = 22;
			this.Blocked_DelSelected_btn.Click += new System.EventHandler(this.Blocked_DelSelected_btn_Click);
			// 
			// Blocked_DelAll_btn
			// 
			this.Blocked_DelAll_btn.Location = new System.Drawing.Point(288, 180);
			this.Blocked_DelAll_btn.Name = "Blocked_DelAll_btn";
			this.Blocked_DelAll_btn.Size = new System.Drawing.Size(100, 24);
			this.Blocked_DelAll_btn.Text = "Delete All";
			this.Blocked_DelAll_btn.TabIndex = 23;
			this.Blocked_DelAll_btn.Click += new System.EventHandler(this.Blocked_DelAll_btn_Click);
			// 
			// chbLoggBlockedSites
			// 
			this.chbLoggBlockedSites.Location = new System.Drawing.Point(8, 184);
			this.chbLoggBlockedSites.Name = "chbLoggBlockedSites";
			this.chbLoggBlockedSites.Size = new System.Drawing.Size(160, 16);
			this.chbLoggBlockedSites.Text = "Log blocked sites";
			this.chbLoggBlockedSites.TabIndex = 24;
			this.chbLoggBlockedSites.CheckedChanged += new System.EventHandler(this.chbLoggBlockedSites_CheckedChanged);
			// 
			// StoppedHundreds
			// 
			this.StoppedHundreds.DigitPlaceHolder = ((long)(100));
			this.StoppedHundreds.Location = new System.Drawing.Point(1, 1);
			this.StoppedHundreds.Name = "StoppedHundreds";
			this.StoppedHundreds.Number = ((long)(0));
			this.StoppedHundreds.Size = new System.Drawing.Size(8, 15);
			this.StoppedHundreds.bgColor = System.Drawing.SystemColors.Control;
			this.StoppedHundreds.fgColor = System.Drawing.Color.Navy;
			this.StoppedHundreds.TabIndex = 25;
			// 
			// StoppedTens
			// 
			this.StoppedTens.DigitPlaceHolder = ((long)(10));
			this.StoppedTens.Location = new System.Drawing.Point(11, 1);
			this.StoppedTens.Name = "StoppedTens";
			this.StoppedTens.Number = ((long)(0));
			this.StoppedTens.Size = new System.Drawing.Size(8, 15);
			this.StoppedTens.bgColor = System.Drawing.SystemColors.Control;
			this.StoppedTens.fgColor = System.Drawing.Color.Navy;
			this.StoppedTens.TabIndex = 26;
			// 
			// StoppedSingle
			// 
			this.StoppedSingle.DigitPlaceHolder = ((long)(1));
			this.StoppedSingle.Location = new System.Drawing.Point(21, 1);
			this.StoppedSingle.Name = "StoppedSingle";
			this.StoppedSingle.Number = ((long)(0));
			this.StoppedSingle.Size = new System.Drawing.Size(8, 15);
			this.StoppedSingle.bgColor = System.Drawing.SystemColors.Control;
			this.StoppedSingle.fgColor = System.Drawing.Color.Navy;
			this.StoppedSingle.TabIndex = 27;
			// 
			// StoppedPanel
			// 
			this.StoppedPanel.Controls.AddRange(new System.Windows.Forms.Control[] {this.StoppedHundreds, this.StoppedTens, this.StoppedSingle});
			this.StoppedPanel.Location = new System.Drawing.Point(8, 216);
			this.StoppedPanel.Name = "StoppedPanel";
			this.StoppedPanel.Size = new System.Drawing.Size(30, 17);
			this.StoppedPanel.TabIndex = 28;
			// 
			// ckbCounterEnabled
			// 
			this.ckbCounterEnabled.Location = new System.Drawing.Point(48, 216);
			this.ckbCounterEnabled.Name = "ckbCounterEnabled";
			this.ckbCounterEnabled.Size = new System.Drawing.Size(16, 16);
			this.ckbCounterEnabled.TabIndex = 29;
			this.ckbCounterEnabled.CheckedChanged += new System.EventHandler(this.ckbCounterEnabled_CheckedChanged);
			// 
			// lbEnabled
			// 
			this.lbEnabled.Location = new System.Drawing.Point(64, 216);
			this.lbEnabled.Name = "lbEnabled";
			this.lbEnabled.Size = new System.Drawing.Size(96, 16);
			this.lbEnabled.Text = "Counter enabled";
			this.lbEnabled.TabIndex = 30;
			this.lbEnabled.Click += new System.EventHandler(this.lbEnabled_Click);
			// 
			// lnkCounterColor
			// 
			this.lnkCounterColor.Location = new System.Drawing.Point(168, 216);
			this.lnkCounterColor.Name = "lnkCounterColor";
			this.lnkCounterColor.Size = new System.Drawing.Size(100, 16);
			this.lnkCounterColor.TabStop = true;
			this.lnkCounterColor.Text = "Counter colors";
			this.lnkCounterColor.TabIndex = 31;
			this.lnkCounterColor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCounterColor_LinkClicked);
			// 
			// lnkResetCounter
			// 
			this.lnkResetCounter.Location = new System.Drawing.Point(280, 216);
			this.lnkResetCounter.Name = "lnkResetCounter";
			this.lnkResetCounter.Size = new System.Drawing.Size(100, 16);
			this.lnkResetCounter.TabStop = true;
			this.lnkResetCounter.Text = "Reset counter";
			this.lnkResetCounter.TabIndex = 32;
			this.lnkResetCounter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkResetCounter_LinkClicked);
			// 
			// tabBlocked
			// 
			this.tabBlocked.Controls.AddRange(new System.Windows.Forms.Control[] {this.lsvBlocked, this.Blocked_DelSelected_btn, this.Blocked_DelAll_btn, this.chbLoggBlockedSites, this.StoppedPanel, this.ckbCounterEnabled, this.lbEnabled, this.lnkCounterColor, this.lnkResetCounter});
			this.tabBlocked.Text = "Pop-Ups Blocked";
			this.tabBlocked.Name = "tabBlocked";
			this.tabBlocked.TabIndex = 33;
			// 
			// CookieTreeView
			// 
			this.CookieTreeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
			new System.Windows.Forms.TreeNode("Browser History"),
			new System.Windows.Forms.TreeNode("Image Cache"),
			new System.Windows.Forms.TreeNode("Cookies"),
			new System.Windows.Forms.TreeNode("Typed Urls"),
			new System.Windows.Forms.TreeNode("Run History"),
			new System.Windows.Forms.TreeNode("Recently Viewed Documents"),
			new System.Windows.Forms.TreeNode("Recycle Bin"),
			new System.Windows.Forms.TreeNode("Windows Media History"),
			new System.Windows.Forms.TreeNode("User Temp Folder")});
			this.CookieTreeView.CheckBoxes = true;
			this.CookieTreeView.Location = new System.Drawing.Point(8, 24);
			this.CookieTreeView.Name = "CookieTreeView";
			this.CookieTreeView.Size = new System.Drawing.Size(240, 180);
			this.CookieTreeView.TabIndex = 34;
			this.CookieTreeView.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.CookieTreeView_BeforeCheck);
			this.CookieTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.CookieTreeView_AfterCheck);
			this.CookieTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CookieTreeView_MouseDown);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 4);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(240, 16);
			this.label4.Text = "Select what to delete:";
			this.label4.TabIndex = 35;
			// 
			// btnDelCookies
			// 
			this.btnDelCookies.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.btnDelCookies.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnDelCookies.Location = new System.Drawing.Point(256, 24);
			this.btnDelCookies.Name = "btnDelCookies";
			this.btnDelCookies.Size = new System.Drawing.Size(112, 32);
			this.btnDelCookies.TabStop = false;
			this.btnDelCookies.TabIndex = 36;
			this.btnDelCookies.Click += new System.EventHandler(this.btnDelCookies_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(256, 60);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(112, 16);
			this.label5.Text = "Delete now";
			this.label5.TabIndex = 37;
			// 
			// CalcTotalItems
			// 
			this.CalcTotalItems.Location = new System.Drawing.Point(256, 84);
			this.CalcTotalItems.Name = "CalcTotalItems";
			this.CalcTotalItems.Size = new System.Drawing.Size(112, 24);
			this.CalcTotalItems.Text = "Count items";
			this.CalcTotalItems.TabIndex = 38;
			this.CalcTotalItems.Click += new System.EventHandler(this.CalcTotalItems_Click);
			// 
			// chbWarn
			// 
			this.chbWarn.Location = new System.Drawing.Point(256, 116);
			this.chbWarn.Name = "chbWarn";
			this.chbWarn.Size = new System.Drawing.Size(120, 16);
			this.chbWarn.Text = "Warn before deleting";
			this.chbWarn.TabIndex = 39;
			this.chbWarn.CheckedChanged += new System.EventHandler(this.chbWarn_CheckedChanged);
			// 
			// lnkPrivacyPro
			// 
			this.lnkPrivacyPro.Location = new System.Drawing.Point(8, 212);
			this.lnkPrivacyPro.Name = "lnkPrivacyPro";
			this.lnkPrivacyPro.Size = new System.Drawing.Size(240, 16);
			this.lnkPrivacyPro.TabStop = true;
			this.lnkPrivacyPro.Text = "More privacy protection";
			this.lnkPrivacyPro.TabIndex = 40;
			this.lnkPrivacyPro.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPrivacyPro_LinkClicked);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {this.label4, this.CookieTreeView, this.btnDelCookies, this.label5, this.CalcTotalItems, this.chbWarn, this.lnkPrivacyPro});
			this.tabPage1.Text = "Delete";
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.TabIndex = 41;
			// 
			// clmCookies
			// 
			this.clmCookies.Text = "Site";
			this.clmCookies.Width = 300;
			// 
			// lvwCookies
			// 
			this.lvwCookies.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.clmCookies});
			this.lvwCookies.FullRowSelect = true;
			this.lvwCookies.Location = new System.Drawing.Point(8, 24);
			this.lvwCookies.Name = "lvwCookies";
			this.lvwCookies.Size = new System.Drawing.Size(360, 156);
			this.lvwCookies.View = System.Windows.Forms.View.Details;
			this.lvwCookies.TabIndex = 42;
			this.lvwCookies.SelectedIndexChanged += new System.EventHandler(this.lvwCookies_SelectedIndexChanged);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 4);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(200, 16);
			this.label9.Text = "Sites whose cookies are kept:";
			this.label9.TabIndex = 43;
			// 
			// lbTotalCookies
			// 
			this.lbTotalCookies.Location = new System.Drawing.Point(208, 4);
			this.lbTotalCookies.Name = "lbTotalCookies";
			this.lbTotalCookies.Size = new System.Drawing.Size(48, 16);
			this.lbTotalCookies.Text = "0";
			this.lbTotalCookies.TabIndex = 44;
			// 
			// btnDelSel
			// 
			this.btnDelSel.Location = new System.Drawing.Point(152, 184);
			this.btnDelSel.Name = "btnDelSel";
			this.btnDelSel.Size = new System.Drawing.Size(104, 24);
			this.btnDelSel.Text = "Delete Selected";
			this.btnDelSel.TabIndex = 45;
			this.btnDelSel.Click += new System.EventHandler(this.btnDelSel_Click);
			// 
			// btnDelAll
			// 
			this.btnDelAll.Location = new System.Drawing.Point(264, 184);
			this.btnDelAll.Name = "btnDelAll";
			this.btnDelAll.Size = new System.Drawing.Size(104, 24);
			this.btnDelAll.Text = "Delete All";
			this.btnDelAll.TabIndex = 46;
			this.btnDelAll.Click += new System.EventHandler(this.btnDelAll_Click);
			// 
			// pixbRegisterOnly2
			// 
			this.pixbRegisterOnly2.Location = new System.Drawing.Point(8, 184);
			this.pixbRegisterOnly2.Name = "pixbRegisterOnly2";
			this.pixbRegisterOnly2.Size = new System.Drawing.Size(136, 24);
			this.pixbRegisterOnly2.TabStop = false;
			this.pixbRegisterOnly2.Visible = false;
			this.pixbRegisterOnly2.TabIndex = 47;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.AddRange(new System.Windows.Forms.Control[] {this.label9, this.lbTotalCookies, this.lvwCookies, this.btnDelSel, this.btnDelAll, this.pixbRegisterOnly2});
			this.tabPage2.Text = "Keep Cookies";
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.TabIndex = 48;
			// 
			// SecurityTab
			// 
			this.SecurityTab.Controls.AddRange(new System.Windows.Forms.Control[] {this.tabPage1, this.tabPage2});
			this.SecurityTab.Location = new System.Drawing.Point(4, 4);
			this.SecurityTab.Name = "SecurityTab";
			this.SecurityTab.Size = new System.Drawing.Size(388, 260);
			this.SecurityTab.TabIndex = 49;
			this.SecurityTab.SelectedIndexChanged += new System.EventHandler(this.SecurityTab_SelectedIndexChanged);
			// 
			// tabCookies
			// 
			this.tabCookies.Controls.AddRange(new System.Windows.Forms.Control[] {this.SecurityTab});
			this.tabCookies.Text = "Privacy";
			this.tabCookies.Name = "tabCookies";
			this.tabCookies.TabIndex = 50;
			// 
			// tvwQuickSet
			// 
			this.tvwQuickSet.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
			new System.Windows.Forms.TreeNode("Flash"),
			new System.Windows.Forms.TreeNode("Animations"),
			new System.Windows.Forms.TreeNode("Sounds"),
			new System.Windows.Forms.TreeNode("Videos")});
			this.tvwQuickSet.CheckBoxes = true;
			this.tvwQuickSet.Location = new System.Drawing.Point(8, 40);
			this.tvwQuickSet.Name = "tvwQuickSet";
			this.tvwQuickSet.Size = new System.Drawing.Size(200, 100);
			this.tvwQuickSet.TabIndex = 51;
			this.tvwQuickSet.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvwQuickSet_AfterCheck);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 20);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(360, 16);
			this.label7.Text = "Quick Set switches these off in your browser:";
			this.label7.TabIndex = 52;
			// 
			// pbEnabled
			// 
			this.pbEnabled.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pbEnabled.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbEnabled.Location = new System.Drawing.Point(224, 40);
			this.pbEnabled.Name = "pbEnabled";
			this.pbEnabled.Size = new System.Drawing.Size(32, 32);
			this.pbEnabled.TabStop = false;
			this.pbEnabled.Visible = false;
			this.pbEnabled.TabIndex = 53;
			this.pbEnabled.Click += new System.EventHandler(this.pbEnabled_Click);
			// 
			// pbDisabled
			// 
			this.pbDisabled.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pbDisabled.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbDisabled.Location = new System.Drawing.Point(224, 40);
			this.pbDisabled.Name = "pbDisabled";
			this.pbDisabled.Size = new System.Drawing.Size(32, 32);
			this.pbDisabled.TabStop = false;
			this.pbDisabled.TabIndex = 54;
			this.pbDisabled.Click += new System.EventHandler(this.pbDisabled_Click);
			// 
			// lbQuickSet
			// 
			this.lbQuickSet.Location = new System.Drawing.Point(264, 48);
			this.lbQuickSet.Name = "lbQuickSet";
			this.lbQuickSet.Size = new System.Drawing.Size(112, 16);
			this.lbQuickSet.Text = "Quick Set on / off";
			this.lbQuickSet.TabIndex = 55;
			// 
			// chbAutoRefresh
			// 
			this.chbAutoRefresh.Location = new System.Drawing.Point(8, 148);
			this.chbAutoRefresh.Name = "chbAutoRefresh";
			this.chbAutoRefresh.Size = new System.Drawing.Size(200, 16);
			this.chbAutoRefresh.Text = "Refresh the page after Quick Set";
			this.chbAutoRefresh.TabIndex = 56;
			this.chbAutoRefresh.CheckedChanged += new System.EventHandler(this.chbAutoRefresh_CheckedChanged);
			// 
			// linkAutoRefresh
			// 
			this.linkAutoRefresh.Location = new System.Drawing.Point(212, 148);
			this.linkAutoRefresh.Name = "linkAutoRefresh";
			this.linkAutoRefresh.Size = new System.Drawing.Size(40, 16);
			this.linkAutoRefresh.TabStop = true;
			this.linkAutoRefresh.Text = "(?)";
			this.linkAutoRefresh.TabIndex = 57;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.AddRange(new System.Windows.Forms.Control[] {this.label7, this.tvwQuickSet, this.pbEnabled, this.pbDisabled, this.lbQuickSet, this.chbAutoRefresh, this.linkAutoRefresh});
			this.groupBox6.Location = new System.Drawing.Point(8, 8);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(380, 180);
			this.groupBox6.Text = "Quick Set";
			this.groupBox6.TabIndex = 58;
			// 
			// tabQuickSet
			// 
			this.tabQuickSet.Controls.AddRange(new System.Windows.Forms.Control[] {this.groupBox6});
			this.tabQuickSet.Text = "Quick Set";
			this.tabQuickSet.Name = "tabQuickSet";
			this.tabQuickSet.TabIndex = 59;
			this.tabQuickSet.Click += new System.EventHandler(this.tabQuickSet_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 20);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 16);
			this.label3.Text = "Notify sound:";
			this.label3.TabIndex = 60;
			// 
			// lbNotifySound
			// 
			this.lbNotifySound.Location = new System.Drawing.Point(96, 20);
			this.lbNotifySound.Name = "lbNotifySound";
			this.lbNotifySound.Size = new System.Drawing.Size(136, 16);
			this.lbNotifySound.Text = "No File";
			this.lbNotifySound.TabIndex = 61;
			// 
			// btnPlay
			// 
			this.btnPlay.Location = new System.Drawing.Point(240, 16);
			this.btnPlay.Name = "btnPlay";
			this.btnPlay.Size = new System.Drawing.Size(56, 24);
			this.btnPlay.Text = "Play";
			this.btnPlay.TabIndex = 62;
			this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
			// 
			// btnChangeSound
			// 
			this.btnChangeSound.Location = new System.Drawing.Point(304, 16);
			this.btnChangeSound.Name = "btnChangeSound";
			this.btnChangeSound.Size = new System.Drawing.Size(64, 24);
			this.btnChangeSound.Text = "Change";
			this.btnChangeSound.TabIndex = 63;
			this.btnChangeSound.Click += new System.EventHandler(this.btnChangeSound_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {this.label3, this.lbNotifySound, this.btnPlay, this.btnChangeSound});
			this.groupBox2.Location = new System.Drawing.Point(8, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(380, 48);
			this.groupBox2.Text = "Blocked pop-up sound";
			this.groupBox2.TabIndex = 64;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 18);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(300, 16);
			this.label6.Text = "Hold one of these keys to let a pop-up through:";
			this.label6.TabIndex = 65;
			// 
			// chbControlKey
			// 
			this.chbControlKey.Location = new System.Drawing.Point(8, 38);
			this.chbControlKey.Name = "chbControlKey";
			this.chbControlKey.Size = new System.Drawing.Size(80, 16);
			this.chbControlKey.Text = "Ctrl";
			this.chbControlKey.TabIndex = 66;
			this.chbControlKey.CheckedChanged += new System.EventHandler(this.chbControlKey_CheckedChanged);
			// 
			// chbEnterKey
			// 
			this.chbEnterKey.Location = new System.Drawing.Point(96, 38);
			this.chbEnterKey.Name = "chbEnterKey";
			this.chbEnterKey.Size = new System.Drawing.Size(80, 16);
			this.chbEnterKey.Text = "Enter";
			this.chbEnterKey.TabIndex = 67;
			this.chbEnterKey.CheckedChanged += new System.EventHandler(this.chbEnterKey_CheckedChanged);
			// 
			// chbShiftKey
			// 
			this.chbShiftKey.Location = new System.Drawing.Point(184, 38);
			this.chbShiftKey.Name = "chbShiftKey";
			this.chbShiftKey.Size = new System.Drawing.Size(80, 16);
			this.chbShiftKey.Text = "Shift";
			this.chbShiftKey.TabIndex = 68;
			this.chbShiftKey.CheckedChanged += new System.EventHandler(this.chbShiftKey_CheckedChanged);
			// 
			// chbAltKey
			// 
			this.chbAltKey.Location = new System.Drawing.Point(272, 38);
			this.chbAltKey.Name = "chbAltKey";
			this.chbAltKey.Size = new System.Drawing.Size(80, 16);
			this.chbAltKey.Text = "Alt";
			this.chbAltKey.TabIndex = 69;
			this.chbAltKey.CheckedChanged += new System.EventHandler(this.chbAltKey_CheckedChanged);
			// 
			// lnkOverRideKeysInfo
			// 
			this.lnkOverRideKeysInfo.Location = new System.Drawing.Point(316, 18);
			this.lnkOverRideKeysInfo.Name = "lnkOverRideKeysInfo";
			this.lnkOverRideKeysInfo.Size = new System.Drawing.Size(40, 16);
			this.lnkOverRideKeysInfo.TabStop = true;
			this.lnkOverRideKeysInfo.Text = "(?)";
			this.lnkOverRideKeysInfo.TabIndex = 70;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.AddRange(new System.Windows.Forms.Control[] {this.label6, this.chbControlKey, this.chbEnterKey, this.chbShiftKey, this.chbAltKey, this.lnkOverRideKeysInfo});
			this.groupBox4.Location = new System.Drawing.Point(8, 64);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(380, 64);
			this.groupBox4.Text = "Override keys";
			this.groupBox4.TabIndex = 71;
			// 
			// chbJavaScript
			// 
			this.chbJavaScript.Location = new System.Drawing.Point(8, 20);
			this.chbJavaScript.Name = "chbJavaScript";
			this.chbJavaScript.Size = new System.Drawing.Size(300, 16);
			this.chbJavaScript.Text = "Close message boxes after a blocked pop-up";
			this.chbJavaScript.TabIndex = 72;
			this.chbJavaScript.CheckedChanged += new System.EventHandler(this.chbJavaScript_CheckedChanged);
			// 
			// chbHomePage
			// 
			this.chbHomePage.Location = new System.Drawing.Point(8, 40);
			this.chbHomePage.Name = "chbHomePage";
			this.chbHomePage.Size = new System.Drawing.Size(300, 16);
			this.chbHomePage.Text = "Close home page change message boxes";
			this.chbHomePage.TabIndex = 73;
			this.chbHomePage.CheckedChanged += new System.EventHandler(this.chbHomePage_CheckedChanged);
			// 
			// lnkAdvancedOptionsInfo
			// 
			this.lnkAdvancedOptionsInfo.Location = new System.Drawing.Point(316, 20);
			this.lnkAdvancedOptionsInfo.Name = "lnkAdvancedOptionsInfo";
			this.lnkAdvancedOptionsInfo.Size = new System.Drawing.Size(40, 16);
			this.lnkAdvancedOptionsInfo.TabStop = true;
			this.lnkAdvancedOptionsInfo.Text = "(?)";
			this.lnkAdvancedOptionsInfo.TabIndex = 74;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {this.chbJavaScript, this.chbHomePage, this.lnkAdvancedOptionsInfo});
			this.groupBox3.Location = new System.Drawing.Point(8, 136);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(380, 64);
			this.groupBox3.Text = "Message boxes";
			this.groupBox3.TabIndex = 75;
			// 
			// tabSettings
			// 
			this.tabSettings.Controls.AddRange(new System.Windows.Forms.Control[] {this.groupBox2, this.groupBox4, this.groupBox3});
			this.tabSettings.Text = "Settings";
			this.tabSettings.Name = "tabSettings";
			this.tabSettings.TabIndex = 76;
			// 
			// OptionCtrl
			// 
			this.OptionCtrl.Controls.AddRange(new System.Windows.Forms.Control[] {this.tabPopUps, this.tabOverride, this.tabBlocked, this.tabCookies, this.tabQuickSet, this.tabSettings});
			this.OptionCtrl.Location = new System.Drawing.Point(8, 8);
			this.OptionCtrl.Name = "OptionCtrl";
			this.OptionCtrl.Size = new System.Drawing.Size(404, 300);
			this.OptionCtrl.TabIndex = 77;
			this.OptionCtrl.SelectedIndexChanged += new System.EventHandler(this.OptionCtrl_SelectedIndexChanged);
			// 
			// RIPOptions
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(420, 316);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.OptionCtrl});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "RIPOptions";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "RIP Pop-Ups Preferences";
			this.Load += new System.EventHandler(this.RIPOptions_Load);
			this.groupBox5.ResumeLayout(false);
			this.pnlIntelligent.ResumeLayout(false);
			this.grpExcept.ResumeLayout(false);
			this.pnlNoPopUps.ResumeLayout(false);
			this.tabPopUps.ResumeLayout(false);
			this.tabOverride.ResumeLayout(false);
			this.StoppedPanel.ResumeLayout(false);
			this.tabBlocked.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.SecurityTab.ResumeLayout(false);
			this.tabCookies.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.tabQuickSet.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.tabSettings.ResumeLayout(false);
			this.OptionCtrl.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
