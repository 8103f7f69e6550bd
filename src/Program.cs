/*
 * Opens the Config window only if this process created the named mutex, and otherwise warns.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace Config
{
  static class Program
  {
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main()
    {
      bool bCreatedNew;
      Mutex m = new Mutex(false, "GrayMatterConfig", out bCreatedNew);

      if (bCreatedNew)
      {
          Application.EnableVisualStyles();
          Application.SetCompatibleTextRenderingDefault(false);
          Application.Run(new Config());
      }
      else
      {
          MessageBox.Show("Gray Matter config is already running",
               "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
      // Keeps the mutex reachable until Main ends, so collection cannot close its handle while the
      // window is open.
      GC.KeepAlive(m);
    }
  }
}
