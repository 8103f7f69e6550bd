/*
 * Runs a settings form that reads a binary profile from a GrayMatter folder under the user's
 * Personal (Documents) folder into the UserSettings record m_oSettings, checks it field by field,
 * shows it in the controls, and saves it back or also starts Game.exe. Data moves both ways
 * through that one record: control handlers copy edits into it, and ApplySettingsToForm copies it
 * into the controls while _ProtectSettingsStruct is set, so those handlers stay silent. The chosen
 * Direct3D adapter decides which resolutions are listed and accepted, and the languages come from
 * names found under the Data/Localized folder. Config_Load fills the adapter and language lists
 * before the profile is read, because validation and display index into them.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Globalization;
using System.ComponentModel;

using Microsoft.DirectX.Direct3D;

namespace Config
{
    public partial class Config : Form
    {
        /// <summary>
        /// Settings record that is read from and written to the profile file; every handler and
        /// validator works on this one copy.
        /// </summary>
        UserSettings m_oSettings;
        /// <summary>
        /// While true, SetQualityCustom leaves the overall quality preset alone, so a preset chosen
        /// as a whole is not replaced by I_CUSTOM.
        /// </summary>
        bool m_bProtectQuality;
        /// <summary>
        /// While true, the handlers of the checkboxes and of the adapter, resolution and preset
        /// combos return without touching m_oSettings; the language handler does not check it.
        /// </summary>
        bool _ProtectSettingsStruct;
        /// <summary>
        /// Raw two-letter language codes in the same order as COMBO_LANGUAGE's items, whose texts
        /// may be replaced by native culture names; an item's index finds its code here.
        /// </summary>
        string[] _LanguageCodes;

        public Config()
        {
            InitializeComponent();

            m_bProtectQuality = false;
            _ProtectSettingsStruct = false;

            // Rand.Next() is never negative, so the remainder below is 0 or 1 and picks one of the
            // two pictures.
            System.Random Rand = new Random();

            int iRandValue = Rand.Next() % 2;
            if (iRandValue == 0)
            {
                PICTURE_GRAYMATTER.Image = global::Config.Properties.Resources.mask_david;
            }
            else
            {
                PICTURE_GRAYMATTER.Image = global::Config.Properties.Resources.joker_sam;
            }
        }

        private void Config_Load(object sender, EventArgs e)
        {
            // Items are added in Manager.Adapters order, so an item's index is the adapter number
            // stored in m_iAdapter and used by IsValidAdapter and GetResolutions.
            foreach (AdapterInformation info in Manager.Adapters)
            {
                COMBO_ADAPTER.Items.Add(info.Information.Description);
            }

            // Fills the language list and writes a default language into m_oSettings before the
            // profile is read; a profile that passes validation replaces the whole record,
            // language included.
            ResetLanguage();

            // No reason for popularity contest with only 1 language available
            if (COMBO_LANGUAGE.Items.Count < 2)
            {
                COMBO_LANGUAGE.Hide();
                labelLanguage.Hide();
            }

            // With _ProtectSettingsStruct false here, these assignments can run the combos' change
            // handlers, so the adapter handler may already rebuild the resolution list and the
            // rendering and quality handlers may rewrite presets in m_oSettings.
            COMBO_ADAPTER.SelectedIndex = 0;
            COMBO_RENDERING.SelectedIndex = 0;
            COMBO_QUALITY.SelectedIndex = 0;// Not UserSettings.eQualityPresets.I_MAX!!!

            // Rebuilds the resolution list for the first adapter, stores its first listed mode and
            // pushes the record into the form, which falls back to defaults if the record does not
            // pass AreSettingsValid.
            SetAdapter(0);

            // The profile path is the Personal folder, then GrayMatter, then Profile.dat; Save
            // builds the same path and creates the folder first.
            String strFilename = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "GrayMatter"), "Profile.dat");
            if (LoadParameters(strFilename) == false)
            {
                // ResetLanguage runs again after the defaults, so the stored code is always one of
                // the listed languages whatever the defaults hold. The defaults keep the adapter,
                // so the one read from a rejected profile, which may not exist here, is dropped.
                m_oSettings.m_iAdapter = 0;
                m_oSettings.SetDefaultSettings(UserSettings.eQualityPresets.I_DEFAULT);
                ResetLanguage();
            }

            // The form is filled once with the loaded or default settings; the quality guard is
            // held during that pass and dropped afterwards.
            m_bProtectQuality = true;
            ApplySettingsToForm();
            m_bProtectQuality = false;
        }

        private void BUTTON_SAVE_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void BUTTON_CANCEL_Click(object sender, EventArgs e)
        {
            Quit();
        }

        private void BUTTON_RUN_Click(object sender, EventArgs e)
        {
            Save();

            // Writing first and launching second means the profile on disk already holds the
            // current settings when the game process starts; the form then exits.
            System.Diagnostics.Process.Start("Game.exe");

            Quit();
        }

        /// <summary>
        /// Stores adapter i, cast to a byte, and rebuilds the resolution list for it; an adapter
        /// that fails IsValidAdapter leaves the settings unchanged and returns false.
        /// </summary>
        bool SetAdapter(int i)
        {
            if (false == IsValidAdapter(i))
            {
                return false;
            }

            m_oSettings.m_iAdapter = (byte)i;

            return GetResolutions();
        }

        /// <summary>
        /// Lists each distinct width-by-height of the current adapter's display modes at or above
        /// 1024 by 768 and makes the first such mode the stored resolution. Example: modes 800x600,
        /// 1024x768 at two refresh rates and 1280x1024 give the items 1024x768 and 1280x1024 and
        /// store 1024 by 768.
        /// </summary>
        bool GetResolutions()
        {
            int firstWidth = 0;
            int firstHeight = 0;

            if (false == IsValidAdapter(m_oSettings.m_iAdapter))
            {
                return false;
            }

            COMBO_RESOLUTION.Items.Clear();

            foreach (DisplayMode displayMode in Manager.Adapters[m_oSettings.m_iAdapter].SupportedDisplayModes)
            {
                if (displayMode.Width >= 1024 && displayMode.Height >= 768)
                {
                    // firstWidth stays 0 until a mode passes the size floor, so it takes the first
                    // qualifying mode in the adapter's order, not the smallest one.
                    if (firstWidth == 0)
                    {
                        firstWidth = displayMode.Width;
                        firstHeight = displayMode.Height;
                    }

                    string sResolution = displayMode.Width + "x" + displayMode.Height;
                    // The scan compares the text "WxH" against every listed item, so a size is
                    // added once however many modes share it with another refresh rate or format.
                    bool bAlreadyIn = false;
                    foreach (string listed in COMBO_RESOLUTION.Items)
                    {
                        if (sResolution == listed)
                            bAlreadyIn = true;
                    }
                    if (bAlreadyIn == false)
                        COMBO_RESOLUTION.Items.Add(sResolution);
                }
            }

            // Selecting the first item matches the width and height stored below, since that item
            // was built from the same first qualifying mode.
            COMBO_RESOLUTION.SelectedIndex = 0;
            m_oSettings.m_iWidth = (ushort)firstWidth;
            m_oSettings.m_iHeight = (ushort)firstHeight;

            // Refreshes every control from m_oSettings, so callers such as SetAdapter and
            // LoadParameters also change what the form shows.
            ApplySettingsToForm();

            return true;
        }

        /// <summary>
        /// Copies m_oSettings into the controls with _ProtectSettingsStruct set, so the handlers
        /// raised by these assignments do not write back or call each other. A record that fails
        /// AreSettingsValid is first replaced by the defaults, which changes m_oSettings itself.
        /// The guard is cleared at the end, not restored to an earlier value.
        /// </summary>
        void ApplySettingsToForm()
        {
            _ProtectSettingsStruct = true;

            if (!AreSettingsValid())
            {
                m_oSettings.SetDefaultSettings(UserSettings.eQualityPresets.I_DEFAULT);
            }

            CHECKBOX_VSYNC.Checked = m_oSettings.m_iVSync != 0;
            CHECKBOX_HWCURSOR.Checked = m_oSettings.m_iHwCursor != 0;

            COMBO_ADAPTER.SelectedIndex = m_oSettings.m_iAdapter;
            CHECKBOX_FULLSCREEN.Checked = m_oSettings.m_iFullScreen != 0;

            // Resolution items are stored as text, so the record is matched by rebuilding the same
            // form: width 1280 and height 1024 select the item "1280x1024".
            COMBO_RESOLUTION.SelectedItem = m_oSettings.m_iWidth + "x" + m_oSettings.m_iHeight;

            // Preset values are used directly as combo indices, so each combo's item order has to
            // follow its preset enum.
            COMBO_SHADOWS.SelectedIndex = m_oSettings.m_iPresetShadows;
            COMBO_MIRRORS.SelectedIndex = m_oSettings.m_iPresetMirrors;
            COMBO_RENDERING.SelectedIndex = m_oSettings.m_iPresetRendering;
            COMBO_QUALITY.SelectedIndex = m_oSettings.m_iPresetQuality;

            string language;
            // Two stored bytes make the code, e.g. 'd' and 'e' give "de". The item is found by the
            // culture's native name when .NET knows the code, else by the raw code, which is how
            // ResetLanguage labels items. Setting SelectedItem can raise
            // COMBO_LANGUAGE_SelectedIndexChanged, which ignores the guard and reapplies the
            // culture.
            language = ((char)m_oSettings.m_strLanguage0).ToString() + ((char)m_oSettings.m_strLanguage1).ToString();
            try
            {
                CultureInfo culture = new CultureInfo(language);
                COMBO_LANGUAGE.SelectedItem = culture.NativeName;
            }
            catch
            {
                COMBO_LANGUAGE.SelectedItem = language;
            }

            _ProtectSettingsStruct = false;
        }

        /// <summary>
        /// Checks the record in field order and returns false at the first failure: size and
        /// version must match this layout and constant, flags must be 0 or 1, volumes, brightness
        /// and contrast 0 to 100, the resolution a mode of the stored adapter, and each preset
        /// below its enum count. A bad language is not a failure; ResetLanguage replaces it, so
        /// this check can change m_oSettings and the language list.
        /// </summary>
        bool AreSettingsValid()
        {
            // m_iSize must equal the marshalled size of the record, so a profile written with a
            // different field layout is rejected.
            if (m_oSettings.m_iSize != Marshal.SizeOf(m_oSettings))
            {
                return false;
            }

            if (m_oSettings.m_iVersion != UserSettings.SETTINGS_VERSION)
            {
                return false;
            }

            if (!IsBoolean(m_oSettings.m_iFullScreen))
            {
                return false;
            }

            if (!IsValidResolution(m_oSettings.m_iAdapter, m_oSettings.m_iWidth, m_oSettings.m_iHeight))
            {
                return false;
            }

            if (!IsPercent(m_oSettings.m_iMusicVol))
            {
                return false;
            }

            if (!IsPercent(m_oSettings.m_iSfxVol))
            {
                return false;
            }

            if (!IsPercent(m_oSettings.m_iVoiceVol))
            {
                return false;
            }

            if (!IsBoolean(m_oSettings.m_iGameEnded))
            {
                return false;
            }

            if (!IsBoolean(m_oSettings.m_iSubtitle))
            {
                return false;
            }

            if (!IsValidInputConfig(m_oSettings.m_iInputConfig))
            {
                return false;
            }

            if (!IsPercent(m_oSettings.m_iBrightness))
            {
                return false;
            }

            if (!IsPercent(m_oSettings.m_iContrast))
            {
                return false;
            }

            if (!IsBoolean(m_oSettings.m_iVSync))
            {
                return false;
            }

            if (!IsBoolean(m_oSettings.m_iHwCursor))
            {
                return false;
            }

            if (!IsBoolean(m_oSettings.m_projectiveTextureIsEnabled))
            {
                return false;
            }

            if (!IsBoolean(m_oSettings.m_fogIsEnabled))
            {
                return false;
            }

            if (!IsValidPresetShadows(m_oSettings.m_iPresetShadows))
            {
                return false;
            }

            if (!IsValidPresetMirrors(m_oSettings.m_iPresetMirrors))
            {
                return false;
            }

            if (!IsValidPresetRendering(m_oSettings.m_iPresetRendering))
            {
                return false;
            }

            if (!IsValidPresetQuality(m_oSettings.m_iPresetQuality))
            {
                return false;
            }

            if (!IsValidLanguage())
            {
                ResetLanguage();
            }

            return true;
        }

        /// <summary>
        /// The code is valid when bytes 0 and 1 are set, byte 2 is zero, and a folder or .pak file
        /// of exactly that name exists under Data/Localized; the comparison is case-sensitive.
        /// </summary>
        bool IsValidLanguage()
        {
            if (m_oSettings.m_strLanguage0 == 0) { return false; }
            if (m_oSettings.m_strLanguage1 == 0) { return false; }
            if (m_oSettings.m_strLanguage2 != 0) { return false; }

            string lang = ((char)m_oSettings.m_strLanguage0).ToString() + ((char)m_oSettings.m_strLanguage1).ToString();

            foreach (string s in System.IO.Directory.GetDirectories(Path.Combine("Data", "Localized")))
            {
                int idx = s.LastIndexOf(Path.DirectorySeparatorChar);
                string langDir = s.Substring(idx + 1);

                if (lang == langDir) { return true; }
            }

            foreach (string s in System.IO.Directory.GetFiles(Path.Combine("Data", "Localized"), "*.pak"))
            {
                int idx = s.LastIndexOf(Path.DirectorySeparatorChar);
                // Drops the folder part and the four characters of ".pak": for a path ending in a
                // separator and "de.pak", idx points at that separator and the length works out to
                // 2, giving "de".
                string langDir = s.Substring(idx + 1, s.Length - idx - 1 - 4); // Remove path and '.pak'

                if (lang == langDir) { return true; }
            }

            return false;
        }

        /// <summary>
        /// Rebuilds COMBO_LANGUAGE from two-character folder names, then two-character .pak names,
        /// under Data/Localized, keeping codes whose characters fit in a byte. It picks a default,
        /// selects it and writes it into m_oSettings; with no candidates it returns false and
        /// leaves the list empty and the stored language unchanged.
        /// </summary>
        bool ResetLanguage()
        {
            String defaultLang = "";

            char[] szLangCode;

            // Read from the thread's current UI culture, which ApplyCulture changes, so after a
            // language has been applied a later call prefers that language over the one the form
            // started with.
            String userLanguage = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;

            COMBO_LANGUAGE.Items.Clear();

            foreach (string s in System.IO.Directory.GetDirectories(Path.Combine("Data", "Localized")))
            {
                int idx = s.LastIndexOf(Path.DirectorySeparatorChar);
                string langDir = s.Substring(idx + 1);
                szLangCode = langDir.ToCharArray();

                // Each character must be below 256 because the code is stored as one byte per
                // character in m_strLanguage0 and m_strLanguage1.
                if (langDir.Length == 2 && szLangCode[0] < 256 && szLangCode[1] < 256)
                {
                    COMBO_LANGUAGE.Items.Add(langDir);
                    if (defaultLang == "") { defaultLang = langDir; }
                }
            }

            foreach (string s in System.IO.Directory.GetFiles(Path.Combine("Data", "Localized"), "*.pak"))
            {
                int idx = s.LastIndexOf(Path.DirectorySeparatorChar);
                string langDir = s.Substring(idx + 1, s.Length - idx - 1 - 4); // Remove path and '.pak'
                szLangCode = langDir.ToCharArray();

                if (langDir.Length == 2 && szLangCode[0] < 256 && szLangCode[1] < 256)
                {
                    COMBO_LANGUAGE.Items.Add(langDir);
                    if (defaultLang == "") { defaultLang = langDir; }
                }
            }

            if (COMBO_LANGUAGE.Items.Count == 0)
            {
                return false;
            }

            // Codes are copied out before item texts are replaced, so _LanguageCodes keeps the
            // codes by index.
            _LanguageCodes = new string[COMBO_LANGUAGE.Items.Count];
            int j = -1;
            for (int i = 0; i < COMBO_LANGUAGE.Items.Count; i++)
            {
                _LanguageCodes[i] = (string)COMBO_LANGUAGE.Items[i];

                // "en" is taken only as the first fallback, while a match with the UI language
                // overrides it wherever it comes. Example: codes de, en, fr with UI language fr
                // give j 1 at en, then 2 at fr; with UI language ja, en stays; with neither
                // present j stays -1 and becomes 0.
                if (_LanguageCodes[i].CompareTo("en") == 0 && j == -1)
                {
                    j = i;
                }
                
                if (_LanguageCodes[i].CompareTo(userLanguage) == 0)
                {
                    j = i;
                }

                CultureInfo culture;
                try
                {
                    culture = new CultureInfo(_LanguageCodes[i]);
                }
                catch
                {
                    culture = null;
                }

                if (culture != null)
                {
                    // Codes .NET does not know as a culture keep their raw text, which
                    // ApplySettingsToForm and the language handler both expect.
                    COMBO_LANGUAGE.Items[i] = culture.NativeName;
                }
            }

            if (j < 0) { j = 0; }

            // Selecting the item can raise COMBO_LANGUAGE_SelectedIndexChanged, which writes the
            // same code and applies its culture; the bytes are then written here as well.
            COMBO_LANGUAGE.SelectedIndex = j;

            m_oSettings.m_strLanguage0 = (byte)_LanguageCodes[j][0];
            m_oSettings.m_strLanguage1 = (byte)_LanguageCodes[j][1];
            m_oSettings.m_strLanguage2 = 0;

            return true;
        }

        /// <summary>
        /// Adapter 0 is accepted without asking Direct3D; any other index must be below
        /// Manager.Adapters.Count. If reading the count throws, i is not 0 at that point, so the
        /// catch returns false.
        /// </summary>
        bool IsValidAdapter(int i)
        {
            // Always valid
            if (i == 0)
            {
                return true;
            }

            bool bResult = false;

            try
            {
                bResult = (i >= 0) && (i < Manager.Adapters.Count);
            }
            catch (Exception)
            {
                // Manager.Adapters.Count throws an exception when there is no hardware adapter??
                return i == 0;
            }

            return bResult;
        }

        bool IsPercent(int i)
        {
            return (i >= 0) && (i <= 100);
        }

        bool IsBoolean(int i)
        {
            return (i == 0) || (i == 1);
        }

        bool IsValidPresetShadows(int i)
        {
            return (i >= 0) && (i < (int)UserSettings.eShadowsPresets.I_COUNT);
        }
        bool IsValidPresetMirrors(int i)
        {
            return (i >= 0) && (i < (int)UserSettings.eMirrorsPresets.I_COUNT);
        }
        bool IsValidPresetRendering(int i)
        {
            return (i >= 0) && (i < (int)UserSettings.eRenderingPresets.I_COUNT);
        }
        bool IsValidPresetQuality(int i)
        {
            return (i >= 0) && (i < (int)UserSettings.eQualityPresets.I_COUNT);
        }

        /// <summary>
        /// Bits 0 and 1 must hold 0, 1 or 2, bits 2 and 3 must hold 1 or 2, and all higher bits
        /// must be clear. Example: 5 is binary 0101, giving 1 and 1, so it passes; 3 fails on the
        /// low pair and 0 fails on the second pair.
        /// </summary>
        bool IsValidInputConfig(uint i)
        {
            uint mouseFlip = i & 3;
            uint lookAndMoveConfig = (i >> 2) & 3;
            uint emptyBits = i >> 4;

            if (mouseFlip > 2) { return false; }
            if (lookAndMoveConfig != 1 && lookAndMoveConfig != 2) { return false; }
            if (emptyBits != 0) { return false; }

            return true;
        }

        /// <summary>
        /// Accepts only an exact width and height match among the adapter's supported modes,
        /// whatever their refresh rate. A failure while listing modes shows a warning and counts as
        /// not found.
        /// </summary>
        bool IsValidResolution(int iAdapter, int iWidth, int iHeight)
        {
            if (false == IsValidAdapter(iAdapter))
            {
                return false;
            }

            try
            {
                foreach (DisplayMode displayMode in Manager.Adapters[iAdapter].SupportedDisplayModes)
                {
                    if (displayMode.Width == iWidth && displayMode.Height == iHeight)
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Failed to list display modes", "Failure", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return false;
        }

        /// <summary>
        /// Creates the GrayMatter folder if needed, then writes the record; a failed write shows a
        /// warning and returns false.
        /// </summary>
        bool Save()
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "GrayMatter");
            // Directory.CreateDirectory does nothing when the folder already exists, so Save can
            // run on every click.
            Directory.CreateDirectory(path);

            if (!SaveParameters(Path.Combine(path, "Profile.dat")))
            {
                MessageBox.Show("Failed to save settings", "Failure", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Disposes and closes the form and then ends the application's message loop; used by
        /// Cancel and after Run.
        /// </summary>
        void Quit()
        {
            Dispose();
            Close();

            Application.Exit();
        }

        /// <summary>
        /// Checkbox handlers store 1 or 0 only outside ApplySettingsToForm, which sets
        /// _ProtectSettingsStruct while it pushes values into the controls.
        /// </summary>
        private void CHECKBOX_VSYNC_CheckedChanged(object sender, EventArgs e)
        {
            if (!_ProtectSettingsStruct)
            {
                m_oSettings.m_iVSync = CHECKBOX_VSYNC.Checked ? (byte)1 : (byte)0;
            }
        }

        private void CHECKBOX_HWCURSOR_CheckedChanged(object sender, EventArgs e)
        {
            if (!_ProtectSettingsStruct)
            {
                m_oSettings.m_iHwCursor = CHECKBOX_HWCURSOR.Checked ? (byte)1 : (byte)0;
            }
        }

        private void COMBO_ADAPTER_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_ProtectSettingsStruct)
            {
                SetAdapter(COMBO_ADAPTER.SelectedIndex);
            }
        }

        private void CHECKBOX_FULLSCREEN_CheckedChanged(object sender, EventArgs e)
        {
            if (!_ProtectSettingsStruct)
            {
                m_oSettings.m_iFullScreen = CHECKBOX_FULLSCREEN.Checked ? (byte)1 : (byte)0;
            }
        }

        /// <summary>
        /// Splits the item at its first 'x' and parses both halves: "1600x900" gives width 1600 and
        /// height 900. Items come from GetResolutions, which builds them in this same form.
        /// </summary>
        private void COMBO_RESOLUTION_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_ProtectSettingsStruct)
            {
                string s = COMBO_RESOLUTION.SelectedItem.ToString();
                int iIndex = s.IndexOf('x');
                m_oSettings.m_iWidth = ushort.Parse(s.Substring(0, iIndex));
                m_oSettings.m_iHeight = ushort.Parse(s.Substring(iIndex + 1, s.Length - iIndex - 1));
            }
        }

        /// <summary>
        /// The flag is read from the sender, then the overall quality becomes I_CUSTOM and the form
        /// is refreshed so the controls show what the record now holds.
        /// </summary>
        private void CHECKBOX_PROJECTION_CheckedChanged(object sender, EventArgs e)
        {
            if (!_ProtectSettingsStruct)
            {
                m_oSettings.m_projectiveTextureIsEnabled = ((CheckBox)sender).Checked ? (byte)1 : (byte)0;
                SetQualityCustom();
                ApplySettingsToForm();
            }
        }

        private void CHECKBOX_FOG_CheckedChanged(object sender, EventArgs e)
        {
            if (!_ProtectSettingsStruct)
            {
                m_oSettings.m_fogIsEnabled = ((CheckBox)sender).Checked ? (byte)1 : (byte)0;
                SetQualityCustom();
                ApplySettingsToForm();
            }
        }

        /// <summary>
        /// A group preset rewrites its part of m_oSettings, SetQualityCustom marks the overall
        /// preset custom, and ApplySettingsToForm pushes the result into every control under the
        /// guard, so this handler is not re-entered.
        /// </summary>
        private void COMBO_SHADOWS_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_ProtectSettingsStruct)
            {
                m_oSettings.SetShadowsSettings((UserSettings.eShadowsPresets)COMBO_SHADOWS.SelectedIndex);
                SetQualityCustom();
                ApplySettingsToForm();
            }
        }

        private void COMBO_MIRRORS_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_ProtectSettingsStruct)
            {
                m_oSettings.SetMirrorsSettings((UserSettings.eMirrorsPresets)COMBO_MIRRORS.SelectedIndex);
                SetQualityCustom();
                ApplySettingsToForm();
            }
        }

        private void COMBO_RENDERING_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_ProtectSettingsStruct)
            {
                m_oSettings.SetRenderingSettings((UserSettings.eRenderingPresets)COMBO_RENDERING.SelectedIndex);
                SetQualityCustom();
                ApplySettingsToForm();
            }
        }

        /// <summary>
        /// An overall preset rewrites the record through SetQualitySettings; m_bProtectQuality is
        /// held so SetQualityCustom cannot switch it to I_CUSTOM before the form is refreshed.
        /// </summary>
        private void COMBO_QUALITY_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_ProtectSettingsStruct)
            {
                m_bProtectQuality = true;
                m_oSettings.SetQualitySettings((UserSettings.eQualityPresets)COMBO_QUALITY.SelectedIndex);
                ApplySettingsToForm();
                m_bProtectQuality = false;
            }
        }

        /// <summary>
        /// Switches the thread's UI culture and reloads form texts for it. It reflects over fields
        /// declared on this form, suspends layout of each whose declared type derives from Control,
        /// sets the title from "$this.Text" and each field with a string Text property from
        /// "&lt;field name&gt;.Text", then resumes layout. Only texts change; sizes, positions and
        /// combo items are left as they are.
        /// </summary>
        void ApplyCulture(CultureInfo culture)
        {
            //change the current culture
            Thread.CurrentThread.CurrentUICulture = culture;

            //create the manager to get culture sensitive Resource Items
            ComponentResourceManager cmr = new ComponentResourceManager(this.GetType());

            //get all fields of the current form
            FieldInfo[] flds = this.GetType().GetFields(
                BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance);

            //suspend layout of form controls
            this.SuspendLayout();

            //suspend layout of del.controls
            for (int i = 0; i < flds.Length; i++)
            {
                // Fields are tested by declared type, so only control fields are suspended and
                // fields such as the settings record or the code array are skipped.
                if (flds[i].FieldType.IsSubclassOf(typeof(Control)))
                {
                    flds[i].FieldType.InvokeMember("SuspendLayout",
                    BindingFlags.InvokeMethod,
                    null, flds[i].GetValue(this), null);
                }
            }

            //apply culture of the form
            string s1 = cmr.GetString("$this.Text");
            if (s1 != null)
            {
                this.Text = s1;
            }

            //apply culture of the fields
            for (int i = 0; i < flds.Length; i++)
            {
                // all form controls should have Text prop
                if (flds[i].FieldType.GetProperty("Text", typeof(string)) != null)
                {
                    // GetString returns null for a missing key, so a control with no localized
                    // text keeps its current one; lookups use the UI culture just set, falling
                    // back through parent cultures to the neutral resources.
                    s1 = cmr.GetString(flds[i].Name + ".Text");
                    if (s1 != null)
                    {
                        flds[i].FieldType.InvokeMember("Text",
                        BindingFlags.SetProperty, null,
                        flds[i].GetValue(this),
                        new object[] { s1 });
                    }
                }
            }

            //resume layout of del.controls
            for (int i = 0; i < flds.Length; i++)
            {
                if (flds[i].FieldType.IsSubclassOf(typeof(Control)))
                {
                    flds[i].FieldType.InvokeMember("ResumeLayout",
                    BindingFlags.InvokeMethod,
                    null, flds[i].GetValue(this), new object[] { false });
                }
            }

            //resume layout of form
            this.ResumeLayout(true);
        }

        private void COMBO_LANGUAGE_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Handlers must not write back while item texts are replaced. The guard is restored
            // afterwards, since ApplySettingsToForm may have set it already.
            bool bProtectSettingsStruct = _ProtectSettingsStruct;
            _ProtectSettingsStruct = true;

            // _LanguageCodes holds the raw code for each item index, so the stored bytes are the
            // code even when the item shows a native name.
            char[] szLanguage = _LanguageCodes[COMBO_LANGUAGE.SelectedIndex].ToCharArray();
            m_oSettings.m_strLanguage0 = (byte)szLanguage[0];
            m_oSettings.m_strLanguage1 = (byte)szLanguage[1];
            m_oSettings.m_strLanguage2 = 0;

            CultureInfo culture = null;
            
            // A name that is no known culture keeps the texts as they are, as ResetLanguage lists it.
            try
            {
                culture = new CultureInfo(_LanguageCodes[COMBO_LANGUAGE.SelectedIndex]);
            }
            catch
            {
                culture = null;
            }
            if (culture != null)
            {
                ApplyCulture(culture); // Apply resource file culture info

                // Apply new culture to combo boxes to reflect new language!
                ComponentResourceManager cmr = new ComponentResourceManager(this.GetType());
                this.SuspendLayout();
                for (int i = 0; i < COMBO_SHADOWS.Items.Count; i++)
                {
                    // Keys follow the designer's naming: index 0 reads "COMBO_SHADOWS.Items" and
                    // later ones add the index, so i 2 reads "COMBO_SHADOWS.Items2".
                    COMBO_SHADOWS.Items[i] = cmr.GetString("COMBO_SHADOWS.Items" + (i > 0 ? i.ToString() : ""));
                }
                for (int i = 0; i < COMBO_MIRRORS.Items.Count; i++)
                {
                    COMBO_MIRRORS.Items[i] = cmr.GetString("COMBO_MIRRORS.Items" + (i > 0 ? i.ToString() : ""));
                }
                for (int i = 0; i < COMBO_RENDERING.Items.Count; i++)
                {
                    COMBO_RENDERING.Items[i] = cmr.GetString("COMBO_RENDERING.Items" + (i > 0 ? i.ToString() : ""));
                }
                for (int i = 0; i < COMBO_QUALITY.Items.Count; i++)
                {
                    COMBO_QUALITY.Items[i] = cmr.GetString("COMBO_QUALITY.Items" + (i > 0 ? i.ToString() : ""));
                }
                this.ResumeLayout(true);
            }

            _ProtectSettingsStruct = bProtectSettingsStruct;
        }

        /// <summary>
        /// Marks the overall quality as I_CUSTOM after a single group changed, unless
        /// m_bProtectQuality is set.
        /// </summary>
        void SetQualityCustom()
        {
            if (!m_bProtectQuality)
            {
                m_oSettings.SetQualitySettings(UserSettings.eQualityPresets.I_CUSTOM);
            }
        }

        /// <summary>
        /// Returns false when the file is missing, the read throws, or the loaded record fails
        /// AreSettingsValid. After an attempted read it still selects the stored adapter, which
        /// rebuilds the resolution list; on false the caller fills in defaults.
        /// </summary>
        bool LoadParameters(string strFilename)
        {
            bool bSuccess = true;

            FileStream stream = null;

            if (!File.Exists(strFilename))
            {
                return false;
            }

            try
            {
                stream = File.OpenRead(strFilename);

                // StructGetter.ReadBlock returns an object of the record's type read from the
                // stream; if it throws, m_oSettings keeps its previous contents.
                m_oSettings = (UserSettings)StructGetter.ReadBlock(stream, m_oSettings.GetType());
            }
            catch (Exception)
            {
                bSuccess = false;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }

            // SetAdapter overwrites width and height with the first listed mode, so the loaded
            // resolution is kept aside and put back for AreSettingsValid to check.
            ushort oldWidth = m_oSettings.m_iWidth;
            ushort oldHeight = m_oSettings.m_iHeight;
            SetAdapter(m_oSettings.m_iAdapter);
            m_oSettings.m_iWidth = oldWidth;
            m_oSettings.m_iHeight = oldHeight;

            if (!bSuccess)
            {
                return bSuccess;
            }

            return AreSettingsValid();
        }

        /// <summary>
        /// Creates or truncates the file and writes the record with StructGetter.WriteBlock; any
        /// exception returns false, and the stream is closed either way.
        /// </summary>
        bool SaveParameters(string strFilename)
        {
            bool bSuccess = true;

            FileStream stream = null;

            try
            {
                stream = File.Create(strFilename);

                StructGetter.WriteBlock(stream, m_oSettings);
            }
            catch (Exception)
            {
                bSuccess = false;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }

            return bSuccess;
        }
    }
}
