using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using iexplore;
using Xunit;

namespace RIPPopUps.Tests
{
	/// <summary>
	/// Runs the forms on one UI thread with its own message loop, clicks as a user does (xdotool
	/// on the X display), and starts each test from a fresh settings store.
	/// </summary>
	public static class Ui
	{
		private static Control s_Invoker;

		public static T Run<T>(Func<T> f)
		{
			if (s_Invoker == null)
			{
				ManualResetEvent Ready = new ManualResetEvent(false);
				Thread UiThread = new Thread(delegate ()
				{
					s_Invoker = new Control();
					s_Invoker.CreateControl();
					Ready.Set();
					Application.Run();
				});
				UiThread.IsBackground = true;
				UiThread.SetApartmentState(ApartmentState.STA);
				UiThread.Start();
				Ready.WaitOne();
			}
			return (T)s_Invoker.Invoke(f);
		}

		public static void Run(Action a) { Run<object>(delegate { a(); return null; }); }

		/// <summary>
		/// Runs on the thread of the control's window.
		/// </summary>
		public static T On<T>(Control c, Func<T> f) { return (T)c.Invoke(f); }
		public static void On(Control c, Action a) { c.Invoke(a); }

		/// <summary>
		/// Starts an action that may open a modal dialog, without waiting for it.
		/// </summary>
		public static void Post(Action a) { Run(delegate { s_Invoker.BeginInvoke(a); }); }

		public static void WaitFor(Func<bool> Condition, string strWhat, int nMilliseconds = 15000)
		{
			Stopwatch Clock = Stopwatch.StartNew();
			while (!Run(Condition))
			{
				Assert.True(Clock.ElapsedMilliseconds < nMilliseconds, "timed out waiting for " + strWhat);
				Thread.Sleep(50);
			}
		}

		/// <summary>
		/// The open form of this type, once it is shown.
		/// </summary>
		public static T WaitForForm<T>() where T : Form
		{
			T Found = null;
			WaitFor(delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f is T && f.Visible)
						Found = (T)f;
				return Found != null;
			}, typeof(T).Name);
			return Found;
		}

		public static Control Find(Control Parent, string strName)
		{
			return Run(() => Parent.Controls.Find(strName, true)[0]);
		}

		public static object Field(object o, string strName)
		{
			return o.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(o);
		}

		/// <summary>
		/// The button of an open message box or dialog with this text, clicked.
		/// </summary>
		public static void Answer(string strTitle, string strButton)
		{
			Form Box = null;
			WaitFor(delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f.Text == strTitle && f.Visible)
						Box = f;
				return Box != null;
			}, "the dialog " + strTitle);
			On(Box, delegate
			{
				foreach (Control c in Box.Controls)
					if (c is Button && c.Text == strButton)
						((Button)c).PerformClick();
			});
		}

		/// <summary>
		/// Pages the program opens with `iexplore address` are written to iexplore.log by a
		/// stand-in on the PATH.
		/// </summary>
		public static string OpenedPages()
		{
			string strBin = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "bin");
			string strLog = Path.Combine(strBin, "iexplore.log");
			if (!File.Exists(Path.Combine(strBin, "iexplore")))
			{
				Directory.CreateDirectory(strBin);
				File.WriteAllText(Path.Combine(strBin, "iexplore"), "#!/bin/sh\necho \"$@\" >> '" + strLog + "'\n");
				Process.Start("chmod", "+x " + Path.Combine(strBin, "iexplore")).WaitForExit();
				Environment.SetEnvironmentVariable("PATH", strBin + ":" + Environment.GetEnvironmentVariable("PATH"));
			}
			return File.Exists(strLog) ? File.ReadAllText(strLog) : "";
		}

		public static void Xdotool(string strArgs)
		{
			Process p = Process.Start(new ProcessStartInfo("xdotool", strArgs) { UseShellExecute = false });
			if (!p.WaitForExit(20000))
				p.Kill();
			Thread.Sleep(300);
		}

		/// <summary>
		/// A real mouse click at a point of a control, through the X server.
		/// </summary>
		public static void Click(Control c, Point At)
		{
			Form Window = On(c, () => c.FindForm());
			On(Window, () => Window.Activate());
			WaitFor(() => Form.ActiveForm == Window, "the window to be active");
			Point Screen = On(c, () => c.PointToScreen(At));
			Xdotool(string.Format("mousemove 0 0 sleep 0.2 mousemove {0} {1} click 1", Screen.X, Screen.Y));
		}

		public static void Click(Control c)
		{
			Click(c, On(c, () => new Point(c.Width / 2, c.Height / 2)));
		}

		public static void Click(ToolBar Bar, ToolBarButton Button)
		{
			Rectangle r = On(Bar, () => Button.Rectangle);
			Click(Bar, new Point(r.X + r.Width / 2, r.Y + r.Height / 2));
		}

		public static string Page(string strName, string strHtml)
		{
			Directory.CreateDirectory(Path.GetTempPath());
			string strPath = Path.Combine(Path.GetTempPath(), strName);
			File.WriteAllText(strPath, strHtml);
			return strPath;
		}

		/// <summary>
		/// A browser window with its band, once the band has joined the browser's events and the
		/// page has loaded.
		/// </summary>
		private static bool s_bBrowsed = false;

		public static BrowserWindow Browse(string strURL)
		{
			s_bBrowsed = true;
			BrowserWindow Window = Run(() => BrowserWindow.Open(strURL));
			WaitFor(() => Window.Browser.Connected && (strURL == "" || Window.lbStatus.Text == "Done" || Window.lbStatus.Text.StartsWith("Pop-up") || Window.lbStatus.Text.StartsWith("New")), "the page to load");
			return Window;
		}

		/// <summary>
		/// Fresh settings, licence state and registration file; stops and disposes the windows
		/// of the test before.
		/// </summary>
		public static void Reset()
		{
			// The watcher threads of the bands end within a pass once uninstall is flagged.
			Globals.Globals.fUninstall = true;
			if (s_bBrowsed)
				Thread.Sleep(1500);
			s_bBrowsed = false;
			foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
				On(f, () => f.Dispose());
			Globals.Globals.fUninstall = false;
			Globals.Globals.DeleteSubKey("Software\\RIPPopups");
			Globals.Globals.DeleteSubKey("Software\\Microsoft");
			File.Delete(Globals.Globals.PATH_BasePath + "mcp82.dll");
			File.Delete(Globals.Globals.PATH_BasePath + "Cks.txt");
			if (Directory.Exists(BrowserWindow.RecordFolder))
				Directory.Delete(BrowserWindow.RecordFolder, true);
			Globals.RegisterValues.fRegistered = false;
			Globals.RegisterValues.bFreeVersion = false;
			Globals.RegisterValues.fExpired = false;
			Globals.RegisterValues.bContinue = false;
			Globals.RegisterValues.nTotalUsage = 1;
			Globals.RegisterValues.LastLoaded = DateTime.Now;
			Globals.Globals.g_bReminder = false;
			global::RIPPopUps.RIPPopUps.m_bQuickNavCheck = false;
		}
	}
}
