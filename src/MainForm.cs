/*
 * Runs a hidden, borderless, always-on-top search popup that is opened from a tray icon or a
 * system-wide hotkey. Typing restarts a short timer countdown, and when it runs out Search asks
 * Indexer.Instance.Find for matching folders, lists those that still exist and resizes the form to
 * fit them. Enter, a digit key or a click writes the media files of the chosen folders into one
 * m3u playlist and starts the configured player on it. The isShown flag decides whether the
 * hotkey, tray clicks and text changes act, and HideMe resets the timer and the form height.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using System.Collections;

namespace Musin {
  public partial class MainForm : Form {
	#region Fields
	  /// <summary>
	  /// True from ShowMe until HideMe; the hotkey and tray clicks open the popup only while this
	  /// is false, and text changes start the search countdown only while it is true.
	  /// </summary>
	  private bool isShown;
	  /// <summary>
	  /// Set after the first search that finds anything, so the keyboard hint balloon appears once
	  /// per run.
	  /// </summary>
	  private bool hintShown; 
	  /// <summary>
	  /// Remaining timer ticks before a search; zero means no search is pending.
	  /// </summary>
	  private int searchTicks = 0;
	  /// <summary>
	  /// Created once in the constructor, used by Search to measure item widths, and released in
	  /// Dispose.
	  /// </summary>
	  private Graphics resultsBoxGraphics;
	  /// <summary>
	  /// One playlist file that every play overwrites.
	  /// </summary>
	  private string playListPath;
	#endregion

	#region WinAPI
      /// <summary>
      /// ShowMe falls back to Activate when this entry point or DLL cannot be found.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("User32.dll")]
      private static extern int SetForegroundWindow (int hWnd);
	#endregion

	#region Form methods and events

	  /// <summary>
	  /// InitializeComponent must run first because the controls are used below, and the Indexer
	  /// error handlers are attached before Load so that load failures are reported as balloon
	  /// tips.
	  /// </summary>
	  public MainForm () {
        InitializeComponent ();
        resultsBoxGraphics = searchResultsBox.CreateGraphics ();
        this.Visible = false;
        playListPath = Path.Combine (
			Environment.GetFolderPath (Environment.SpecialFolder.CommonApplicationData), 
			"Bramedor Software", "Musin", "MusinPlaylist.m3u"
		);
        SetHotKey ();
        Indexer.Instance.LoadErrorOccured += new EventHandler<Indexer.LoadErrorOccuredEventArgs > ( Indexer_LoadErrorOccured );
        Indexer.Instance.SaveErrorOccured += new EventHandler <Indexer.SaveErrorOccuredEventArgs > ( Indexer_SaveErrorOccured );
        Indexer.Instance.Load ();
        if(Musin.Properties.Settings.Default.FirstRun) {
          notifyIcon.ShowBalloonTip (5000, Application.ProductName, "Configure your global hotkey, indexed folders and other options by right clicking at icon and selecting 'Options' from menu.\nPress the global hotkey or left click at icon to start searching.", ToolTipIcon.None);
          Musin.Properties.Settings.Default.FirstRun = false;
          Musin.Properties.Settings.Default.Save ();
        }
	  }

	  /// <summary>
	  /// Copies the modifier flags and key from settings into the hotkey component. Any exception
	  /// shows a message and leaves the assignments that were already made in place. Called at
	  /// startup and again after the options dialog closes.
	  /// </summary>
	  private void SetHotKey () {
	    try {
	      hotkey.Altkey = Musin.Properties.Settings.Default.GlobalAlt;
	      hotkey.ControlKey = Musin.Properties.Settings.Default.GlobalCtrl;
	      hotkey.ShiftKey = Musin.Properties.Settings.Default.GlobalShift;
	      hotkey.WinKey = Musin.Properties.Settings.Default.GlobalWin;
	      hotkey.HotKey = Musin.Properties.Settings.Default.GlobalKey;
        }
	    catch(Exception) {
		  MessageBox.Show("Global search hotkey could not be accepted. Please change the global hotkey settings in Options dialog.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
	  }

	  /// <summary>
	  /// Access violations get a permissions message and other errors include their message, then
	  /// Sleep keeps the balloon up.
	  /// </summary>
	  private void Indexer_SaveErrorOccured (object sender, Indexer.SaveErrorOccuredEventArgs e) {
	    if(e.Error is System.AccessViolationException) {
	      notifyIcon.ShowBalloonTip (7, Application.ProductName, "You don't have sufficient permissions to save indexed folders list.", ToolTipIcon.Error);
        }
	    else {
	      notifyIcon.ShowBalloonTip (7, "Bramedor's Musin 2007", "Unexpected error at saving folders list ("+e.Error.Message+").", ToolTipIcon.Error);
        }
		Sleep ();
	  }

      /// <summary>
      /// Waits about six seconds while still processing pending messages, so that a balloon tip
      /// that was just shown stays visible for a while.
      /// </summary>
      private void Sleep () {
        for (int i = 0; i < 30; i++) {
          Thread.Sleep (200);
          Application.DoEvents ();
        }
      }

	  /// <summary>
	  /// Mirrors the save-error handler for failures while loading the folder list.
	  /// </summary>
	  private void Indexer_LoadErrorOccured (object sender, Indexer.LoadErrorOccuredEventArgs e) {
	    if(e.Error is System.AccessViolationException) {
	      notifyIcon.ShowBalloonTip (7, "Bramedor's Musin 2007", "You don't have sufficient permissions to load indexed folders list.", ToolTipIcon.Error);
        }
	    else {
	      notifyIcon.ShowBalloonTip (7, "Bramedor's Musin 2007", "Unexpected error at loading folders list ("+e.Error.Message+").", ToolTipIcon.Error);
        }
		Sleep ();
	  }

	  /// <summary>
	  /// Text is cleared before isShown becomes true, so the resulting TextChanged does not start a
	  /// search.
	  /// </summary>
	  private void ShowMe () {
        searchBox.Text = "";
        isShown = true; 
        Visible = true; 
        try {
          SetForegroundWindow (Handle.ToInt32 ()); 
        }
        catch (EntryPointNotFoundException) {
          Activate ();
        }
        catch (DllNotFoundException) {
          Activate ();
        }
	  }

	  /// <summary>
	  /// The timer is stopped first so that a pending search cannot run while hidden; height 42
	  /// collapses the form back to the bare search box.
	  /// </summary>
	  private void HideMe () {
        StopAutoSearching ();
        Visible = false; 
        isShown = false;
		Height = 42;
	  }

	  /// <summary>
	  /// Hides the tray icon before terminating so it does not stay in the notification area.
	  /// </summary>
	  private void MainForm_FormClosed (object sender, FormClosedEventArgs e) {
        notifyIcon.Visible = false;
		Program.Terminate ();
	  }

	  /// <summary>
	  /// Losing focus always hides the popup.
	  /// </summary>
	  private void MainForm_Deactivate (object sender, EventArgs e) {
		HideMe ();
	  }

	  /// <summary>
	  /// Digits on the top row or the number pad play by position, so D3 gives Play(3), the third
	  /// item. Keys not listed are left unhandled so they reach the text box.
	  /// </summary>
	  private void searchBox_KeyDown (object sender, KeyEventArgs e) {
	    bool handled = true;
	    if(e.KeyCode == Keys.Escape) {
		    HideMe ();
	    }
	    else if (e.KeyCode == Keys.Return) {
	      Play ();
        }
	    else if (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) {
	      Play (e.KeyCode - Keys.NumPad0);
        }
	    else if (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) {
	      Play (e.KeyCode - Keys.D0);
        }
	    else if(e.KeyCode == Keys.Down) {
	      NextItem ();
        }
	    else if(e.KeyCode == Keys.Up) {
	      PreviousItem ();
        }
	    else {
	      handled = false;
        }
	    e.Handled = handled;
	  }

	  /// <summary>
	  /// With no selection, the first item is selected; otherwise the selection moves down and
	  /// stays on the last item. An empty list does nothing.
	  /// </summary>
	  private void NextItem () {
	    if(searchResultsBox.SelectedIndex < 0 && searchResultsBox.Items.Count > 0) {
	      searchResultsBox.SelectedIndex = 0;
	      return;
        }
	    if(searchResultsBox.SelectedIndex < searchResultsBox.Items.Count - 1) {
	      searchResultsBox.SelectedIndex += 1;
        }
	  }

	  /// <summary>
	  /// With no selection, the last item is selected; on an empty list that is index -1, which
	  /// leaves nothing selected. The selection stops at the first item.
	  /// </summary>
	  private void PreviousItem () {
	    if (searchResultsBox.SelectedIndex < 0) {
	      searchResultsBox.SelectedIndex = searchResultsBox.Items.Count - 1;
	      return;
	    }
	    if (searchResultsBox.SelectedIndex > 0) {
	      searchResultsBox.SelectedIndex -= 1;
	    }
	  }

      private StreamWriter NewPlayList () 
      {
        // append is false, so the file is overwritten; Encoding.Default is the system ANSI code
        // page.
        return new StreamWriter (playListPath, false, Encoding.Default);
      }

      /// <summary>
      /// The writer is disposed before Play(int) starts the player, so the file is complete when
      /// the player reads it.
      /// </summary>
      private void CreatePlayList (IndexedFolder folder)
      {
        using (StreamWriter writer = NewPlayList ())
        { 
          AddFolderToPlaylist (writer, folder);
        }
      }

      /// <summary>
      /// Only files directly inside the folder are taken, filtered by MediaFileRegex and ordered by
      /// the SortedList keys. All paths are gathered before any is written, so a listing failure
      /// adds nothing for that folder and shows a message, and Play() goes on with the other
      /// selected folders.
      /// </summary>
      private void AddFolderToPlaylist (StreamWriter writer, IndexedFolder folder)
      {
        try
        {
		  SortedList<string, bool> files = new SortedList<string,bool>();
          foreach(string f in Directory.GetFiles (folder.Path)) {
            if(RootFolder.MediaFileRegex.IsMatch (f)) {
			  files.Add (f, true);
			}
          }
		  foreach (string p in files.Keys)
		  {
            AddFileToPlaylist (writer, p);
		  }
        }
        catch (DirectoryNotFoundException)
        {
		  MessageBox.Show (this, string.Format("Folder '{0}' does not exist anymore.", folder.Path), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        catch(System.UnauthorizedAccessException) {
          MessageBox.Show (this, String.Format ("Access to folder '{0}' is denied.", folder.Path), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        catch (Exception e)
        {
          MessageBox.Show (this, String.Format ("There has been some problem adding files from '{0}' to playlist.\n\n{1}", folder.Path, e.Message), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
      }

      private void AddFileToPlaylist (StreamWriter writer, string filePath)
      {
        writer.WriteLine (filePath);
      }

      /// <summary>
      /// Maps a digit to a list position: 1 to 9 give 0 to 8, and 0 becomes 10 and then 9. A
      /// position past the end of the list is ignored.
      /// </summary>
      private void Play (int index)
      {
		if(index == 0) {
		  index = 10;
		}
		index--;
		if(searchResultsBox.Items.Count > index) {
          IndexedFolder folder = (IndexedFolder)searchResultsBox.Items[index];
          HideMe ();
          CreatePlayList (folder);
          Process.Start (Musin.Properties.Settings.Default.PlayerLocation, "\"" + playListPath + "\"");
		}
	  }

      /// <summary>
      /// Writes every selected folder into one playlist; the player is started only after the using
      /// block has closed the file.
      /// </summary>
      private void Play ()
      {
		if(searchResultsBox.SelectedItems.Count > 0) {
          using (StreamWriter writer = NewPlayList ())
          {
            foreach (IndexedFolder  folder in searchResultsBox.SelectedItems) {
              AddFolderToPlaylist (writer, folder);
            }
            HideMe ();
          }
          Process.Start (Musin.Properties.Settings.Default.PlayerLocation, "\"" + playListPath + "\"");
		}
      }

      /// <summary>
      /// Each edit resets the countdown to 4 ticks; with the 200 ms interval the search runs about
      /// 800 ms after the last change.
      /// </summary>
      private void ResetAutoSearching () {
        searchTicks = 4;
		searchingTimer.Enabled = true;
      }

      private void StopAutoSearching () {
        searchingTimer.Enabled = false;
		searchTicks = 0;
      }

	#endregion

	#region Event Handlers  

	  private void indexFoldersToolStripMenuItem_Click (object sender, EventArgs e)
	  {
        if(folderBrowserDialog.ShowDialog (this) == DialogResult.OK) {
          string newFolder = folderBrowserDialog.SelectedPath;
          if(newFolder != null && newFolder.Length > 0 && Directory.Exists (newFolder)) {
            Musin.Properties.Settings.Default.LastIndexing = DateTime.Now;
            Indexer.Instance.Add (newFolder);
            string folders = null;
            foreach(RootFolder rf in Indexer.Instance.RootFolders) {
              if(folders == null) {
                folders = rf.Path;
              }
              else {
                folders = folders+";"+rf.Path;
            }
            }
            notifyIcon.ShowBalloonTip (3, "Bramedor's Musin 2007", "Indexing of folders in '"+newFolder+"' is complete.", ToolTipIcon.Info);
          }
        }
	  }

	  private void searchBox_TextChanged (object sender, EventArgs e) {
		if (isShown) {
		  ResetAutoSearching ();
	    }
	  }
	  
	  /// <summary>
	  /// Searches only on the tick that brings the count to zero; later ticks at zero do nothing.
	  /// </summary>
	  private void searchingTimer_Tick (object sender, EventArgs e) {
		if (searchTicks > 0) {
          searchTicks --;
		  if (searchTicks == 0) {
			Search ();
		  }
		}
	  }
	  /// <summary>
	  /// Only folders that still exist are added, and Index is numbered over the added ones so it
	  /// matches list positions and digit keys. Height grows by item heights until it reaches 3/8
	  /// of the primary working area, for example 390 for a height of 1040, so it can pass that cap
	  /// by one item. Width is the larger of the search box width and the widest measured text.
	  /// </summary>
	  private void Search () {
		StopAutoSearching ();
        List<IndexedFolder > results = Indexer.Instance.Find ( searchBox.Text );
		searchResultsBox.Items.Clear ();
        int maxHeight = Screen.PrimaryScreen.WorkingArea.Height*3/8;
        int height = 0;
        int width = searchBox.Width;
        int index = 0;
        foreach(IndexedFolder folder in results) {
          try {
            if(Directory.Exists (folder.Path)) {
              folder.Index = index;
              index++;
              int i = searchResultsBox.Items.Add (folder);
              if(height < maxHeight) {
                height += searchResultsBox.GetItemHeight (i);
              }
              int w = resultsBoxGraphics.MeasureString(folder.ToString(), searchResultsBox.Font).ToSize().Width;
              if(w > width) {
                width = w;
              }
            }
          }
          catch(System.AccessViolationException) {
            // skip this item, folder is no accessible anymore
          }
        }
        // An empty result collapses the form to the search box height.
        if(searchResultsBox.Items.Count == 0) {
          Height = 42;
        }
        else {
          searchResultsBox.Width = width;
          searchResultsBox.Height = height + 10;
          // The 51-pixel margins frame the list, which starts at (39, 45).
          ClientSize = new Size (51 + width, 51 + height);
          if(!hintShown) {
            notifyIcon.ShowBalloonTip (5000, Application.ProductName, "Press keys 1 to 0 to play item no 1 to 10.\nUse Up and Down arrows to navigate and Enter to play selected item.", ToolTipIcon.None);
            hintShown = true;
          }
        }
	  }
	  private void hotkey_HotkeyPressed (object sender, EventArgs e) {
		if (!isShown) {
		  ShowMe ();
        }
	  }
	  
	  private void exitToolStripMenuItem_Click (object sender, EventArgs e) {
		notifyIcon.Visible = false;
		Program.Terminate ();
	  }

	  /// <summary>
	  /// Unlike the hotkey, this reopens the popup even when it is already shown, which clears the
	  /// text.
	  /// </summary>
	  private void searchToolStripMenuItem_Click (object sender, EventArgs e) {
		ShowMe ();
	  }
	    
	  private void aboutToolStripMenuItem_Click (object sender, EventArgs e) {
        using (AboutBox dlg = new AboutBox ()) {
          dlg.ShowDialog ();
        }
	  }	

	  /// <summary>
	  /// Any mouse button opens the popup when it is hidden.
	  /// </summary>
	  private void notifyIcon_MouseDown (object sender, MouseEventArgs e) {
		if (!isShown) {
          ShowMe ();
		}
	  }

	  /// <summary>
	  /// Reindexing runs on the UI thread and the balloon appears after it returns.
	  /// </summary>
	  private void reindexFoldersToolStripMenuItem_Click (object sender, EventArgs e) {
		Musin.Properties.Settings.Default.LastIndexing = DateTime.Now;
        Indexer.Instance.ReindexFolders ();
        notifyIcon.ShowBalloonTip (3, Application.ProductName, "Indexing of folders is complete.", ToolTipIcon.Info);
	  }

	  /// <summary>
	  /// The hotkey is reapplied whatever the dialog result was.
	  /// </summary>
	  private void optionsToolStripMenuItem_Click (object sender, EventArgs e) {
        using (OptionsForm dlg = new OptionsForm ()) {
          dlg.ShowDialog ();
          SetHotKey ();
        }
	  }

	  private void searchResultsBox_Click (object sender, EventArgs e) {
        Play ();
	  }

	  /// <summary>
	  /// Reindexes while the user is away, at most once a day; the timestamp is updated before
	  /// ReindexFolders runs.
	  /// </summary>
	  private void awayMonitor_Away (object sender, BramedorSoftware.Controls.Options.AwayMonitor.AwayEventArgs e) {
		if(Musin.Properties.Settings.Default.LastIndexing < DateTime.Now.AddDays (-1)) {
          Musin.Properties.Settings.Default.LastIndexing = DateTime.Now;
          Indexer.Instance.ReindexFolders ();
		}
	  }

	#endregion

	#region Disposing

      /// <summary>
      /// components holds the timer, hotkey, tray icon, context menu and away monitor; the Graphics
      /// object from the constructor is released separately.
      /// </summary>
      protected override void Dispose (bool disposing) {
        if (disposing && (components != null)) {
          components.Dispose ();
        }
        if (disposing && resultsBoxGraphics != null) {
          resultsBoxGraphics.Dispose ();
          resultsBoxGraphics = null;
        }
        base.Dispose (disposing);
      }

	#endregion
  }
}
