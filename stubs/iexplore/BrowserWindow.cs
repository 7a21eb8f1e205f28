// Stand-in for the browser (Internet Explorer), which can't run here: a window with an address box
// that hosts the toolbar band as the browser does, all windows on one thread. It creates
// the band, hands it the browser object and raises the browser's events on each navigation and
// before each new window. A page
// is a local file (http and https addresses have no network here and load as empty pages); its
// window.open('...') calls open pop-ups once it has loaded, its links with target="_blank" open a
// new window and an onclick="window.open('...')" opens one beside the link's own page. Each page
// loaded is recorded as history and cache, and a page that sets document.cookie as a cookie of its
// site, in ~/.iexplore/Record.txt, for the privacy helper's stand-in (stubs/CksExt).
using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using SHDocVw;

namespace iexplore
{
	public class BrowserWindow : Form
	{
		private static int s_nOpenWindows = 0;

		public static string RecordFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".iexplore");

		public RIPPopUps.RIPPopUps Band;
		public WebBrowserClass Browser;
		public TextBox txtAddress;
		public Label lbStatus;
		public FlowLayoutPanel pnlPage;
		private Button btnGo;
		private System.Windows.Forms.Timer tmrStart;
		private string m_strStartURL;

		[STAThread]
		static void Main(string[] args)
		{
			Open(args.Length > 0 ? args[0] : "");
			Application.Run();
		}

		/// <summary>
		/// Opens a browser window on the calling thread, whose message loop runs all the windows:
		/// Mono's X11 driver isn't safe with a window on each thread, as the browser runs them.
		/// </summary>
		public static BrowserWindow Open(string strURL)
		{
			BrowserWindow Window = new BrowserWindow(strURL);
			Window.Show();
			return Window;
		}

		public BrowserWindow(string strURL)
		{
			m_strStartURL = strURL;
			Text = "Browser";
			ClientSize = new Size(640, 400);

			pnlPage = new FlowLayoutPanel();
			pnlPage.Dock = DockStyle.Fill;
			pnlPage.FlowDirection = FlowDirection.TopDown;
			pnlPage.BackColor = Color.White;
			lbStatus = new Label();
			lbStatus.Dock = DockStyle.Bottom;
			lbStatus.Height = 18;
			Panel pnlAddress = new Panel();
			pnlAddress.Dock = DockStyle.Top;
			pnlAddress.Height = 26;
			txtAddress = new TextBox();
			txtAddress.Location = new Point(4, 3);
			txtAddress.Width = 560;
			btnGo = new Button();
			btnGo.Text = "Go";
			btnGo.Location = new Point(568, 1);
			btnGo.Width = 60;
			btnGo.Click += delegate { Navigate(txtAddress.Text); };
			pnlAddress.Controls.AddRange(new Control[] { txtAddress, btnGo });
			AcceptButton = btnGo;

			Browser = new WebBrowserClass(Handle.ToInt32());
			Band = new RIPPopUps.RIPPopUps();
			Band.Explorer = Browser;
			Band.Dock = DockStyle.Top;
			Controls.AddRange(new Control[] { pnlPage, Band, pnlAddress, lbStatus });

			// The first page loads once the band has joined the browser's events.
			tmrStart = new System.Windows.Forms.Timer();
			tmrStart.Interval = 100;
			tmrStart.Tick += new EventHandler(tmrStart_Tick);
			Interlocked.Increment(ref s_nOpenWindows);
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			tmrStart.Start();
		}

		private void tmrStart_Tick(object sender, EventArgs e)
		{
			if (!Browser.Connected)
				return;
			tmrStart.Stop();
			if (m_strStartURL.Length > 0)
				Navigate(m_strStartURL);
		}

