/*
 * Checks the typed key with the shared verifier. A refused key puts a red status line on the form
 * and keeps the dialog open; an accepted key sets the registered flag, refreshes the stored
 * licence state and the toolbar, then closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Globals;

namespace Predefined
{
	/// <summary>
	/// Takes a registration key; an accepted key registers this copy, a refused one is reported on
	/// the form and changes nothing.
	/// </summary>
	public class Registerfrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		public System.Windows.Forms.TextBox txtKey;
		public System.Windows.Forms.Label lbStatus;
		public System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public Registerfrm()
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
			this.label1 = new System.Windows.Forms.Label();
			this.txtKey = new System.Windows.Forms.TextBox();
			this.lbStatus = new System.Windows.Forms.Label();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(224, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Enter your registration key:";
			// 
			// txtKey
			// 
			this.txtKey.Location = new System.Drawing.Point(8, 28);
			this.txtKey.Name = "txtKey";
			this.txtKey.Size = new System.Drawing.Size(224, 20);
			this.txtKey.TabIndex = 1;
			this.txtKey.Text = "";
			// 
			// lbStatus
			// 
			this.lbStatus.ForeColor = System.Drawing.Color.DarkRed;
			this.lbStatus.Location = new System.Drawing.Point(8, 52);
			this.lbStatus.Name = "lbStatus";
			this.lbStatus.Size = new System.Drawing.Size(224, 16);
			this.lbStatus.TabIndex = 2;
			this.lbStatus.Text = "";
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(72, 72);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "Ok";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(156, 72);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			// 
			// Registerfrm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(240, 104);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnCancel,
																		  this.btnOk,
																		  this.lbStatus,
																		  this.txtKey,
																		  this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Registerfrm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Enter Registration Key";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			if( !Globals.Globals.RegVerify(txtKey.Text) )
			{
				lbStatus.Text = "The registration key is not valid.";
				return;
			}

			// The flag is set first, so the refresh calls that follow run with this copy already
			// marked registered.
			RegisterValues.fRegistered = true;
			Globals.Globals.SetCheckRegAndExpTime();
			Globals.Globals.g_MyRunningApp.RefreshRegistrValues();

			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
