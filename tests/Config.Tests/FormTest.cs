using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The tests change the working folder and the UI culture, and share the profile folder.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Config.Tests
{
    /// <summary>
    /// Opens the real settings form from a start folder, as Program.Main does, with the profile
    /// folder under HOME emptied first.
    /// </summary>
    public abstract class FormTest : IDisposable
    {
        protected static readonly string StartFolder = AppDomain.CurrentDomain.BaseDirectory;
        protected static readonly string ProfilePath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.Personal), "GrayMatter", "Profile.dat");

        protected global::Config.Config Form;

        protected FormTest()
        {
            Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
            Environment.CurrentDirectory = StartFolder;
            if (Directory.Exists(Path.GetDirectoryName(ProfilePath)))
            {
                Directory.Delete(Path.GetDirectoryName(ProfilePath), true);
            }
        }

        protected void Open()
        {
            Form = new global::Config.Config();
            Form.Show();
        }

        protected T Find<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true)[0];
        }

        protected void Choose(string combo, object item)
        {
            Find<ComboBox>(combo).SelectedItem = item;
        }

        protected void Click(string button)
        {
            Find<Button>(button).PerformClick();
        }

        protected static byte[] ProfileBytes()
        {
            return File.ReadAllBytes(ProfilePath);
        }

        protected static UserSettings ReadProfile()
        {
            using (FileStream stream = File.OpenRead(ProfilePath))
            {
                return (UserSettings)StructGetter.ReadBlock(stream, typeof(UserSettings));
            }
        }

        public void Dispose()
        {
            if (Form != null && !Form.IsDisposed)
            {
                Form.Dispose();
            }
            Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
        }
    }
}
