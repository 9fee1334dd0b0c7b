/*
 * Loads the global hotkey, player path and indexed folders from the stored settings and the
 * indexer into the controls. The user may only remove folders here. OK writes the choices back,
 * then saves the indexer and the settings.
 */
using System;
using System.Windows.Forms;
using Musin.Properties;

namespace Musin
{
  /// <summary>
  /// Options dialog: global hotkey, player and indexed folders.
  /// </summary>
  public partial class OptionsForm : Form
  {
    public OptionsForm()
    {
      InitializeComponent();
      // The Keys values in each range are consecutive, so these loops offer F1 to F12, A to Z and
      // 0 to 9 in that order.
      for (Keys k = Keys.F1; k <= Keys.F12; k++)
        keyComboBox.Items.Add(k);
      for (Keys k = Keys.A; k <= Keys.Z; k++)
        keyComboBox.Items.Add(k);
      for (Keys k = Keys.D0; k <= Keys.D9; k++)
        keyComboBox.Items.Add(k);
      ctrlCheckBox.Checked = Settings.Default.GlobalCtrl;
      altCheckBox.Checked = Settings.Default.GlobalAlt;
      shiftCheckBox.Checked = Settings.Default.GlobalShift;
      winCheckBox.Checked = Settings.Default.GlobalWin;
      keyComboBox.SelectedItem = Settings.Default.GlobalKey;
      playerTextBox.Text = Settings.Default.PlayerLocation;
      foreach (RootFolder rf in Indexer.Instance.RootFolders)
        foldersListBox.Items.Add(rf);
    }

    #region Event Handlers
    private void removeButton_Click(object sender, EventArgs e)
    {
      // SelectedIndex is -1 when nothing is selected, so the check avoids RemoveAt(-1).
      if (foldersListBox.SelectedIndex >= 0)
        foldersListBox.Items.RemoveAt(foldersListBox.SelectedIndex);
    }

    /// <summary>
    /// applies the options: stores the settings and saves the list of the indexed folders that stay
    /// </summary>
    private void okButton_Click(object sender, EventArgs e)
    {
      Settings.Default.GlobalCtrl = ctrlCheckBox.Checked;
      Settings.Default.GlobalAlt = altCheckBox.Checked;
      Settings.Default.GlobalShift = shiftCheckBox.Checked;
      Settings.Default.GlobalWin = winCheckBox.Checked;
      // With no key selected, the stored hotkey stays unchanged.
      if (keyComboBox.SelectedItem != null)
        Settings.Default.GlobalKey = (Keys)keyComboBox.SelectedItem;
      Settings.Default.PlayerLocation = playerTextBox.Text;
      // The list box holds the indexer's own RootFolder objects, so any folder missing from it was
      // removed by the user.
      Indexer.Instance.RootFolders.RemoveAll(delegate(RootFolder rf) { return !foldersListBox.Items.Contains(rf); });
      Indexer.Instance.Save();
      Settings.Default.Save();
    }
    #endregion
  }
}
