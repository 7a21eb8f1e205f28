/*
 * Offers four usage choices as radio buttons and, on load, switches the prompt to expired-trial
 * wording for an expired, unregistered copy. Ok closes the form first and then, for purchase or
 * register, calls the running toolbar's matching menu handler; free and continue are left for the
 * caller to read from the public radio buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Globals;

namespace Predefined
{
	/// <summary>
	/// The usage-state choice: the free version, continue, purchase or register. The caller reads
	/// rdoFree and rdoContinue after ShowDialog; purchase and register go through the toolbar's
	/// menu handlers.
	/// </summary>
	public class Expiredfrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lbMessage;
		public System.Windows.Forms.RadioButton rdoFree;
		public System.Windows.Forms.RadioButton rdoContinue;
		public System.Windows.Forms.RadioButton rdoPurchase;
		public System.Windows.Forms.RadioButton rdoRegister;
		public System.Windows.Forms.Button btnOk;
		private System.ComponentModel.Container components = null;

		public Expiredfrm()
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
			this.lbMessage = new System.Windows.Forms.Label();
			this.rdoFree = new System.Windows.Forms.RadioButton();
			this.rdoContinue = new System.Windows.Forms.RadioButton();
			this.rdoPurchase = new System.Windows.Forms.RadioButton();
			this.rdoRegister = new System.Windows.Forms.RadioButton();
			this.btnOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbMessage
			// 
			this.lbMessage.Location = new System.Drawing.Point(8, 8);
			this.lbMessage.Name = "lbMessage";
			this.lbMessage.Size = new System.Drawing.Size(264, 32);
			this.lbMessage.TabIndex = 0;
			this.lbMessage.Text = "Choose how you want to use RIP Pop-Ups:";
			// 
			// rdoFree
			// 
			this.rdoFree.Location = new System.Drawing.Point(16, 44);
			this.rdoFree.Name = "rdoFree";
			this.rdoFree.Size = new System.Drawing.Size(248, 16);
			this.rdoFree.TabIndex = 1;
			this.rdoFree.Text = "Use the free version";
			// 
			// rdoContinue
			// 
			this.rdoContinue.Location = new System.Drawing.Point(16, 64);
			this.rdoContinue.Name = "rdoContinue";
			this.rdoContinue.Size = new System.Drawing.Size(248, 16);
			this.rdoContinue.TabIndex = 2;
			this.rdoContinue.Text = "Continue with the trial version";
			// 
			// rdoPurchase
			// 
			this.rdoPurchase.Location = new System.Drawing.Point(16, 84);
			this.rdoPurchase.Name = "rdoPurchase";
			this.rdoPurchase.Size = new System.Drawing.Size(248, 16);
			this.rdoPurchase.TabIndex = 3;
			this.rdoPurchase.Text = "Purchase RIP Pop-Ups";
			// 
			// rdoRegister
			// 
			this.rdoRegister.Location = new System.Drawing.Point(16, 104);
			this.rdoRegister.Name = "rdoRegister";
			this.rdoRegister.Size = new System.Drawing.Size(248, 16);
			this.rdoRegister.TabIndex = 4;
			this.rdoRegister.Text = "Enter a registration key";
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(104, 128);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 5;
			this.btnOk.Text = "Ok";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// Expiredfrm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(280, 160);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnOk,
																		  this.rdoRegister,
																		  this.rdoPurchase,
																		  this.rdoContinue,
																		  this.rdoFree,
																		  this.lbMessage});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Expiredfrm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Change Usage State";
			this.Load += new System.EventHandler(this.Expiredfrm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void Expiredfrm_Load(object sender, System.EventArgs e)
		{
			// Both flags are checked: an expired copy that is registered keeps the designer's
			// neutral prompt.
			if( RegisterValues.fExpired && !RegisterValues.fRegistered )
			{
				lbMessage.Text = "Your 30 day trial has expired. Choose how you want to use RIP Pop-Ups:";
			}
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// btnOk sets no DialogResult, so the caller goes by the checked radio button rather
			// than the dialog result.
			this.Close();

			if( rdoPurchase.Checked )
			{
				Globals.Globals.g_MyRunningApp.cmuPurchase_Click(this, e);
			}
			else if( rdoRegister.Checked )
			{
				Globals.Globals.g_MyRunningApp.cmuRegister_Click(this, e);
			}
		}
	}
}
