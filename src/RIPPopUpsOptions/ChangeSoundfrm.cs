/*
 * Shows, previews and changes the sound path stored in the NotifySound registry value under
 * Software\RIPPopups\Static. On load it displays the current path and builds a tree of the sound
 * folder's subfolders and .wav files, recursing through AddDirectory. Each node's ImageIndex marks
 * its kind: 0 is a file whose Tag holds its full path, 1 is a collapsed folder and 2 is an
 * expanded one. The second Play button and the Select button are enabled only while a file node is
 * selected. Select writes that node's path to the registry and then re-reads it for display.
 */
using System;
using System.Drawing;
 
using System.ComponentModel;
using System.Windows.Forms;

namespace RIPPopUpsOptions
{
	public class ChangeSoundfrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button Playbtn;
		private System.Windows.Forms.Label lbCurrentSound;
		private System.Windows.Forms.ToolTip ChangeSoundToolTip;

		private System.Windows.Forms.Label label1; 
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button PlayOtherbtn;
		private System.Windows.Forms.TreeView tvwSounds; 
		private System.Windows.Forms.Button btnClose; 
		private System.Windows.Forms.ImageList ChangeSoundimages;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Button btnSelect;
		private System.Windows.Forms.LinkLabel lnkMoreSounds;
		 
