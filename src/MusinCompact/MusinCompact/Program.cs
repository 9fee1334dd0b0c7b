/*
 * Runs the application with its main form created but hidden, pumping Windows messages through
 * DoEvents every 80 ms until Terminate sets the flag that ends the loop.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace Musin
{
  static class Program
  {
    private static bool WantTerminate = false;

    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main()
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      MainForm mf = new MainForm();
      mf.Visible = false;


      while (!WantTerminate)
      {
        Application.DoEvents();
        Thread.Sleep(80);
      }
    }

    public static void Terminate()
    {
      WantTerminate = true;
    }
  }
}
