/*
 * Lets the user pick a digit colour and a background colour, shown on two swatch panels and on a
 * one-digit SingleDigit preview. On load, each colour is read from the registry under the Action
 * settings key, with the Counters default passed to both the reader and ColorParser. The two links
 * open the shared ColorDialog, and an OK result changes only the swatch and the preview. Apply
 * writes both swatch colours to the registry as ARGB integers, and Cancel closes without writing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Graphical_Digit;

namespace RIPPopUpsOptions
{
	public class ChangeColorfrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel pnlFGColor;
		private System.Windows.Forms.Panel pnlBGColor;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.LinkLabel lnkFGColor;
        private System.Windows.Forms.LinkLabel lnkBGColor;
		private System.Windows.Forms.ColorDialog colorDialog;
		private SingleDigit DemoDigit;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ChangeColorfrm()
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
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.btnApply = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pnlFGColor = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.pnlBGColor = new System.Windows.Forms.Panel();
			this.lnkFGColor = new System.Windows.Forms.LinkLabel();
			this.lnkBGColor = new System.Windows.Forms.LinkLabel();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.DemoDigit = new Graphical_Digit.SingleDigit();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnApply
			// 
			this.btnApply.Location = new System.Drawing.Point(8, 56);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(48, 24);
			this.btnApply.TabIndex = 1;
			this.btnApply.Text = "Appy";
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(72, 56);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(48, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.pnlFGColor});
			this.panel1.Location = new System.Drawing.Point(8, 8);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(16, 16);
			this.panel1.TabIndex = 3;
			// 
			// pnlFGColor
			// 
			this.pnlFGColor.BackColor = System.Drawing.SystemColors.Menu;
			this.pnlFGColor.DockPadding.All = 2;
			this.pnlFGColor.Location = new System.Drawing.Point(1, 1);
			this.pnlFGColor.Name = "pnlFGColor";
			this.pnlFGColor.Size = new System.Drawing.Size(14, 14);
			this.pnlFGColor.TabIndex = 0;
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panel3.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.pnlBGColor});
			this.panel3.Location = new System.Drawing.Point(8, 32);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(16, 16);
			this.panel3.TabIndex = 4;
			// 
			// pnlBGColor
			// 
			this.pnlBGColor.BackColor = System.Drawing.SystemColors.Menu;
			this.pnlBGColor.DockPadding.All = 2;
			this.pnlBGColor.Location = new System.Drawing.Point(1, 1);
			this.pnlBGColor.Name = "pnlBGColor";
			this.pnlBGColor.Size = new System.Drawing.Size(14, 14);
			this.pnlBGColor.TabIndex = 0;
			// 
			// lnkFGColor
			// 
			this.lnkFGColor.ActiveLinkColor = System.Drawing.Color.DarkBlue;
			this.lnkFGColor.LinkColor = System.Drawing.Color.DarkBlue;
			this.lnkFGColor.Location = new System.Drawing.Point(24, 8);
			this.lnkFGColor.Name = "lnkFGColor";
			this.lnkFGColor.Size = new System.Drawing.Size(64, 16);
			this.lnkFGColor.TabIndex = 5;
			this.lnkFGColor.TabStop = true;
			this.lnkFGColor.Text = "Digit Color";
			this.lnkFGColor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkFGColor_LinkClicked);
			// 
			// lnkBGColor
			// 
			this.lnkBGColor.ActiveLinkColor = System.Drawing.Color.DarkBlue;
			this.lnkBGColor.LinkColor = System.Drawing.Color.DarkBlue;
			this.lnkBGColor.Location = new System.Drawing.Point(24, 32);
			this.lnkBGColor.Name = "lnkBGColor";
			this.lnkBGColor.Size = new System.Drawing.Size(100, 16);
			this.lnkBGColor.TabIndex = 6;
			this.lnkBGColor.TabStop = true;
			this.lnkBGColor.Text = "Back Ground Color";
			this.lnkBGColor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBGColor_LinkClicked);
			// 
			// colorDialog
			// 
			this.colorDialog.AnyColor = true;
			this.colorDialog.Color = System.Drawing.SystemColors.Control;
			this.colorDialog.FullOpen = true;
			// 
			// DemoDigit
			// 
			this.DemoDigit.BackColor = System.Drawing.SystemColors.Control;
			this.DemoDigit.bgColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.DemoDigit.DigitPlaceHolder = ((System.Int64)(1));
			this.DemoDigit.fgColor = System.Drawing.Color.Navy;
			this.DemoDigit.Location = new System.Drawing.Point(104, 8);
			this.DemoDigit.Name = "DemoDigit";
			this.DemoDigit.Number = ((System.Int64)(1));
			this.DemoDigit.NumberStr = "1";
			this.DemoDigit.Size = new System.Drawing.Size(8, 15);
			this.DemoDigit.TabIndex = 7;
			// 
			// ChangeColorfrm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(128, 88);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.DemoDigit,
																		  this.lnkBGColor,
																		  this.lnkFGColor,
																		  this.panel3,
																		  this.panel1,
																		  this.btnCancel,
																		  this.btnApply});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "ChangeColorfrm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Change Color";
			this.Load += new System.EventHandler(this.ChangeColorfrm_Load);
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void ChangeColorfrm_Load(object sender, System.EventArgs e)
		{
			// The swatch panels hold the pending choice that Apply later saves.
			pnlFGColor.BackColor = Globals.Globals.ColorParser(Globals.Globals.GetRegistryDWord("Software\\RIPPopups\\Action\\Settings","FGColor", Globals.Counters.FGColor),Globals.Counters.FGColor);
			pnlBGColor.BackColor= Globals.Globals.ColorParser(Globals.Globals.GetRegistryDWord("Software\\RIPPopups\\Action\\Settings","BGColor",Globals.Counters.BGColor),Globals.Counters.BGColor);
			// The preview starts out matching the swatches.
			DemoDigit.fgColor    = pnlFGColor.BackColor;
			DemoDigit.bgColor    = pnlBGColor.BackColor;
			// CustomColors hands out a copy, so the colours are set as a whole array.
			colorDialog.CustomColors = new int[] { Globals.Counters.FGColor, Globals.Counters.BGColor };
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnApply_Click(object sender, System.EventArgs e)
		{
			// Both colours are always written, even if only one was changed, and they are
			// converted with ToArgb so alpha is kept.
			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Action\\Settings","FGColor", pnlFGColor.BackColor.ToArgb());
			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Action\\Settings","BGColor",pnlBGColor.BackColor.ToArgb());
			this.Close();
		}

		private void lnkFGColor_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The dialog starts from the saved colour, not the swatch, so a colour picked but not
			// yet applied is not preselected when the dialog is reopened.
			colorDialog.Color = Globals.Globals.ColorParser(Globals.Globals.GetRegistryDWord("Software\\RIPPopups\\Action\\Settings","FGColor", Globals.Counters.FGColor), Globals.Counters.FGColor);
			int[] CustomColors = colorDialog.CustomColors;
			CustomColors.SetValue(11111111,1);
			colorDialog.CustomColors = CustomColors;
			DialogResult result = colorDialog.ShowDialog();
			if (result == DialogResult.OK) 
			{       
				this.DemoDigit.fgColor=colorDialog.Color;
				pnlFGColor.BackColor = colorDialog.Color;
				// Repaints the form so the preview digit redraws in the new colour.
				this.Refresh();
			}
		}

		private void lnkBGColor_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// As with the digit colour, this starts from the saved value rather than the pending
			// swatch.
			colorDialog.Color = Globals.Globals.ColorParser(Globals.Globals.GetRegistryDWord("Software\\RIPPopups\\Action\\Settings","BGColor", Globals.Counters.BGColor), Globals.Counters.BGColor);
			int[] CustomColors = colorDialog.CustomColors;
			// Custom slot 1 is reset to the default background colour before each showing.
			CustomColors[1]= Globals.Counters.BGColor;
			colorDialog.CustomColors = CustomColors;
			DialogResult result = colorDialog.ShowDialog();
			if (result == DialogResult.OK) 
			{
				this.DemoDigit.bgColor=colorDialog.Color;
				pnlBGColor.BackColor = colorDialog.Color;
				this.Refresh();
			}
		}
	}
}
