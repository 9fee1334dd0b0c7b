using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BramedorSoftware.Controls.Options;
using Musin.Properties;
using Xunit;

namespace Musin.Tests
{
  /// <summary>
  /// The options dialog (job 8) and the away monitor that starts the reindexing while the user is away (job 11).
  /// </summary>
  public class OptionsAndAwayTests : MusicTree
  {
    /// <summary>
    /// Checks that the options dialog's OK handler stores the edited controls in Settings and drops
    /// the folders removed from its list. Also drives AwayMonitor's private timer_Tick directly,
    /// moving lastMove five minutes back instead of waiting.
    /// </summary>
    [Fact]
    public void OptionsOkStoresTheSettingsAndSavesTheFoldersThatStay()
    {
      string rock = Folder("Songs Rock", "a.mp3");
      string jazz = Folder("Songs Jazz", "b.mp3");
      Indexer.Instance.Add(rock);
      Indexer.Instance.Add(jazz);
      using (OptionsForm options = new OptionsForm())
      {
        // The combo box must already hold Keys values, so that F9 can be selected by value.
        Field<ComboBox>(options, "keyComboBox").SelectedItem = Keys.F9;
        Field<CheckBox>(options, "shiftCheckBox").Checked = true;
        Field<TextBox>(options, "playerTextBox").Text = "/usr/bin/player";
        ListBox folders = Field<ListBox>(options, "foldersListBox");
        // The list holds RootFolder objects. Removing Songs Rock here must remove it from the
        // indexer and from the saved file once OK runs.
        folders.Items.Remove(folders.Items.Cast<RootFolder>().Single(r => r.Path == rock));

        options.GetType().GetMethod("okButton_Click", Private).Invoke(options, new object[] { options, EventArgs.Empty });
      }

      Assert.Equal(Keys.F9, Settings.Default.GlobalKey);
      Assert.True(Settings.Default.GlobalShift);
      Assert.Equal("/usr/bin/player", Settings.Default.PlayerLocation);
      Assert.Equal(new[] { jazz }, Indexer.Instance.RootFolders.Select(r => r.Path).ToArray());
      Assert.DoesNotContain(rock, File.ReadAllText(DataFile));
    }

    [Fact]
    public void AwayIsRaisedOnceAfterFiveStillMinutesAndAgainOnlyAfterAMove()
    {
      int raised = 0;
      AwayMonitor monitor = new AwayMonitor(new Container());
      monitor.Away += (sender, e) => raised++;
      MethodInfo tick = typeof(AwayMonitor).GetMethod("timer_Tick", Private);
      FieldInfo lastMove = typeof(AwayMonitor).GetField("lastMove", Private);
      FieldInfo lastPosition = typeof(AwayMonitor).GetField("lastPosition", Private);
      object[] args = { monitor, EventArgs.Empty };

      // The pointer has not moved since the constructor and lastMove is now, so this tick raises
      // nothing.
      tick.Invoke(monitor, args);
      Assert.Equal(0, raised);
      lastMove.SetValue(monitor, DateTime.Now.AddMinutes(-5));
      // Five minutes back meets AwayAfter exactly, which is enough because the check is >=. The
      // second tick raises nothing more because away is already set.
      tick.Invoke(monitor, args);
      tick.Invoke(monitor, args);
      Assert.Equal(1, raised);

      // Offsetting the stored position by one pixel makes the next tick see a move, which clears
      // away and resets lastMove. This assumes the real pointer stays still during the test.
      lastPosition.SetValue(monitor, Cursor.Position + new Size(1, 1));
      tick.Invoke(monitor, args);
      lastMove.SetValue(monitor, DateTime.Now.AddMinutes(-5));
      // After another five still minutes, Away is raised a second time.
      tick.Invoke(monitor, args);
      Assert.Equal(2, raised);
      monitor.Dispose();
    }
  }
}
