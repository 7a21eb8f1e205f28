/*
 * Confirmation dialog shown before a delete. On load it shows the text held in
 * Privacy.Privacy.m_strAboutToDeleteShort, and m_fContinue records whether Ok was pressed. Ok also
 * saves the warning preference through Globals.Globals.SetRegistryValue.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RIPPopUps;
using Microsoft.Win32;
using Privacy;

namespace RIPPopUps
{
	public class CheckBeforefrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Label lbDelete;
		private System.Windows.Forms.CheckBox chbNoMoreWarnings;

		/// <summary>
		/// Stays false unless Ok is clicked, so closing the window by any other means reads as a
		/// cancel.
		/// </summary>
		public bool m_fContinue = false;
		public bool m_fClose = false;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CheckBeforefrm()
		{
			//
			// Required for Windows Form Designer support
			//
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.chbNoMoreWarnings = new System.Windows.Forms.CheckBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.lbDelete = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(160, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "You are about to delete your:";
			// 
			// chbNoMoreWarnings
			// 
			this.chbNoMoreWarnings.Location = new System.Drawing.Point(8, 137);
			this.chbNoMoreWarnings.Name = "chbNoMoreWarnings";
			this.chbNoMoreWarnings.Size = new System.Drawing.Size(152, 16);
			this.chbNoMoreWarnings.TabIndex = 1;
			this.chbNoMoreWarnings.Text = "Do not ask me this again";
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(88, 160);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(8, 160);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "Ok";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// lbDelete
			// 
			this.lbDelete.Location = new System.Drawing.Point(8, 22);
			this.lbDelete.Name = "lbDelete";
			this.lbDelete.Size = new System.Drawing.Size(168, 114);
			this.lbDelete.TabIndex = 4;
			this.lbDelete.Text = "label2";
			// 
			// CheckBeforefrm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(178, 186);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.lbDelete,
			this.btnOk,
			this.btnCancel,
			this.chbNoMoreWarnings,
			this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "CheckBeforefrm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "You are about to delete";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CheckBeforefrm_Closing);
			this.Load += new System.EventHandler(this.CheckBeforefrm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void CheckBeforefrm_Load(object sender, System.EventArgs e)
		{
			// The description is filled in here, so it is read each time the form loads rather
			// than fixed at design time.
			lbDelete.Text = Privacy.Privacy.m_strAboutToDeleteShort;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			m_fContinue = false;
			Close();
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			m_fContinue = true;
			// Stores Warn as the inverse of the checkbox: ticking "Do not ask me this again" saves
			// false.
			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static", "Warn", !chbNoMoreWarnings.Checked);			
			Close();
		}

		private void CheckBeforefrm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		} 
	}
}
