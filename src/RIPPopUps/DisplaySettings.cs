/*
 * A dialog for choosing which items the main window displays, held as an eleven-character string
 * of '1' and '0' in which character i stands for checkBox(i+1). Load reads the string from
 * DisplayRegString under Software\RIPPopups\Action and ticks the boxes. Apply previews it through
 * RefreshDisplay without saving, and Cancel restores the loaded string only if Apply was used. OK
 * saves the string and refreshes the window. In the free version, boxes 3, 7 and 8 cannot stay
 * checked.
 */
#region Using Directives
using System;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Timers;
using Microsoft.Win32;
#endregion

namespace RIPPopUps
{
	public partial class DisplaySettings : System.Windows.Forms.Form
	{
		#region Local Variables
		/// <summary>
		/// Set by Apply, so Cancel knows the main window may be showing an unsaved string that must
		/// be restored.
		/// </summary>
		private bool m_bApplied = false;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.CheckBox chbExample;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox chbExample2;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Button btnCancel;
		public bool m_bChanged = false;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.CheckBox checkBox3;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.CheckBox checkBox4;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.CheckBox checkBox5;
		private System.Windows.Forms.PictureBox pictureBox5;
		private System.Windows.Forms.CheckBox checkBox6;
		private System.Windows.Forms.PictureBox pictureBox6;
		private System.Windows.Forms.Panel StoppedPanel;
		private Graphical_Digit.SingleDigit StoppedHundreds;
		private Graphical_Digit.SingleDigit StoppedSingle;
		private Graphical_Digit.SingleDigit StoppedTens;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.PictureBox pictureBox9;
		private System.Windows.Forms.CheckBox checkBox7;
		private System.Windows.Forms.PictureBox pictureBox7;
		private System.Windows.Forms.CheckBox checkBox9;
		private System.Windows.Forms.CheckBox checkBox10;
		private System.Windows.Forms.CheckBox checkBox8;
		private System.Windows.Forms.PictureBox pictureBox8;
		private System.Windows.Forms.CheckBox checkBox11;
		private System.Windows.Forms.PictureBox pictureBox10;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lbOptions;
		/// <summary>
		/// String loaded at startup, defaulting to all eleven items shown; Cancel restores the main
		/// window to it.
		/// </summary>
		private StringBuilder m_strDisplayString = new StringBuilder("11111111111");

		private System.ComponentModel.Container components = null;
		#endregion

		#region Constructors
		public DisplaySettings()
		{
			InitializeComponent();
		}
		#endregion