        private System.Windows.Forms.LinkLabel linkLabel1; 
		private System.ComponentModel.IContainer components;

          

	
		public ChangeSoundfrm()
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
			// The tooltip and image list were created on components, so disposing it releases
			// them.
			if( disposing )
			{
				if(components != null)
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ChangeSoundfrm));
			this.lbCurrentSound = new System.Windows.Forms.Label();
			this.Playbtn = new System.Windows.Forms.Button();
			this.ChangeSoundToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.btnSelect = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.tvwSounds = new System.Windows.Forms.TreeView();
			this.ChangeSoundimages = new System.Windows.Forms.ImageList(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.PlayOtherbtn = new System.Windows.Forms.Button();
			this.lnkMoreSounds = new System.Windows.Forms.LinkLabel();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// lbCurrentSound
			// 
			this.lbCurrentSound.Location = new System.Drawing.Point(16, 24);
			this.lbCurrentSound.Name = "lbCurrentSound";
			this.lbCurrentSound.Size = new System.Drawing.Size(320, 16);
			this.lbCurrentSound.TabIndex = 0;
			this.lbCurrentSound.Text = "C:\\Program Files\\RIPPopUps\\Sound\\Lenght Test\\Notify.wavLL";
			this.ChangeSoundToolTip.SetToolTip(this.lbCurrentSound, "Full Path Name");
			// 
			// Playbtn
			// 
			this.Playbtn.Location = new System.Drawing.Point(336, 16);
			this.Playbtn.Name = "Playbtn";
			this.Playbtn.Size = new System.Drawing.Size(48, 24);
			this.Playbtn.TabIndex = 1;
			this.Playbtn.Text = "Play";
			this.Playbtn.Click += new System.EventHandler(this.Playbtn_Click);
			// 
			// btnSelect
			// 
			this.btnSelect.Enabled = false;
			this.btnSelect.Location = new System.Drawing.Point(328, 112);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(56, 24);
			this.btnSelect.TabIndex = 9;
			this.btnSelect.Text = "Select";
			this.ChangeSoundToolTip.SetToolTip(this.btnSelect, "Make this your Blocked Pop-up Sound");
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(328, 392);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(56, 24);
			this.btnClose.TabIndex = 11;
			this.btnClose.Text = "Close";
			this.ChangeSoundToolTip.SetToolTip(this.btnClose, "Make this your Blocked Pop-up Sound");
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// tvwSounds
			// 
			this.tvwSounds.HideSelection = false;
			this.tvwSounds.ImageList = this.ChangeSoundimages;
			this.tvwSounds.Indent = 19;
			this.tvwSounds.Location = new System.Drawing.Point(16, 80);
			this.tvwSounds.Name = "tvwSounds";
			this.tvwSounds.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																				  new System.Windows.Forms.TreeNode("Something", new System.Windows.Forms.TreeNode[] {
																																										  new System.Windows.Forms.TreeNode("Fart")})});
			this.tvwSounds.SelectedImageIndex = 1;
			this.tvwSounds.Size = new System.Drawing.Size(304, 304);
			this.tvwSounds.TabIndex = 3;
			this.tvwSounds.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvwSounds_AfterExpand);
			this.tvwSounds.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.tvwSounds_AfterCollapse);
			this.tvwSounds.DoubleClick += new System.EventHandler(this.tvwSounds_DoubleClick);
			this.tvwSounds.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwSounds_AfterSelect);
			// 
			// ChangeSoundimages
			// 
			this.ChangeSoundimages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.ChangeSoundimages.ImageSize = new System.Drawing.Size(16, 16);
			this.ChangeSoundimages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ChangeSoundimages.ImageStream")));
			this.ChangeSoundimages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(16, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "Currnet Sound:";
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Location = new System.Drawing.Point(5, 48);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(384, 4);
			this.panel1.TabIndex = 5;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(128, 16);
			this.label2.TabIndex = 6;
			this.label2.Text = "Sounds:";
			// 
			// PlayOtherbtn
			// 
			this.PlayOtherbtn.Enabled = false;
			this.PlayOtherbtn.Location = new System.Drawing.Point(328, 80);
			this.PlayOtherbtn.Name = "PlayOtherbtn";
			this.PlayOtherbtn.Size = new System.Drawing.Size(56, 24);
			this.PlayOtherbtn.TabIndex = 7;
			this.PlayOtherbtn.Text = "Play";
			this.PlayOtherbtn.Click += new System.EventHandler(this.PlayOtherbtn_Click);
			// 
			// lnkMoreSounds
			// 
			this.lnkMoreSounds.Location = new System.Drawing.Point(16, 400);
			this.lnkMoreSounds.Name = "lnkMoreSounds";
			this.lnkMoreSounds.Size = new System.Drawing.Size(160, 16);
			this.lnkMoreSounds.TabIndex = 10;
			this.lnkMoreSounds.TabStop = true;
			this.lnkMoreSounds.Text = "Check For More Free Sounds";
			this.lnkMoreSounds.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkMoreSounds_LinkClicked);
			// 
			// linkLabel1
			// 
			this.linkLabel1.Location = new System.Drawing.Point(208, 400);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(119, 16);
			this.linkLabel1.TabIndex = 12;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Add Your Own Sounds";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// ChangeSoundfrm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(394, 426);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lnkMoreSounds);
			this.Controls.Add(this.btnSelect);
			this.Controls.Add(this.PlayOtherbtn);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tvwSounds);
			this.Controls.Add(this.lbCurrentSound);
			this.Controls.Add(this.Playbtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ChangeSoundfrm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Change Blocked Pop-up Sound";
			this.Load += new System.EventHandler(this.ChangeSoundfrm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region Form Load

		/// <summary>
		/// The label and the tree are filled independently; both read the same sound folder path.
		/// </summary>
		private void ChangeSoundfrm_Load(object sender, System.EventArgs e)
		{
			RefreshCurrentSound();
			RefreshSoundTreeView();
		}

		#endregion

		#region Refresh

		private void RefreshCurrentSound()
		{
			// The third argument is the sound folder's Notify.wav, built from the same path the
			// tree uses.
			string strCurrentSound = Globals.Globals.GetRegistryStr("Software\\RIPPopups\\Static", "NotifySound", Globals.Globals.PATH_SoundPath + "Notify.wav");
			  
			if (System.IO.File.Exists(strCurrentSound))
			{
				ChangeSoundToolTip.SetToolTip(lbCurrentSound, strCurrentSound);
				// Long paths keep only their tail. For example, a 60-character path shows as "..."
				// plus its last 52 characters, 55 in all; a 54-character path is shown whole.
				if (strCurrentSound.Length < 55)
				{
				    lbCurrentSound.Text = strCurrentSound;
				}
				else
				{
					lbCurrentSound.Text = "..." + strCurrentSound.Substring(strCurrentSound.Length -52, 52);
				}
			} 
			else
			{
				// Clearing the tooltip stops a full path left over from an earlier refresh from
				// still showing.
				ChangeSoundToolTip.SetToolTip(lbCurrentSound, null);
				lbCurrentSound.Text = "No File";
			}
		}

		private void RefreshSoundTreeView()
		{
			tvwSounds.Nodes.Clear();
			// No node is selected any more, so there is nothing to play or select.
			PlayOtherbtn.Enabled = false;
			btnSelect.Enabled = false;

			// With no sound folder the tree stays empty and both buttons stay disabled.
			if (System.IO.Directory.Exists(Globals.Globals.PATH_SoundPath) == false)
			{
				return;
			}
 
            string[] dirs = System.IO.Directory.GetDirectories(Globals.Globals.PATH_SoundPath);
			// Folders are added before files, so they list first at each level.
			foreach (string dir in dirs)
			{
				// FileInfo is used on a directory path only to take its last segment through Name.
				System.IO.FileInfo directory = new System.IO.FileInfo(dir);
				TreeNode node = tvwSounds.Nodes.Add(directory.Name);   
				node.ImageIndex = 1;
				node.SelectedImageIndex = 1;
				AddDirectory(dir, node);   
			}

			string[] files = System.IO.Directory.GetFiles(Globals.Globals.PATH_SoundPath, "*.wav");
			foreach (string file in files)
			{
				System.IO.FileInfo info = new System.IO.FileInfo(file);
				// Dropping four characters removes ".wav", so "Ding.wav" becomes "Ding".
				TreeNode node = tvwSounds.Nodes.Add(info.Name.Substring(0, info.Name.Length - 4));
				node.ImageIndex = 0;
				node.SelectedImageIndex = 0;
				// Only file nodes get a Tag, which lets the play handler ignore folders.
				node.Tag = file;
			}
		}

		/// <summary>
		/// Repeats the top-level pass one level down, recursing depth-first into each subfolder
		/// before listing that folder's files.
		/// </summary>
		private void AddDirectory(string strBaseDirectory, TreeNode BaseTreeNode)
		{
			string[] dirs = System.IO.Directory.GetDirectories(strBaseDirectory);
			foreach (string dir in dirs)
			{
				System.IO.FileInfo directory = new System.IO.FileInfo(dir);
				TreeNode node = BaseTreeNode.Nodes.Add(directory.Name);   
				node.ImageIndex = 1;
				node.SelectedImageIndex = 1;
				AddDirectory(dir, node);   
			}

			string[] files = System.IO.Directory.GetFiles(strBaseDirectory, "*.wav");
			foreach (string file in files)
			{
				System.IO.FileInfo info = new System.IO.FileInfo(file);
				TreeNode node = BaseTreeNode.Nodes.Add(info.Name.Substring(0, info.Name.Length - 4));
				node.ImageIndex = 0;
				node.SelectedImageIndex = 0;
				node.Tag = file;
			}
		}

		#endregion

		#region Buttons

		/// <summary>
		/// Plays the saved sound whatever is selected in the tree; a false result from PlayMySound
		/// brings up the message.
		/// </summary>
		private void Playbtn_Click(object sender, System.EventArgs e)
		{
			string strCurrentSound = Globals.Globals.GetRegistryStr("Software\\RIPPopups\\Static", "NotifySound", Globals.Globals.PATH_SoundPath + "Notify.wav");

			if (Globals.Globals.PlayMySound(strCurrentSound) == false)
			{
				System.Windows.Forms.MessageBox.Show(this, "The blocked pop-up notify sound '" + strCurrentSound + "' no longer exists. \nYou will need to change the sound.", "RIP Pop-Ups Notify Sound Missing");
			}
		}

		private void PlayOtherbtn_Click(object sender, System.EventArgs e)
		{
			if (tvwSounds.SelectedNode == null)
				return;

			if (tvwSounds.SelectedNode.Tag == null)
				return;

			string strSound = (string)tvwSounds.SelectedNode.Tag;

			if (Globals.Globals.PlayMySound(strSound) == false)
			{
				System.Windows.Forms.MessageBox.Show(this, "The blocked pop-up notify sound '" + strSound + "' no longer exists.", "RIP Pop-Ups Notify Sound Missing");
				// Rebuilding drops the vanished file from the tree, and it also clears the
				// selection and disables both buttons.
				RefreshSoundTreeView();
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void tvwSounds_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{ 
			// ImageIndex 0 identifies file nodes, since folder nodes only ever get 1 or 2.
			if ((tvwSounds.SelectedNode != null) && (tvwSounds.SelectedNode.ImageIndex == 0))
			{
				PlayOtherbtn.Enabled = true;
				btnSelect.Enabled = true;
			}
			else
			{
				PlayOtherbtn.Enabled = false;
				btnSelect.Enabled = false;
			}
		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			// Relies on this button being enabled only for a file node, so SelectedNode and its
			// Tag are set here.
			Globals.Globals.SetRegistryValue("Software\\RIPPopups\\Static", "NotifySound", (string)tvwSounds.SelectedNode.Tag);
			RefreshCurrentSound();
		}

		#endregion

		#region TreeView Events

		private void tvwSounds_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Folder nodes switch between image 1 when collapsed and image 2 when expanded.
			e.Node.ImageIndex = 1;
			e.Node.SelectedImageIndex = 1; 
		}

		private void tvwSounds_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			e.Node.ImageIndex = 2;
			e.Node.SelectedImageIndex = 2;
		}

		#endregion

		#region Links

		private void lnkMoreSounds_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The product version is appended as a query parameter.
			Globals.Globals.LaunchIE("http://www.popup-tools.example/RIPPopUps?Interest=Sound&vs=" + Globals.Globals.myProductVersion);
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Creating the folder first gives the launch an existing path. New files appear only
			// after the tree is rebuilt, for example on the next load.
			if (System.IO.Directory.Exists(Globals.Globals.PATH_SoundPath) == false)
			{
				System.IO.Directory.CreateDirectory(Globals.Globals.PATH_SoundPath);
			}

			Globals.Globals.LaunchIE(Globals.Globals.PATH_SoundPath);
		}

		#endregion	

		private void tvwSounds_DoubleClick(object sender, System.EventArgs e)
		{
			// Reusing the play handler means its null and Tag checks make double-clicking a folder
			// play nothing.
			PlayOtherbtn_Click(sender, e);
		}

		
	}
}