		// The process ends with its last window, whatever threads the bands left running.
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			if (Interlocked.Decrement(ref s_nOpenWindows) == 0)
				Environment.Exit(0);
		}

		public static string Resolve(string strBase, string strURL)
		{
			if (Regex.IsMatch(strURL, "^[a-zA-Z][a-zA-Z0-9+.-]+:") || strURL.StartsWith("/"))
				return strURL;
			return new Uri(new Uri(strBase), strURL).ToString();
		}

		public void Navigate(string strURL)
		{
			if (File.Exists(strURL))
				strURL = new Uri(Path.GetFullPath(strURL)).ToString();
			Browser.LocationURL = strURL;
			txtAddress.Text = strURL;
			lbStatus.Text = "Opening " + strURL;
			Browser.OnDownloadBegin();
			Browser.OnProgressChange(0, 100);

			string strPage = "";
			Uri Address;
			if (Uri.TryCreate(strURL, UriKind.Absolute, out Address) && Address.IsFile && File.Exists(Address.LocalPath))
				strPage = File.ReadAllText(Address.LocalPath);
			Record(strURL, strPage);
			ShowPage(strURL, strPage);

			Browser.OnProgressChange(100, 100);
			Browser.OnDocumentComplete(strURL);
			lbStatus.Text = "Done";

			foreach (Match Script in Regex.Matches(strPage, @"<script[^>]*>(.*?)</script>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
				foreach (Match Open in Regex.Matches(Script.Groups[1].Value, @"window\.open\(\s*['""]([^'""]*)['""]"))
					OpenWindow(Resolve(strURL, Open.Groups[1].Value));
		}

		/// <summary>
		/// Asks the band before the new window opens, and opens it only when not cancelled.
		/// </summary>
		public BrowserWindow OpenWindow(string strURL)
		{
			if (!Browser.OnNewWindow2())
			{
				lbStatus.Text = "Pop-up blocked: " + strURL;
				return null;
			}
			lbStatus.Text = "New window: " + strURL;
			return Open(strURL);
		}

		private void ShowPage(string strURL, string strPage)
		{
			pnlPage.Controls.Clear();
			string strBody = Regex.Replace(strPage, @"<(script|style|title)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			Label lbText = new Label();
			lbText.AutoSize = true;
			lbText.Text = Regex.Replace(Regex.Replace(strBody, @"<a\s.*?</a>|<[^>]*>", " ", RegexOptions.Singleline), @"\s+", " ").Trim();
			pnlPage.Controls.Add(lbText);

			foreach (Match Link in Regex.Matches(strPage, @"<a\s([^>]*)>(.*?)</a>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
			{
				string strAttributes = Link.Groups[1].Value;
				Match Href = Regex.Match(strAttributes, @"href\s*=\s*['""]([^'""]*)['""]");
				Match OnClick = Regex.Match(strAttributes, @"window\.open\(\s*['""]([^'""]*)['""]");
				bool bBlank = Regex.IsMatch(strAttributes, @"target\s*=\s*['""]_blank['""]");
				string strHref = Href.Success ? Resolve(strURL, Href.Groups[1].Value) : null;
				string strOpen = OnClick.Success ? Resolve(strURL, OnClick.Groups[1].Value) : null;

				LinkLabel lnk = new LinkLabel();
				lnk.AutoSize = true;
				lnk.Text = Regex.Replace(Link.Groups[2].Value, "<[^>]*>", "").Trim();
				lnk.LinkClicked += delegate
				{
					if (strOpen != null)
						OpenWindow(strOpen);
					if (strHref != null && bBlank)
						OpenWindow(strHref);
					else if (strHref != null)
						Navigate(strHref);
				};
				pnlPage.Controls.Add(lnk);
			}
		}

		private static void Record(string strURL, string strPage)
		{
			Directory.CreateDirectory(RecordFolder);
			string strRecord = Path.Combine(RecordFolder, "Record.txt");
			string strOld = "\n" + (File.Exists(strRecord) ? File.ReadAllText(strRecord) : "");
			string strNew = "";
			foreach (string strLine in new string[] { "Visited: " + strURL, strURL, strPage.IndexOf("document.cookie") >= 0 ? "Cookie: " + Globals.Globals.ExtractDomain(strURL) : null })
				if (strLine != null && strOld.IndexOf("\n" + strLine + "\n") < 0)
					strNew += strLine + "\n";
			File.AppendAllText(strRecord, strNew);
		}
	}
}