		#region Overrides
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Private Functions
		/// <summary>
		/// The picture boxes copy images from the running app's toolbar image list, so
		/// Globals.g_MyRunningApp must be set before this form loads.
		/// </summary>
		private void DisplaySettings_Load(object sender, System.EventArgs e)
		{
			pictureBox1.Image = Globals.Globals.g_MyRunningApp.ToolbarImages.Images[Globals.Globals.g_MyRunningApp.Popups.ImageIndex];
			pictureBox2.Image = Globals.Globals.g_MyRunningApp.ToolbarImages.Images[Globals.Globals.g_MyRunningApp.SoundOn.ImageIndex];
			pictureBox3.Image = Globals.Globals.g_MyRunningApp.ToolbarImages.Images[Globals.Globals.g_MyRunningApp.SiteOverRide.ImageIndex];
			pictureBox5.Image = Globals.Globals.g_MyRunningApp.ToolbarImages.Images[Globals.Globals.g_MyRunningApp.btnQuickSet.ImageIndex];
			pictureBox6.Image = Globals.Globals.g_MyRunningApp.ToolbarImages.Images[Globals.Globals.g_MyRunningApp.Cookies.ImageIndex];
			pictureBox7.Image = Globals.Globals.g_MyRunningApp.ToolbarImages.Images[Globals.Globals.g_MyRunningApp.btnAddCookie.ImageIndex];
			pictureBox8.Image = Globals.Globals.g_MyRunningApp.ToolbarImages.Images[Globals.Globals.g_MyRunningApp.SoundChangeBtn.ImageIndex];
			pictureBox10.Image = Globals.Globals.g_MyRunningApp.ToolbarImages.Images[Globals.Globals.g_MyRunningApp.Options.ImageIndex];

			StringBuilder strShowValue = new StringBuilder(Globals.Globals.GetRegistryStr(@"Software\RIPPopups\Action", "DisplayRegString", this.m_strDisplayString.ToString()));
			// Only the length is validated; any character other than '1' leaves its box unchecked.
			// A wrong length shows a warning and falls back to all items shown. Boxes are only
			// ever checked here, so an unchecked box depends on the designer's initial state.
			if(strShowValue.Length != 11)
			{
				MessageBox.Show("You should not be screwing with Registry settings!!!");
				strShowValue = new StringBuilder(m_strDisplayString.ToString());
			}
			m_strDisplayString = strShowValue;
			if(strShowValue[0] == '1')
			{
				checkBox1.Checked = true;
			}
			if(strShowValue[1] == '1')
			{
				checkBox2.Checked = true;
			}
			if(strShowValue[2] == '1')
			{
				checkBox3.Checked = true;
			}
			if(strShowValue[3] == '1')
			{
				checkBox4.Checked = true;
			}
			if(strShowValue[4] == '1')
			{
				checkBox5.Checked = true;
			}
			if(strShowValue[5] == '1')
			{
				checkBox6.Checked = true;
			}
			if(strShowValue[6] == '1')
			{
				checkBox7.Checked = true;
			}
			if(strShowValue[7] == '1')
			{
				checkBox8.Checked = true;
			}
			if(strShowValue[8] == '1')
			{
				checkBox9.Checked = true;
			}
			if(strShowValue[9] == '1')
			{
				checkBox10.Checked = true;
			}
			if(strShowValue[10] == '1')
			{
				checkBox11.Checked = true;
			}
		}
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			Globals.Globals.g_MyRunningApp.RefreshDisplay(ConvertToString());
			m_bApplied = true;
		}
		/// <summary>
		/// In the free version, boxes 3, 7 and 8 are cleared before the string is built. Clearing
		/// raises their CheckedChanged handlers, but those act only when a box is checked, so no
		/// message appears. Characters follow box order; for example, all boxes checked except
		/// checkBox2 gives "10111111111".
		/// </summary>
		private string ConvertToString()
		{
			string myStr = "";
			if(Globals.RegisterValues.bFreeVersion)
			{
				checkBox3.Checked = false;
				checkBox7.Checked = false;
				checkBox8.Checked = false;
			}
			myStr += Convert(checkBox1);
			myStr += Convert(checkBox2);
			myStr += Convert(checkBox3);
			myStr += Convert(checkBox4);
			myStr += Convert(checkBox5);
			myStr += Convert(checkBox6);
			myStr += Convert(checkBox7);
			myStr += Convert(checkBox8);
			myStr += Convert(checkBox9);
			myStr += Convert(checkBox10);
			myStr += Convert(checkBox11);
			return myStr;
		}
		private string Convert(System.Windows.Forms.CheckBox myCheckBox)
		{
			if(myCheckBox.Checked)
			{
				return "1";
			}
			else
			{
				return "0";
			}
		}
		/// <summary>
		/// Without a prior Apply, the main window still shows the loaded string, so closing is
		/// enough.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			if(m_bApplied)
			{
				Globals.Globals.g_MyRunningApp.RefreshDisplay(m_strDisplayString.ToString());
			}
			this.Close();
		}
		private void checkBox11_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBox11.Checked)
			{
				lbOptions.Visible = true;
			}
			else
			{
				lbOptions.Visible = false;
			}
		}
		/// <summary>
		/// Saves to the same registry value that Load reads, then refreshes the main window with
		/// it.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			string myStr = ConvertToString();
			Globals.Globals.SetRegistryValue(@"Software\RIPPopups\Action", "DisplayRegString", myStr);
			Globals.Globals.g_MyRunningApp.RefreshDisplay(myStr);
			this.Close();
		}
		#endregion

		#region Event Parameters
		/// <summary>
		/// Unchecking inside the handler raises it again with Checked false, which does nothing, so
		/// the handler does not loop. The handlers for checkBox7 and checkBox8 follow the same
		/// rule.
		/// </summary>
		private void checkBox3_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBox3.Checked)
			{
				if(Globals.RegisterValues.bFreeVersion)
				{
					MessageBox.Show("This is only enabled within the registered version. \r\nRegister to enable the Site Override Feature.", "Registered Feature", MessageBoxButtons.OK, MessageBoxIcon.Information);
					checkBox3.Checked = false;
				}
			}
		}

		private void checkBox7_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBox7.Checked)
			{
				if(Globals.RegisterValues.bFreeVersion)
				{
					MessageBox.Show("This is only enabled within the registered version. \r\nRegister to enable the Don't Delete Selected Cookies Feature.", "Registered Feature", MessageBoxButtons.OK, MessageBoxIcon.Information);
					checkBox7.Checked = false;
				}
			}		
		}

		private void checkBox8_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBox8.Checked)
			{
				if(Globals.RegisterValues.bFreeVersion)
				{
					MessageBox.Show("This is only enabled within the registered version. \r\nRegister to enable the Quick Sound Change Feature.", "Registered Feature", MessageBoxButtons.OK, MessageBoxIcon.Information);
					checkBox8.Checked = false;
				}
			}		
		}
		#endregion

	}
}
