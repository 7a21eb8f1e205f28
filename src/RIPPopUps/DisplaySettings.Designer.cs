namespace RIPPopUps
{
	public partial class DisplaySettings
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.chbExample = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.chbExample2 = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.checkBox3 = new System.Windows.Forms.CheckBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.checkBox4 = new System.Windows.Forms.CheckBox();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.checkBox5 = new System.Windows.Forms.CheckBox();
			this.pictureBox5 = new System.Windows.Forms.PictureBox();
			this.checkBox6 = new System.Windows.Forms.CheckBox();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.checkBox7 = new System.Windows.Forms.CheckBox();
			this.pictureBox7 = new System.Windows.Forms.PictureBox();
			this.checkBox8 = new System.Windows.Forms.CheckBox();
			this.pictureBox8 = new System.Windows.Forms.PictureBox();
			this.checkBox9 = new System.Windows.Forms.CheckBox();
			this.pictureBox9 = new System.Windows.Forms.PictureBox();
			this.checkBox10 = new System.Windows.Forms.CheckBox();
			this.checkBox11 = new System.Windows.Forms.CheckBox();
			this.pictureBox10 = new System.Windows.Forms.PictureBox();
			this.StoppedPanel = new System.Windows.Forms.Panel();
			this.StoppedHundreds = new Graphical_Digit.SingleDigit();
			this.StoppedTens = new Graphical_Digit.SingleDigit();
			this.StoppedSingle = new Graphical_Digit.SingleDigit();
			this.lbOptions = new System.Windows.Forms.Label();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.StoppedPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(232, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Choose the buttons the toolbar shows:";
			// 
			// chbExample
			// 
			this.chbExample.Checked = true;
			this.chbExample.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbExample.Enabled = false;
			this.chbExample.Location = new System.Drawing.Point(8, 28);
			this.chbExample.Name = "chbExample";
			this.chbExample.Size = new System.Drawing.Size(16, 16);
			this.chbExample.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(28, 28);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "= shown";
			// 
			// chbExample2
			// 
			this.chbExample2.Enabled = false;
			this.chbExample2.Location = new System.Drawing.Point(104, 28);
			this.chbExample2.Name = "chbExample2";
			this.chbExample2.Size = new System.Drawing.Size(16, 16);
			this.chbExample2.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(124, 28);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "= hidden";
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(8, 52);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(160, 20);
			this.checkBox1.TabIndex = 5;
			this.checkBox1.Text = "Allow / block pop-ups";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(176, 54);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(16, 16);
			this.pictureBox1.TabIndex = 6;
			this.pictureBox1.TabStop = false;
			// 
			// checkBox2
			// 
			this.checkBox2.Location = new System.Drawing.Point(8, 74);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(160, 20);
			this.checkBox2.TabIndex = 7;
			this.checkBox2.Text = "Sound on / off";
			// 
			// pictureBox2
			// 
			this.pictureBox2.Location = new System.Drawing.Point(176, 76);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(16, 16);
			this.pictureBox2.TabIndex = 8;
			this.pictureBox2.TabStop = false;
			// 
			// checkBox3
			// 
			this.checkBox3.Location = new System.Drawing.Point(8, 96);
			this.checkBox3.Name = "checkBox3";
			this.checkBox3.Size = new System.Drawing.Size(160, 20);
			this.checkBox3.TabIndex = 9;
			this.checkBox3.Text = "Site override";
			this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
			// 
			// pictureBox3
			// 
			this.pictureBox3.Location = new System.Drawing.Point(176, 98);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(16, 16);
			this.pictureBox3.TabIndex = 10;
			this.pictureBox3.TabStop = false;
			// 
			// checkBox4
			// 
			this.checkBox4.Location = new System.Drawing.Point(8, 118);
			this.checkBox4.Name = "checkBox4";
			this.checkBox4.Size = new System.Drawing.Size(160, 20);
			this.checkBox4.TabIndex = 11;
			this.checkBox4.Text = "Separator";
			// 
			// pictureBox4
			// 
			this.pictureBox4.Location = new System.Drawing.Point(176, 120);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(16, 16);
			this.pictureBox4.TabIndex = 12;
			this.pictureBox4.TabStop = false;
			// 
			// checkBox5
			// 
			this.checkBox5.Location = new System.Drawing.Point(8, 140);
			this.checkBox5.Name = "checkBox5";
			this.checkBox5.Size = new System.Drawing.Size(160, 20);
			this.checkBox5.TabIndex = 13;
			this.checkBox5.Text = "Quick Set";
			// 
			// pictureBox5
			// 
			this.pictureBox5.Location = new System.Drawing.Point(176, 142);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new System.Drawing.Size(16, 16);
			this.pictureBox5.TabIndex = 14;
			this.pictureBox5.TabStop = false;
			// 
			// checkBox6
			// 
			this.checkBox6.Location = new System.Drawing.Point(8, 162);
			this.checkBox6.Name = "checkBox6";
			this.checkBox6.Size = new System.Drawing.Size(160, 20);
			this.checkBox6.TabIndex = 15;
			this.checkBox6.Text = "Privacy delete";
			// 
			// pictureBox6
			// 
			this.pictureBox6.Location = new System.Drawing.Point(176, 164);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(16, 16);
			this.pictureBox6.TabIndex = 16;
			this.pictureBox6.TabStop = false;
			// 
			// checkBox7
			// 
			this.checkBox7.Location = new System.Drawing.Point(8, 184);
			this.checkBox7.Name = "checkBox7";
			this.checkBox7.Size = new System.Drawing.Size(160, 20);
			this.checkBox7.TabIndex = 17;
			this.checkBox7.Text = "Keep cookies";
			this.checkBox7.CheckedChanged += new System.EventHandler(this.checkBox7_CheckedChanged);
			// 
			// pictureBox7
			// 
			this.pictureBox7.Location = new System.Drawing.Point(176, 186);
			this.pictureBox7.Name = "pictureBox7";
			this.pictureBox7.Size = new System.Drawing.Size(16, 16);
			this.pictureBox7.TabIndex = 18;
			this.pictureBox7.TabStop = false;
			// 
			// checkBox8
			// 
			this.checkBox8.Location = new System.Drawing.Point(8, 206);
			this.checkBox8.Name = "checkBox8";
			this.checkBox8.Size = new System.Drawing.Size(160, 20);
			this.checkBox8.TabIndex = 19;
			this.checkBox8.Text = "Sound changer";
			this.checkBox8.CheckedChanged += new System.EventHandler(this.checkBox8_CheckedChanged);
			// 
			// pictureBox8
			// 
			this.pictureBox8.Location = new System.Drawing.Point(176, 208);
			this.pictureBox8.Name = "pictureBox8";
			this.pictureBox8.Size = new System.Drawing.Size(16, 16);
			this.pictureBox8.TabIndex = 20;
			this.pictureBox8.TabStop = false;
			// 
			// checkBox9
			// 
			this.checkBox9.Location = new System.Drawing.Point(8, 228);
			this.checkBox9.Name = "checkBox9";
			this.checkBox9.Size = new System.Drawing.Size(160, 20);
			this.checkBox9.TabIndex = 21;
			this.checkBox9.Text = "Blocked counter";
			// 
			// pictureBox9
			// 
			this.pictureBox9.Location = new System.Drawing.Point(176, 230);
			this.pictureBox9.Name = "pictureBox9";
			this.pictureBox9.Size = new System.Drawing.Size(16, 16);
			this.pictureBox9.Visible = false;
			this.pictureBox9.TabIndex = 22;
			this.pictureBox9.TabStop = false;
			// 
			// checkBox10
			// 
			this.checkBox10.Location = new System.Drawing.Point(8, 250);
			this.checkBox10.Name = "checkBox10";
			this.checkBox10.Size = new System.Drawing.Size(160, 20);
			this.checkBox10.TabIndex = 23;
			this.checkBox10.Text = "Options separator";
			// 
			// checkBox11
			// 
			this.checkBox11.Location = new System.Drawing.Point(8, 272);
			this.checkBox11.Name = "checkBox11";
			this.checkBox11.Size = new System.Drawing.Size(160, 20);
			this.checkBox11.TabIndex = 24;
			this.checkBox11.Text = "Options text";
			this.checkBox11.CheckedChanged += new System.EventHandler(this.checkBox11_CheckedChanged);
			// 
			// pictureBox10
			// 
			this.pictureBox10.Location = new System.Drawing.Point(176, 274);
			this.pictureBox10.Name = "pictureBox10";
			this.pictureBox10.Size = new System.Drawing.Size(16, 16);
			this.pictureBox10.TabIndex = 25;
			this.pictureBox10.TabStop = false;
			// 
			// StoppedHundreds
			// 
			this.StoppedHundreds.bgColor = System.Drawing.SystemColors.Control;
			this.StoppedHundreds.DigitPlaceHolder = ((long)(100));
			this.StoppedHundreds.fgColor = System.Drawing.Color.Navy;
			this.StoppedHundreds.Location = new System.Drawing.Point(1, 1);
			this.StoppedHundreds.Name = "StoppedHundreds";
			this.StoppedHundreds.Number = ((long)(0));
			this.StoppedHundreds.Size = new System.Drawing.Size(8, 15);
			this.StoppedHundreds.TabIndex = 26;
			// 
			// StoppedTens
			// 
			this.StoppedTens.bgColor = System.Drawing.SystemColors.Control;
			this.StoppedTens.DigitPlaceHolder = ((long)(10));
			this.StoppedTens.fgColor = System.Drawing.Color.Navy;
			this.StoppedTens.Location = new System.Drawing.Point(11, 1);
			this.StoppedTens.Name = "StoppedTens";
			this.StoppedTens.Number = ((long)(0));
			this.StoppedTens.Size = new System.Drawing.Size(8, 15);
			this.StoppedTens.TabIndex = 27;
			// 
			// StoppedSingle
			// 
			this.StoppedSingle.bgColor = System.Drawing.SystemColors.Control;
			this.StoppedSingle.DigitPlaceHolder = ((long)(1));
			this.StoppedSingle.fgColor = System.Drawing.Color.Navy;
			this.StoppedSingle.Location = new System.Drawing.Point(21, 1);
			this.StoppedSingle.Name = "StoppedSingle";
			this.StoppedSingle.Number = ((long)(0));
			this.StoppedSingle.Size = new System.Drawing.Size(8, 15);
			this.StoppedSingle.TabIndex = 28;
			// 
			// StoppedPanel
			// 
			this.StoppedPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.StoppedHundreds,
			this.StoppedTens,
			this.StoppedSingle});
			this.StoppedPanel.Location = new System.Drawing.Point(176, 229);
			this.StoppedPanel.Name = "StoppedPanel";
			this.StoppedPanel.Size = new System.Drawing.Size(30, 17);
			this.StoppedPanel.TabIndex = 29;
			// 
			// lbOptions
			// 
			this.lbOptions.Location = new System.Drawing.Point(196, 276);
			this.lbOptions.Name = "lbOptions";
			this.lbOptions.Size = new System.Drawing.Size(48, 16);
			this.lbOptions.TabIndex = 30;
			this.lbOptions.Text = "Options";
			this.lbOptions.Visible = false;
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(8, 302);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 31;
			this.btnOk.Text = "Ok";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnApply
			// 
			this.btnApply.Location = new System.Drawing.Point(88, 302);
			this.btnApply.Name = "btnApply";
			this.btnApply.TabIndex = 32;
			this.btnApply.Text = "Apply";
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(168, 302);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 33;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// DisplaySettings
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(256, 334);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.btnCancel,
			this.btnApply,
			this.btnOk,
			this.lbOptions,
			this.StoppedPanel,
			this.pictureBox10,
			this.checkBox11,
			this.checkBox10,
			this.pictureBox9,
			this.checkBox9,
			this.pictureBox8,
			this.checkBox8,
			this.pictureBox7,
			this.checkBox7,
			this.pictureBox6,
			this.checkBox6,
			this.pictureBox5,
			this.checkBox5,
			this.pictureBox4,
			this.checkBox4,
			this.pictureBox3,
			this.checkBox3,
			this.pictureBox2,
			this.checkBox2,
			this.pictureBox1,
			this.checkBox1,
			this.label3,
			this.chbExample2,
			this.label2,
			this.chbExample,
			this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DisplaySettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Change Display Settings";
			this.Load += new System.EventHandler(this.DisplaySettings_Load);
			this.StoppedPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
