using System;
using System.Windows.Forms;

namespace Win32
{
	public delegate void KeyBoardProcEventHander(int nCode, IntPtr wParam, IntPtr lParam);
	public delegate void MouseProcEventHandler(int nCode, IntPtr wParam, IntPtr lParam);

	/// <summary>
	/// Keyboard and mouse hook on the browser window that has just loaded: HandleHooks.SetHook
	/// stores it as JustLoadedIE right before it creates the hook. It sees the messages that the
	/// message loop hands on to that window and its child windows and passes them through: the
	/// keyboard event gets the key code in wParam and lParam (negative on key up), the mouse event
	/// gets the mouse message in wParam.
	/// </summary>
	public class Win32Hook : IMessageFilter
	{
		private const int WM_KEYDOWN = 0x100;
		private const int WM_SYSKEYUP = 0x105;
		private const int WM_MOUSEFIRST = 0x200;
		private const int WM_MOUSELAST = 0x20B;

		public event KeyBoardProcEventHander KeyBoardProcEvent;
		public event MouseProcEventHandler MouseProcEvent;

		private IntPtr m_BrowserHwnd = (IntPtr)Globals.Globals.GetRegistryDWord("Software\\RIPPopups\\Static", "JustLoadedIE", 0);

		public Win32Hook()
		{
			Application.AddMessageFilter(this);
		}

		public bool PreFilterMessage(ref Message m)
		{
			Control Target = Control.FromChildHandle(m.HWnd);
			if (Target == null || Target.TopLevelControl == null || Target.TopLevelControl.Handle != m_BrowserHwnd)
			{
				return false;
			}
			if (m.Msg >= WM_KEYDOWN && m.Msg <= WM_SYSKEYUP && KeyBoardProcEvent != null)
			{
				KeyBoardProcEvent(0, m.WParam, m.LParam);
			}
			else if (m.Msg >= WM_MOUSEFIRST && m.Msg <= WM_MOUSELAST && MouseProcEvent != null)
			{
				MouseProcEvent(0, (IntPtr)m.Msg, m.LParam);
			}

			// The messages go on to their windows as before.
			return false;
		}
	}
}
