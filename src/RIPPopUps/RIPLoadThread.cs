using System;
using System.Windows.Forms;
using SHDocVw;
using Globals;

namespace RIPPopUps
{
	public partial class RIPPopUps
	{
		// Started from RipPopup_Load: brings the buttons and counter to the stored state, loads
		// the licence state, joins the browser's events and starts the watcher threads. The
		// licence refresh then runs on the UI thread from StartTimer_Tick.
		private void RIPLoadThread()
		{
			Globals.Globals.g_MyRunningApp = this;

			// The buttons and the counter are brought to the stored state on the UI thread, which
			// lays the toolbar out. BeginInvoke always queues to it: Load runs while the band's
			// handle is still being created, when Mono's Invoke doesn't yet know that thread.
			this.EndInvoke(this.BeginInvoke(new MethodInvoker(delegate
			{
				AllowPopups( Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Action", "AllowPopups", m_fAllowPopups) );
				Sound( Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Action", "SoundOn", m_fSoundOn) );
				RefreshQuickSetSettings( Globals.Globals.GetRegistryBool("Software\\RIPPopups\\Action", "QuickSet", false) );

				m_TotalStoppedPopups = Globals.Globals.GetRegistryDWord("Software\\RIPPopups\\Action", "TotalBlocked", 0);
				UpdateTotalPopupsStopped();

				Privacy.Privacy.UpdateAboutToDelete();
				Cookies.ToolTipText = Privacy.Privacy.m_strAboutToDelete;
			})));

			Globals.Globals.CheckRegAndExpTime();

			m_WebBrowser.NewWindow2 += new DWebBrowserEvents2_NewWindow2EventHandler(BrowserEvent_NewWindow);
			m_WebBrowser.DownloadBegin += new DWebBrowserEvents2_DownloadBeginEventHandler(BrowserEvent_DownloadBegin);
			m_WebBrowser.ProgressChange += new DWebBrowserEvents2_ProgressChangeEventHandler(BrowserEvent_ProgressChange);
			m_WebBrowser.DocumentComplete += new DWebBrowserEvents2_DocumentCompleteEventHandler(BrowserEvent_DocumentComplete);

			StartRegWatcher();

			m_bLoaded = true;
		}
	}
}
