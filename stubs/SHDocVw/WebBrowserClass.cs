// Stand-in for SHDocVw, the browser's object model (COM, not to be had here): the browser object
// a band is handed, with the events the toolbar listens to under SHDocVw's delegate names. The
// host (stubs/iexplore) raises the events through the On... methods, as the browser does inside.
using System;

namespace SHDocVw
{
	public delegate void DWebBrowserEvents2_NewWindow2EventHandler(ref object ppDisp, ref bool Cancel);
	public delegate void DWebBrowserEvents2_DocumentCompleteEventHandler(object pDisp, ref object URL);
	public delegate void DWebBrowserEvents2_DownloadBeginEventHandler();
	public delegate void DWebBrowserEvents2_ProgressChangeEventHandler(int Progress, int ProgressMax);

	public class WebBrowserClass
	{
		private int m_nHWND;
		private string m_strLocationURL = "";

		public event DWebBrowserEvents2_NewWindow2EventHandler NewWindow2;
		public event DWebBrowserEvents2_DocumentCompleteEventHandler DocumentComplete;
		public event DWebBrowserEvents2_DownloadBeginEventHandler DownloadBegin;
		public event DWebBrowserEvents2_ProgressChangeEventHandler ProgressChange;

		public WebBrowserClass(int nHWND)
		{
			m_nHWND = nHWND;
		}

		/// <summary>
		/// The browser window's handle.
		/// </summary>
		public int HWND { get { return m_nHWND; } }
		public string LocationURL { get { return m_strLocationURL; } set { m_strLocationURL = value; } }

		/// <summary>
		/// True once a band has joined the browser's events.
		/// </summary>
		public bool Connected { get { return DocumentComplete != null; } }

		/// <summary>
		/// Asks the listeners before a new window opens; returns true when it may open.
		/// </summary>
		public bool OnNewWindow2()
		{
			object ppDisp = null;
			bool bCancel = false;
			if (NewWindow2 != null)
				NewWindow2(ref ppDisp, ref bCancel);
			return !bCancel;
		}

		public void OnDownloadBegin()
		{
			if (DownloadBegin != null)
				DownloadBegin();
		}

		public void OnProgressChange(int nProgress, int nProgressMax)
		{
			if (ProgressChange != null)
				ProgressChange(nProgress, nProgressMax);
		}

		public void OnDocumentComplete(string strURL)
		{
			object URL = strURL;
			if (DocumentComplete != null)
				DocumentComplete(this, ref URL);
		}
	}
}
