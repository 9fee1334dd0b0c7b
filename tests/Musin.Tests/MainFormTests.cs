using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Musin.Properties;
using Xunit;

namespace Musin.Tests
{
  /// <summary>
  /// The jobs that MainForm joins (start, open, search, play, hide, away, exit), called as its events call them.
  /// </summary>
  public class MainFormTests : MusicTree
  {
    private MainForm form;

    /// <summary>
    /// Drives MainForm as its events would: each test makes a form with Start, calls its private
    /// handlers by reflection through Call, and reads its private controls with Field. Dispose
    /// clears the indexer's event subscribers that every form leaves behind.
    /// </summary>
    private void Start()
    {
      form = new MainForm();
    }

    private void Call(string method, params object[] args)
    {
      // The overload is chosen from the runtime types of args, so no argument may be null. Each
      // argument must also fit the handler's parameter type, such as a KeyEventArgs for
      // searchBox_KeyDown.
      typeof(MainForm).GetMethod(method, Private, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(form, args);
    }

    /// <summary>
    /// shows the search box as the hotkey does, types the words and lets the search timer run out
    /// </summary>
    private ListBox Search(string words)
    {
      // The hotkey handler has to run first, so that the search box is shown before words are
      // typed into it.
      Call("hotkey_HotkeyPressed", form, EventArgs.Empty);
      Field<TextBox>(form, "searchBox").Text = words;
      for (int i = 0; i < 4; i++)
        Call("searchingTimer_Tick", form, EventArgs.Empty);
      // The results box is returned so that a caller can select a found folder before pressing
      // Enter.
      return Field<ListBox>(form, "searchResultsBox");
    }

    [Fact]
    public void StartLoadsTheSavedFoldersAndGrabsTheHotkeyFromTheSettings()
    {
      Folder("Songs Rock", "a.mp3");
      // Add writes the data file and Clear empties memory, so the root found after Start must have
      // been loaded by the MainForm constructor.
      Indexer.Instance.Add(Root);
      Indexer.Instance.RootFolders.Clear();

      Start();

      Assert.Equal(Root, Indexer.Instance.RootFolders.Single().Path);
      Assert.Equal(Settings.Default.GlobalKey, Field<MCLHotkey.SystemWideHotkeyComponent>(form, "hotkey").HotKey);
    }

    [Fact]
    public void HotkeyShowsTheSearchBoxAndEscapeHidesIt()
    {
      Start();
      Call("hotkey_HotkeyPressed", form, EventArgs.Empty);
      Assert.True(form.Visible);
      // Down before any search has listed a result selects nothing
      Call("searchBox_KeyDown", form, new KeyEventArgs(Keys.Down));
      Assert.Equal(-1, Field<ListBox>(form, "searchResultsBox").SelectedIndex);

      Call("searchBox_KeyDown", form, new KeyEventArgs(Keys.Escape));
      Assert.False(form.Visible);
    }

    [Fact]
    public void TypedWordsListTheFoundFoldersNumbered()
    {
      Start();
      Folder("Other/Best", "x.mp3");
      Folder("Other/Rest", "y.mp3");
      Indexer.Instance.Add(Root);

      ListBox results = Search("other best");

      // "other best" leaves out Other/Rest, so only one numbered line is listed.
      Assert.Equal(new[] { "1: Other, Best" }, results.Items.Cast<object>().Select(i => i.ToString()).ToArray());
    }

    [Fact]
    public void EnterPlaysTheMediaFilesOfTheSelectedFolderInOrder()
    {
      Start();
      // The files are named out of order and include a non-media file. The played list must hold
      // only the two media files, sorted.
      string album = Folder("Album", "02 b.ogg", "cover.jpg", "01 a.mp3");
      Indexer.Instance.Add(Root);
      string played = Path.Combine(Root, "played.m3u");
      string player = Path.Combine(Root, "player.sh");
      // The script copies its first argument to played.m3u, so the test can read what was handed
      // to the player. It needs a Unix shell and chmod.
      File.WriteAllText(player, "#!/bin/sh\ncp \"$1\" \"" + played + "\"\n");
      Process.Start("chmod", "+x \"" + player + "\"").WaitForExit();
      Settings.Default.PlayerLocation = player;
      Search("album").SelectedIndex = 0;

      Call("searchBox_KeyDown", form, new KeyEventArgs(Keys.Return));

      // The player runs as another process, so the test polls for up to 50 × 100 ms, that is 5
      // seconds.
      for (int i = 0; i < 50 && !File.Exists(played); i++)
        Thread.Sleep(100);
      Assert.Equal(new[] { Path.Combine(album, "01 a.mp3"), Path.Combine(album, "02 b.ogg") }, File.ReadAllLines(played));
      Assert.False(form.Visible);
    }

    [Fact]
    public void AwayReindexesTheFoldersOnlyWhenTheLastIndexingIsADayOld()
    {
      Start();
      Folder("Songs Rock", "a.mp3");
      Indexer.Instance.Add(Root);
      string jazz = Folder("Songs Jazz", "b.mp3");
      BramedorSoftware.Controls.Options.AwayMonitor.AwayEventArgs away = new BramedorSoftware.Controls.Options.AwayMonitor.AwayEventArgs();

      // Two hours is less than a day, so the away handler must not reindex, and the folder made
      // after Add stays unfound.
      Settings.Default.LastIndexing = DateTime.Now.AddHours(-2);
      Call("awayMonitor_Away", form, away);
      Assert.Empty(Indexer.Instance.Find("jazz"));

      // Two days back passes the one-day limit, so the same call now reindexes and finds Songs
      // Jazz.
      Settings.Default.LastIndexing = DateTime.Now.AddDays(-2);
      Call("awayMonitor_Away", form, away);
      Assert.Equal(new[] { jazz }, Paths(Indexer.Instance.Find("jazz")));
    }

    [Fact]
    public void ExitEndsTheProgramLoop()
    {
      Start();
      Call("exitToolStripMenuItem_Click", form, EventArgs.Empty);

      // Program.WantTerminate is a static field, so it is read with a null target.
      Assert.True((bool)typeof(MainForm).Assembly.GetType("Musin.Program").GetField("WantTerminate", Private).GetValue(null));
    }

    public override void Dispose()
    {
      if (form != null)
        form.Dispose();
      // MainForm never unsubscribes: let no disposed form show another test's errors
      typeof(Indexer).GetField("LoadErrorOccured", Private).SetValue(Indexer.Instance, null);
      typeof(Indexer).GetField("SaveErrorOccured", Private).SetValue(Indexer.Instance, null);
      // The base class runs last: it deletes Root and puts the user's data file back.
      base.Dispose();
    }
  }
}
