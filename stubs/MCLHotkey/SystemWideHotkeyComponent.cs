// Stand-in for the third-party MCLHotkey library (no registry serves it): a system wide hotkey
// for an X11 desktop. It grabs the key combination on the root window through libX11, on a
// display connection of its own, and raises HotkeyPressed when the combination is pressed.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MCLHotkey
{
  /// <summary>
  /// System wide hotkey: raises HotkeyPressed whenever the combination is pressed anywhere on the display.
  /// </summary>
  public class SystemWideHotkeyComponent : Component
  {
    #region libX11
    private const int KeyPress = 2;
    private const uint ShiftMask = 1 << 0;
    private const uint ControlMask = 1 << 2;
    private const uint Mod1Mask = 1 << 3;
    private const uint Mod4Mask = 1 << 6;
    private const int GrabModeAsync = 1;
    private const int XK_F1 = 0xFFBE;

    [DllImport("libX11.so.6")]
    private static extern IntPtr XOpenDisplay(IntPtr name);
    [DllImport("libX11.so.6")]
    private static extern int XCloseDisplay(IntPtr display);
    [DllImport("libX11.so.6")]
    private static extern IntPtr XDefaultRootWindow(IntPtr display);
    [DllImport("libX11.so.6")]
    private static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);
    [DllImport("libX11.so.6")]
    private static extern int XGrabKey(IntPtr display, int keycode, uint modifiers, IntPtr window, bool ownerEvents, int pointerMode, int keyboardMode);
    [DllImport("libX11.so.6")]
    private static extern int XUngrabKey(IntPtr display, int keycode, uint modifiers, IntPtr window);
    [DllImport("libX11.so.6")]
    private static extern int XPending(IntPtr display);
    [DllImport("libX11.so.6")]
    private static extern int XNextEvent(IntPtr display, IntPtr xevent);
    [DllImport("libX11.so.6")]
    private static extern int XFlush(IntPtr display);
    #endregion

    #region Fields
    private bool altKey;
    private bool controlKey;
    private bool shiftKey;
    private bool winKey;
    private Keys hotKey = Keys.None;
    private IntPtr display;
    private int grabbedKeycode;
    private uint grabbedModifiers;
    private Timer timer = new Timer();
    private IntPtr xevent = Marshal.AllocHGlobal(256);
    #endregion

    public SystemWideHotkeyComponent(IContainer container)
    {
      container.Add(this);
      timer.Interval = 50;
      timer.Tick += new EventHandler(timer_Tick);
    }

    #region Properties
    public bool Altkey
    {
      get { return altKey; }
      set { altKey = value; Regrab(); }
    }

    public bool ControlKey
    {
      get { return controlKey; }
      set { controlKey = value; Regrab(); }
    }

    public bool ShiftKey
    {
      get { return shiftKey; }
      set { shiftKey = value; Regrab(); }
    }

    public bool WinKey
    {
      get { return winKey; }
      set { winKey = value; Regrab(); }
    }

    public Keys HotKey
    {
      get { return hotKey; }
      set { hotKey = value; Regrab(); }
    }
    #endregion

    /// <summary>
    /// Raised when the hotkey combination is pressed.
    /// </summary>
    public event EventHandler HotkeyPressed;

    #region Grabbing
    /// <summary>
    /// Releases the old grab and grabs the current combination; Keys.None grabs nothing.
    /// </summary>
    private void Regrab()
    {
      Ungrab();
      Keys key = hotKey & Keys.KeyCode;
      if (key == Keys.None)
        return;
      if (display == IntPtr.Zero)
      {
        display = XOpenDisplay(IntPtr.Zero);
        if (display == IntPtr.Zero)
          throw new InvalidOperationException("Cannot open the X display.");
      }
      int keysym = (key >= Keys.F1 && key <= Keys.F24) ? XK_F1 + (key - Keys.F1) : (int)key;
      int keycode = XKeysymToKeycode(display, new IntPtr(keysym));
      if (keycode == 0)
        throw new ArgumentException("The key " + key + " has no key code on this display.");
      uint modifiers = (controlKey ? ControlMask : 0) | (shiftKey ? ShiftMask : 0) | (altKey ? Mod1Mask : 0) | (winKey ? Mod4Mask : 0);
      XGrabKey(display, keycode, modifiers, XDefaultRootWindow(display), false, GrabModeAsync, GrabModeAsync);
      XFlush(display);
      grabbedKeycode = keycode;
      grabbedModifiers = modifiers;
      timer.Enabled = true;
    }

    private void Ungrab()
    {
      if (grabbedKeycode == 0)
        return;
      XUngrabKey(display, grabbedKeycode, grabbedModifiers, XDefaultRootWindow(display));
      XFlush(display);
      grabbedKeycode = 0;
      timer.Enabled = false;
    }

    private void timer_Tick(object sender, EventArgs e)
    {
      while (display != IntPtr.Zero && XPending(display) > 0)
      {
        XNextEvent(display, xevent);
        if (Marshal.ReadInt32(xevent) == KeyPress && HotkeyPressed != null)
          HotkeyPressed(this, EventArgs.Empty);
      }
    }
    #endregion

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        timer.Dispose();
      if (display != IntPtr.Zero)
      {
        Ungrab();
        XCloseDisplay(display);
        display = IntPtr.Zero;
      }
      if (xevent != IntPtr.Zero)
      {
        Marshal.FreeHGlobal(xevent);
        xevent = IntPtr.Zero;
      }
      base.Dispose(disposing);
    }
  }
}
