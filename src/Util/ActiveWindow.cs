using System;
using System.Windows.Forms;

namespace Util.Windows.Forms
{
	/// <summary>
	/// The active top-level window; its Handle is zero when none of this program's windows is
	/// active.
	/// </summary>
	public class ActiveWindow : IWin32Window
	{
		public static ActiveWindow Active
		{
			get { return new ActiveWindow(); }
		}

		public IntPtr Handle
		{
			get
			{
				Form ActiveForm = Form.ActiveForm;
				return (ActiveForm == null) ? IntPtr.Zero : ActiveForm.Handle;
			}
		}
	}
}
