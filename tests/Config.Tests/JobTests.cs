using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Config.Tests
{
    /// <summary>One test for each job of the settings window, used as a person would.</summary>
    public class JobTests : FormTest
    {
        [Fact]
        public void Start_ListsAdaptersResolutionsAndLanguages_AndShowsTheDefaults()
        {
            Open();

            Assert.NotEmpty(Find<ComboBox>("COMBO_ADAPTER").Items);
            Assert.Equal(0, Find<ComboBox>("COMBO_ADAPTER").SelectedIndex);
            Assert.Contains("1024x768", Find<ComboBox>("COMBO_RESOLUTION").Items.Cast<string>());
            Assert.Equal(new object[] { "English", "français" }, Find<ComboBox>("COMBO_LANGUAGE").Items.Cast<object>());

            Assert.Equal("1024x768", Find<ComboBox>("COMBO_RESOLUTION").SelectedItem);
            Assert.True(Find<CheckBox>("CHECKBOX_FULLSCREEN").Checked);
            Assert.False(Find<CheckBox>("CHECKBOX_VSYNC").Checked);
            Assert.True(Find<CheckBox>("CHECKBOX_HWCURSOR").Checked);
            Assert.Equal("Low", Find<ComboBox>("COMBO_SHADOWS").SelectedItem);
            Assert.Equal("Medium", Find<ComboBox>("COMBO_MIRRORS").SelectedItem);
            Assert.Equal("Low", Find<ComboBox>("COMBO_RENDERING").SelectedItem);
            Assert.Equal("Custom", Find<ComboBox>("COMBO_QUALITY").SelectedItem);
            Assert.Equal("English", Find<ComboBox>("COMBO_LANGUAGE").SelectedItem);
        }

        [Fact]
        public void DisplaySettings_AreStoredAndAdapterRebuildsTheResolutions()
        {
            Open();
            ComboBox resolutions = Find<ComboBox>("COMBO_RESOLUTION");
            string[] items = resolutions.Items.Cast<string>().ToArray();
            Assert.Equal(items.Distinct(), items);
            Assert.All(items, s => Assert.True(int.Parse(s.Split('x')[0]) >= 1024 && int.Parse(s.Split('x')[1]) >= 768));

            string last = items[items.Length - 1];
            Choose("COMBO_RESOLUTION", last);
            Find<CheckBox>("CHECKBOX_FULLSCREEN").Checked = false;
            Find<CheckBox>("CHECKBOX_VSYNC").Checked = true;
            Find<CheckBox>("CHECKBOX_HWCURSOR").Checked = false;
            Click("BUTTON_SAVE");

            UserSettings saved = ReadProfile();
            Assert.Equal(last, saved.m_iWidth + "x" + saved.m_iHeight);
            Assert.Equal(new byte[] { 0, 1, 0 }, new[] { saved.m_iFullScreen, saved.m_iVSync, saved.m_iHwCursor });

            // Choosing the adapter again takes its first mode.
            Find<ComboBox>("COMBO_ADAPTER").SelectedIndex = -1;
            Find<ComboBox>("COMBO_ADAPTER").SelectedIndex = 0;
            Assert.Equal(items, resolutions.Items.Cast<string>());
            Assert.Equal(items[0], resolutions.SelectedItem);
            Click("BUTTON_SAVE");
            Assert.Equal(items[0], ReadProfile().m_iWidth + "x" + ReadProfile().m_iHeight);
        }

        [Fact]
        public void QualityPreset_SetsTheEffectCombos_AndAHandChangeTurnsItCustom()
        {
            Open();
            Choose("COMBO_QUALITY", "High");

            Assert.Equal("High", Find<ComboBox>("COMBO_SHADOWS").SelectedItem);
            Assert.Equal("High", Find<ComboBox>("COMBO_MIRRORS").SelectedItem);
            Assert.Equal("High", Find<ComboBox>("COMBO_RENDERING").SelectedItem);
            Click("BUTTON_SAVE");
            UserSettings saved = ReadProfile();
            Assert.Equal((byte)UserSettings.eQualityPresets.I_HIGH, saved.m_iPresetQuality);
            Assert.Equal((byte)UserSettings.eShadowQuality.I_SHADOW_HI, saved.m_iShadow);
            Assert.Equal(2, saved.m_iMultisample);

            Choose("COMBO_SHADOWS", "None");

            Assert.Equal("Custom", Find<ComboBox>("COMBO_QUALITY").SelectedItem);
            Assert.Equal("High", Find<ComboBox>("COMBO_MIRRORS").SelectedItem);
            Click("BUTTON_SAVE");
            saved = ReadProfile();
            Assert.Equal((byte)UserSettings.eQualityPresets.I_CUSTOM, saved.m_iPresetQuality);
            Assert.Equal((byte)UserSettings.eShadowQuality.I_SHADOW_NONE, saved.m_iShadow);
        }

        [Fact]
        public void Language_IsStoredAndTranslatesTheWindow()
        {
            Open();
            Choose("COMBO_LANGUAGE", "français");

            Assert.Equal("Enregistrer", Find<Button>("BUTTON_SAVE").Text);
            Assert.Equal("Effets", Find<GroupBox>("Effects").Text);
            Assert.Equal("Personnalisée", Find<ComboBox>("COMBO_QUALITY").Items[0]);
            Click("BUTTON_SAVE");
            Assert.Equal(new byte[] { (byte)'f', (byte)'r', 0 }, ProfileBytes().Skip(5).Take(3));

            Choose("COMBO_LANGUAGE", "English");
            Assert.Equal("Save", Find<Button>("BUTTON_SAVE").Text);
            Assert.Equal("Custom", Find<ComboBox>("COMBO_QUALITY").Items[0]);
        }

        [Fact]
        public void Save_WritesTheProfile_AndTheNextStartShowsIt()
        {
            Open();
            Find<CheckBox>("CHECKBOX_VSYNC").Checked = true;
            Choose("COMBO_QUALITY", "Highest");
            Click("BUTTON_SAVE");

            byte[] bytes = ProfileBytes();
            Assert.Equal(37, bytes.Length);
            Assert.Equal(new byte[] { 37, 0, UserSettings.SETTINGS_VERSION }, bytes.Take(3));

            Form.Dispose();
            Open();
            Assert.True(Find<CheckBox>("CHECKBOX_VSYNC").Checked);
            Assert.Equal("Highest", Find<ComboBox>("COMBO_QUALITY").SelectedItem);
            Assert.Equal("Highest", Find<ComboBox>("COMBO_RENDERING").SelectedItem);
        }

        [Fact]
        public void Run_SavesStartsTheGameAndCloses()
        {
            Open();
            Click("BUTTON_RUN");

            Assert.True(File.Exists(ProfilePath));
            Assert.True(Form.IsDisposed);
        }

        [Fact]
        public void Cancel_ClosesAndWritesNothing()
        {
            Open();
            Find<CheckBox>("CHECKBOX_VSYNC").Checked = true;
            Click("BUTTON_CANCEL");

            Assert.True(Form.IsDisposed);
            Assert.False(File.Exists(ProfilePath));
        }
    }
}
