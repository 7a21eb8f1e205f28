/*
 * Shows a fixed-size dialog with the title from the shared globals and a version line filled in on
 * load; Ok closes it with an OK result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Predefined
{
	/// <summary>
	/// Shows the program's name and version.
	/// </summary>
	public class Aboutfrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lbTitle;
		public System.Windows.Forms.Label lbVersion;
		private System.Windows.Forms.Button btnOk;
		private System.ComponentModel.Container components = null;

		public Aboutfrm()
		{
			InitializeComponent();
		}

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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lbTitle = new System.Windows.Forms.Label();
			this.lbVersion = new System.Windows.Forms.Label();
			this.btnOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbTitle
			// 
			this.lbTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbTitle.Location = new System.Drawing.Point(8, 8);
			this.lbTitle.Name = "lbTitle";
			this.lbTitle.Size = new System.Drawing.Size(224, 24);
			this.lbTitle.TabIndex = 0;
			this.lbTitle.Text = Globals.Globals.g_MsgBoxAppTitle;
			// 
			// lbVersion
			// 
			this.lbVersion.Location = new System.Drawing.Point(8, 40);
			this.lbVersion.Name = "lbVersion";
			this.lbVersion.Size = new System.Drawing.Size(224, 16);
			this.lbVersion.TabIndex = 1;
			this.lbVersion.Text = "Version";
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(80, 64);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "Ok";
			// 
			// Aboutfrm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(240, 96);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnOk,
																		  this.lbVersion,
																		  this.lbTitle});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Aboutfrm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About RIP Pop-Ups";
			this.Load += new System.EventHandler(this.Aboutfrm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void Aboutfrm_Load(object sender, System.EventArgs e)
		{
			// The designer's placeholder "Version" is replaced here, so the label shows the shared
			// product version each time the form loads.
			lbVersion.Text = "Version " + Globals.Globals.myProductVersion;
		}
	}
}
