using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Musin {
	public partial class MainForm {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

    #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent () {
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
          this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
          this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
          this.indexFoldersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.reindexFoldersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
          this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
          this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
          this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
          this.searchBox = new System.Windows.Forms.TextBox();
          this.musinPicture = new System.Windows.Forms.PictureBox();
          this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
          this.searchResultsBox = new System.Windows.Forms.ListBox();
          this.searchingTimer = new System.Windows.Forms.Timer(this.components);
          this.hotkey = new MCLHotkey.SystemWideHotkeyComponent(this.components);
          this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
          this.awayMonitor = new BramedorSoftware.Controls.Options.AwayMonitor(this.components);
          this.contextMenu.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.musinPicture)).BeginInit();
          this.SuspendLayout();
          // 
          // contextMenu
          // 
          this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.searchToolStripMenuItem,
            this.toolStripSeparator3,
            this.indexFoldersToolStripMenuItem,
            this.reindexFoldersToolStripMenuItem,
            this.toolStripSeparator1,
            this.optionsToolStripMenuItem,
            this.toolStripSeparator4,
            this.aboutToolStripMenuItem,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
          this.contextMenu.Name = "contextMenu";
          this.contextMenu.Size = new System.Drawing.Size(163, 160);
          // 
          // searchToolStripMenuItem
          // 
          this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
          this.searchToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
          this.searchToolStripMenuItem.Text = "&Search";
          this.searchToolStripMenuItem.Click += new System.EventHandler(this.searchToolStripMenuItem_Click);
          // 
          // toolStripSeparator3
          // 
          this.toolStripSeparator3.Name = "toolStripSeparator3";
          this.toolStripSeparator3.Size = new System.Drawing.Size(159, 6);
          // 
          // indexFoldersToolStripMenuItem
          // 
          this.indexFoldersToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("indexFoldersToolStripMenuItem.Image")));
          this.indexFoldersToolStripMenuItem.Name = "indexFoldersToolStripMenuItem";
          this.indexFoldersToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
          this.indexFoldersToolStripMenuItem.Text = "Add Folder...";
          this.indexFoldersToolStripMenuItem.Click += new System.EventHandler(this.indexFoldersToolStripMenuItem_Click);
          // 
          // reindexFoldersToolStripMenuItem
          // 
          this.reindexFoldersToolStripMenuItem.Name = "reindexFoldersToolStripMenuItem";
          this.reindexFoldersToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
          this.reindexFoldersToolStripMenuItem.Text = "Reindex Folders";
          this.reindexFoldersToolStripMenuItem.Click += new System.EventHandler(this.reindexFoldersToolStripMenuItem_Click);
          // 
          // toolStripSeparator1
          // 
          this.toolStripSeparator1.Name = "toolStripSeparator1";
          this.toolStripSeparator1.Size = new System.Drawing.Size(159, 6);
          // 
          // optionsToolStripMenuItem
          // 
          this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
          this.optionsToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
          this.optionsToolStripMenuItem.Text = "Options...";
          this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
          // 
          // toolStripSeparator4
          // 
          this.toolStripSeparator4.Name = "toolStripSeparator4";
          this.toolStripSeparator4.Size = new System.Drawing.Size(159, 6);
          // 
          // aboutToolStripMenuItem
          // 
          this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
          this.aboutToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
          this.aboutToolStripMenuItem.Text = "About...";
          this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
          // 
          // toolStripSeparator2
          // 
          this.toolStripSeparator2.Name = "toolStripSeparator2";
          this.toolStripSeparator2.Size = new System.Drawing.Size(159, 6);
          // 
          // exitToolStripMenuItem
          // 
          this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
          this.exitToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
          this.exitToolStripMenuItem.Text = "E&xit";
          this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
          // 
          // searchBox
          // 
          this.searchBox.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
          this.searchBox.Location = new System.Drawing.Point(39, 12);
          this.searchBox.Name = "searchBox";
          this.searchBox.Size = new System.Drawing.Size(256, 26);
          this.searchBox.TabIndex = 0;
          this.searchBox.TextChanged += new System.EventHandler(this.searchBox_TextChanged);
          this.searchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
          // 
          // musinPicture
          // 
          this.musinPicture.Image = global::Musin.Properties.Resources.Musin;
          this.musinPicture.Location = new System.Drawing.Point(17, 21);
          this.musinPicture.Name = "musinPicture";
          this.musinPicture.Size = new System.Drawing.Size(16, 16);
          this.musinPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
          this.musinPicture.TabIndex = 1;
          this.musinPicture.TabStop = false;
          // 
          // folderBrowserDialog
          // 
          this.folderBrowserDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
          this.folderBrowserDialog.ShowNewFolderButton = false;
          // 
          // searchResultsBox
          // 
          this.searchResultsBox.Cursor = System.Windows.Forms.Cursors.Hand;
          this.searchResultsBox.FormattingEnabled = true;
          this.searchResultsBox.Location = new System.Drawing.Point(39, 45);
          this.searchResultsBox.Name = "searchResultsBox";
          this.searchResultsBox.Size = new System.Drawing.Size(256, 147);
          this.searchResultsBox.TabIndex = 2;
          this.searchResultsBox.Click += new System.EventHandler(this.searchResultsBox_Click);
          // 
          // searchingTimer
          // 
          this.searchingTimer.Interval = 200;
          this.searchingTimer.Tick += new System.EventHandler(this.searchingTimer_Tick);
          // 
          // hotkey
          // 
          this.hotkey.Altkey = false;
          this.hotkey.ControlKey = false;
          this.hotkey.HotKey = System.Windows.Forms.Keys.None;
          this.hotkey.ShiftKey = false;
          this.hotkey.WinKey = false;
          this.hotkey.HotkeyPressed += new System.EventHandler(this.hotkey_HotkeyPressed);
          // 
          // notifyIcon
          // 
          this.notifyIcon.ContextMenuStrip = this.contextMenu;
          this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
          this.notifyIcon.Visible = true;
          this.notifyIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDown);
          // 
          // awayMonitor
          // 
          this.awayMonitor.Away += new System.EventHandler<BramedorSoftware.Controls.Options.AwayMonitor.AwayEventArgs>(this.awayMonitor_Away);
          // 
          // MainForm
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.BackColor = System.Drawing.Color.LightSteelBlue;
          this.ClientSize = new System.Drawing.Size(307, 42);
          this.Controls.Add(this.searchResultsBox);
          this.Controls.Add(this.searchBox);
          this.Controls.Add(this.musinPicture);
          this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
          this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
          this.Name = "MainForm";
          this.Opacity = 0.8;
          this.ShowIcon = false;
          this.ShowInTaskbar = false;
          this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
          this.Text = "Bramedor\'s Musin 2007";
          this.TopMost = true;
          this.TransparencyKey = System.Drawing.Color.LightSteelBlue;
          this.Deactivate += new System.EventHandler(this.MainForm_Deactivate);
          this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
          this.contextMenu.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.musinPicture)).EndInit();
          this.ResumeLayout(false);
          this.PerformLayout();

    }

    #endregion

        private System.Windows.Forms.TextBox searchBox;
        private System.Windows.Forms.PictureBox musinPicture;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
		private System.Windows.Forms.ToolStripMenuItem indexFoldersToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.ListBox searchResultsBox;
        private System.Windows.Forms.Timer searchingTimer;
        private MCLHotkey.SystemWideHotkeyComponent hotkey;
        private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem reindexFoldersToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private BramedorSoftware.Controls.Options.AwayMonitor awayMonitor;
	}
}
