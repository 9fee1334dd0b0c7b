namespace Musin
{
  partial class OptionsForm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.hotkeyLabel = new System.Windows.Forms.Label();
      this.ctrlCheckBox = new System.Windows.Forms.CheckBox();
      this.altCheckBox = new System.Windows.Forms.CheckBox();
      this.shiftCheckBox = new System.Windows.Forms.CheckBox();
      this.winCheckBox = new System.Windows.Forms.CheckBox();
      this.keyComboBox = new System.Windows.Forms.ComboBox();
      this.playerLabel = new System.Windows.Forms.Label();
      this.playerTextBox = new System.Windows.Forms.TextBox();
      this.foldersLabel = new System.Windows.Forms.Label();
      this.foldersListBox = new System.Windows.Forms.ListBox();
      this.removeButton = new System.Windows.Forms.Button();
      this.okButton = new System.Windows.Forms.Button();
      this.cancelButton = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // hotkeyLabel
      // 
      this.hotkeyLabel.AutoSize = true;
      this.hotkeyLabel.Location = new System.Drawing.Point(12, 9);
      this.hotkeyLabel.Name = "hotkeyLabel";
      this.hotkeyLabel.TabIndex = 0;
      this.hotkeyLabel.Text = "Global search hotkey:";
      // 
      // ctrlCheckBox
      // 
      this.ctrlCheckBox.AutoSize = true;
      this.ctrlCheckBox.Location = new System.Drawing.Point(15, 30);
      this.ctrlCheckBox.Name = "ctrlCheckBox";
      this.ctrlCheckBox.TabIndex = 1;
      this.ctrlCheckBox.Text = "Ctrl";
      // 
      // altCheckBox
      // 
      this.altCheckBox.AutoSize = true;
      this.altCheckBox.Location = new System.Drawing.Point(70, 30);
      this.altCheckBox.Name = "altCheckBox";
      this.altCheckBox.TabIndex = 2;
      this.altCheckBox.Text = "Alt";
      // 
      // shiftCheckBox
      // 
      this.shiftCheckBox.AutoSize = true;
      this.shiftCheckBox.Location = new System.Drawing.Point(125, 30);
      this.shiftCheckBox.Name = "shiftCheckBox";
      this.shiftCheckBox.TabIndex = 3;
      this.shiftCheckBox.Text = "Shift";
      // 
      // winCheckBox
      // 
      this.winCheckBox.AutoSize = true;
      this.winCheckBox.Location = new System.Drawing.Point(180, 30);
      this.winCheckBox.Name = "winCheckBox";
      this.winCheckBox.TabIndex = 4;
      this.winCheckBox.Text = "Win";
      // 
      // keyComboBox
      // 
      this.keyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.keyComboBox.Location = new System.Drawing.Point(235, 28);
      this.keyComboBox.Name = "keyComboBox";
      this.keyComboBox.Size = new System.Drawing.Size(77, 21);
      this.keyComboBox.TabIndex = 5;
      // 
      // playerLabel
      // 
      this.playerLabel.AutoSize = true;
      this.playerLabel.Location = new System.Drawing.Point(12, 60);
      this.playerLabel.Name = "playerLabel";
      this.playerLabel.TabIndex = 6;
      this.playerLabel.Text = "Player:";
      // 
      // playerTextBox
      // 
      this.playerTextBox.Location = new System.Drawing.Point(15, 78);
      this.playerTextBox.Name = "playerTextBox";
      this.playerTextBox.Size = new System.Drawing.Size(297, 20);
      this.playerTextBox.TabIndex = 7;
      // 
      // foldersLabel
      // 
      this.foldersLabel.AutoSize = true;
      this.foldersLabel.Location = new System.Drawing.Point(12, 108);
      this.foldersLabel.Name = "foldersLabel";
      this.foldersLabel.TabIndex = 8;
      this.foldersLabel.Text = "Indexed folders:";
      // 
      // foldersListBox
      // 
      this.foldersListBox.Location = new System.Drawing.Point(15, 126);
      this.foldersListBox.Name = "foldersListBox";
      this.foldersListBox.Size = new System.Drawing.Size(297, 95);
      this.foldersListBox.TabIndex = 9;
      // 
      // removeButton
      // 
      this.removeButton.Location = new System.Drawing.Point(237, 227);
      this.removeButton.Name = "removeButton";
      this.removeButton.Size = new System.Drawing.Size(75, 23);
      this.removeButton.TabIndex = 10;
      this.removeButton.Text = "&Remove";
      this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
      // 
      // okButton
      // 
      this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.okButton.Location = new System.Drawing.Point(156, 266);
      this.okButton.Name = "okButton";
      this.okButton.Size = new System.Drawing.Size(75, 23);
      this.okButton.TabIndex = 11;
      this.okButton.Text = "OK";
      this.okButton.Click += new System.EventHandler(this.okButton_Click);
      // 
      // cancelButton
      // 
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Location = new System.Drawing.Point(237, 266);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(75, 23);
      this.cancelButton.TabIndex = 12;
      this.cancelButton.Text = "Cancel";
      // 
      // OptionsForm
      // 
      this.AcceptButton = this.okButton;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.cancelButton;
      this.ClientSize = new System.Drawing.Size(324, 301);
      this.Controls.Add(this.hotkeyLabel);
      this.Controls.Add(this.ctrlCheckBox);
      this.Controls.Add(this.altCheckBox);
      this.Controls.Add(this.shiftCheckBox);
      this.Controls.Add(this.winCheckBox);
      this.Controls.Add(this.keyComboBox);
      this.Controls.Add(this.playerLabel);
      this.Controls.Add(this.playerTextBox);
      this.Controls.Add(this.foldersLabel);
      this.Controls.Add(this.foldersListBox);
      this.Controls.Add(this.removeButton);
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.cancelButton);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "OptionsForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Options";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Label hotkeyLabel;
    private System.Windows.Forms.CheckBox ctrlCheckBox;
    private System.Windows.Forms.CheckBox altCheckBox;
    private System.Windows.Forms.CheckBox shiftCheckBox;
    private System.Windows.Forms.CheckBox winCheckBox;
    private System.Windows.Forms.ComboBox keyComboBox;
    private System.Windows.Forms.Label playerLabel;
    private System.Windows.Forms.TextBox playerTextBox;
    private System.Windows.Forms.Label foldersLabel;
    private System.Windows.Forms.ListBox foldersListBox;
    private System.Windows.Forms.Button removeButton;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Button cancelButton;
  }
}
