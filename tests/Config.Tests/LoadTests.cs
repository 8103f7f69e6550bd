using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Config.Tests
{
    /// <summary>What the form shows at start from the profile file and the installed languages.</summary>
    public class LoadTests : FormTest
    {
        /// <summary>A valid profile that differs from the defaults: vsync on, English.</summary>
        static byte[] ValidProfile()
        {
            UserSettings settings = new UserSettings();
            settings.SetDefaultSettings(UserSettings.eQualityPresets.I_DEFAULT);
            settings.m_iVSync = 1;
            settings.m_strLanguage0 = (byte)'e';
            settings.m_strLanguage1 = (byte)'n';
            MemoryStream stream = new MemoryStream();
            StructGetter.WriteBlock(stream, settings);
            return stream.ToArray();
        }

        static void WriteProfile(byte[] bytes)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ProfilePath));
            File.WriteAllBytes(ProfilePath, bytes);
        }

        [Theory]
        [InlineData(0, 36)]   // size
        [InlineData(2, 1)]    // version
        [InlineData(3, 5)]    // adapter not present
        [InlineData(4, 2)]    // full screen not a boolean
        [InlineData(8, 1)]    // width 1025: a resolution the adapter does not list
        [InlineData(12, 101)] // music volume above 100
        [InlineData(17, 0)]   // input config: look and move 0
        [InlineData(17, 3)]   // input config: mouse flip 3
        [InlineData(17, 21)]  // input config: a high bit
        [InlineData(33, 3)]   // shadows preset
        [InlineData(36, 5)]   // quality preset
        public void InvalidProfile_ShowsTheDefaults(int offset, byte value)
        {
            byte[] bytes = ValidProfile();
            bytes[offset] = value;
            WriteProfile(bytes);
            Open();
            Assert.False(Find<CheckBox>("CHECKBOX_VSYNC").Checked);
            Assert.Equal("1024x768", Find<ComboBox>("COMBO_RESOLUTION").SelectedItem);
        }

        [Fact]
        public void ShortProfile_CountsAsNone()
        {
            WriteProfile(ValidProfile().Take(36).ToArray());
            Open();
            Assert.False(Find<CheckBox>("CHECKBOX_VSYNC").Checked);
        }

        [Fact]
        public void UninstalledLanguage_IsReplacedByTheDetectedOne()
        {
            byte[] bytes = ValidProfile();
            bytes[5] = (byte)'d';
            bytes[6] = (byte)'e';
            WriteProfile(bytes);
            Open();
            Assert.True(Find<CheckBox>("CHECKBOX_VSYNC").Checked);
            Assert.Equal("English", Find<ComboBox>("COMBO_LANGUAGE").SelectedItem);
            Click("BUTTON_SAVE");
            Assert.Equal(new byte[] { (byte)'e', (byte)'n', 0 }, ProfileBytes().Skip(5).Take(3));
        }

        /// <summary>
        /// Languages are folders, then .pak files; the user's language is chosen first, then
        /// "en", then the first found.
        /// </summary>
        [Theory]
        [InlineData("fr-FR", "de,en.pak,fr.pak", "français")]
        [InlineData("ja-JP", "de,en.pak,fr.pak", "English")]
        [InlineData("ja-JP", "de,fr.pak", "Deutsch")]
        [InlineData("ja-JP", "zz,fr.pak", "zz")] // no known culture: the code is shown
        public void Language_IsChosenInOrder(string userCulture, string installed, string chosen)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string localized = Path.Combine(folder, "Data", "Localized");
            Directory.CreateDirectory(localized);
            foreach (string name in installed.Split(','))
            {
                if (name.EndsWith(".pak"))
                {
                    File.WriteAllText(Path.Combine(localized, name), "");
                }
                else
                {
                    Directory.CreateDirectory(Path.Combine(localized, name));
                }
            }
            Environment.CurrentDirectory = folder;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(userCulture);

            Open();
            Assert.Equal(chosen, Find<ComboBox>("COMBO_LANGUAGE").SelectedItem);
            Directory.Delete(folder, true);
        }
    }
}
