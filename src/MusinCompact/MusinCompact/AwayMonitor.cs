using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BramedorSoftware.Controls.Options
{
  /// <summary>
  /// Tells that the user has left the computer: raises Away once the pointer has not moved
  /// for five minutes, and again only after it has moved and then stayed still as long again.
  /// </summary>
  public class AwayMonitor : Component
  {
    #region Fields
    private static readonly TimeSpan AwayAfter = TimeSpan.FromMinutes(5);
    private Timer timer = new Timer();
    private Point lastPosition;
    private DateTime lastMove = DateTime.Now;
    private bool away;
    #endregion

    public AwayMonitor(IContainer container)
    {
      container.Add(this);
      lastPosition = Cursor.Position;
      timer.Interval = 5000;
      timer.Tick += new EventHandler(timer_Tick);
      timer.Enabled = true;
    }

    #region Away event
    /// <summary>
    /// Arguments of the Away event.
    /// </summary>
    public class AwayEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Raised once when the user has been away for five minutes.
    /// </summary>
    public event EventHandler<AwayEventArgs> Away;
    #endregion

    /// <summary>
    /// Samples the pointer position.
    /// </summary>
    private void timer_Tick(object sender, EventArgs e)
    {
      Point position = Cursor.Position;
      if (position != lastPosition)
      {
        lastPosition = position;
        lastMove = DateTime.Now;
        away = false;
      }
      else if (!away && DateTime.Now - lastMove >= AwayAfter)
      {
        away = true;
        if (Away != null)
          Away(this, new AwayEventArgs());
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        timer.Dispose();
      base.Dispose(disposing);
    }
  }
}
