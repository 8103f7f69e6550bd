namespace Config
{
    partial class Config
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox PICTURE_GRAYMATTER;
        private System.Windows.Forms.GroupBox Window;
        private System.Windows.Forms.GroupBox Rendering;
        private System.Windows.Forms.ComboBox COMBO_RENDERING;
        private System.Windows.Forms.CheckBox CHECKBOX_HWCURSOR;
        private System.Windows.Forms.CheckBox CHECKBOX_VSYNC;
        private System.Windows.Forms.CheckBox CHECKBOX_FULLSCREEN;
        private System.Windows.Forms.GroupBox Effects;
        private System.Windows.Forms.GroupBox Quality;
        private System.Windows.Forms.ComboBox COMBO_QUALITY;
        private System.Windows.Forms.Button BUTTON_CANCEL;
        private System.Windows.Forms.Button BUTTON_SAVE;
        private System.Windows.Forms.Button BUTTON_RUN;

        private System.Windows.Forms.Label Label_Shadow;
        private System.Windows.Forms.ComboBox COMBO_SHADOWS;

        private System.Windows.Forms.Label Label_Mirrors;
        private System.Windows.Forms.ComboBox COMBO_MIRRORS;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox COMBO_LANGUAGE;
        private System.Windows.Forms.ComboBox COMBO_ADAPTER;
        private System.Windows.Forms.ComboBox COMBO_RESOLUTION;
        private System.Windows.Forms.Label labelLanguage;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config));
            this.Window = new System.Windows.Forms.GroupBox();
            this.COMBO_ADAPTER = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.COMBO_RESOLUTION = new System.Windows.Forms.ComboBox();
            this.CHECKBOX_HWCURSOR = new System.Windows.Forms.CheckBox();
            this.CHECKBOX_VSYNC = new System.Windows.Forms.CheckBox();
            this.CHECKBOX_FULLSCREEN = new System.Windows.Forms.CheckBox();
            this.Rendering = new System.Windows.Forms.GroupBox();
            this.COMBO_RENDERING = new System.Windows.Forms.ComboBox();
            this.Effects = new System.Windows.Forms.GroupBox();
            this.Label_Mirrors = new System.Windows.Forms.Label();
            this.COMBO_MIRRORS = new System.Windows.Forms.ComboBox();
            this.Label_Shadow = new System.Windows.Forms.Label();
            this.COMBO_SHADOWS = new System.Windows.Forms.ComboBox();
            this.Quality = new System.Windows.Forms.GroupBox();
            this.COMBO_QUALITY = new System.Windows.Forms.ComboBox();
            this.BUTTON_SAVE = new System.Windows.Forms.Button();
            this.BUTTON_RUN = new System.Windows.Forms.Button();
            this.BUTTON_CANCEL = new System.Windows.Forms.Button();
            this.COMBO_LANGUAGE = new System.Windows.Forms.ComboBox();
            this.PICTURE_GRAYMATTER = new System.Windows.Forms.PictureBox();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.Window.SuspendLayout();
            this.Rendering.SuspendLayout();
            this.Effects.SuspendLayout();
            this.Quality.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PICTURE_GRAYMATTER)).BeginInit();
            this.SuspendLayout();
            // 
            // Window
            // 
            this.Window.Controls.Add(this.COMBO_ADAPTER);
            this.Window.Controls.Add(this.label1);
            this.Window.Controls.Add(this.COMBO_RESOLUTION);
            this.Window.Controls.Add(this.CHECKBOX_HWCURSOR);
            this.Window.Controls.Add(this.CHECKBOX_VSYNC);
            this.Window.Controls.Add(this.CHECKBOX_FULLSCREEN);
            resources.ApplyResources(this.Window, "Window");
            this.Window.Name = "Window";
            this.Window.TabStop = false;
            // 
            // COMBO_ADAPTER
            // 
            this.COMBO_ADAPTER.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.COMBO_ADAPTER.FormattingEnabled = true;
            resources.ApplyResources(this.COMBO_ADAPTER, "COMBO_ADAPTER");
            this.COMBO_ADAPTER.Name = "COMBO_ADAPTER";
            this.COMBO_ADAPTER.SelectedIndexChanged += new System.EventHandler(this.COMBO_ADAPTER_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // COMBO_RESOLUTION
            // 
            this.COMBO_RESOLUTION.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.COMBO_RESOLUTION.FormattingEnabled = true;
            resources.ApplyResources(this.COMBO_RESOLUTION, "COMBO_RESOLUTION");
            this.COMBO_RESOLUTION.Name = "COMBO_RESOLUTION";
            this.COMBO_RESOLUTION.SelectedIndexChanged += new System.EventHandler(this.COMBO_RESOLUTION_SelectedIndexChanged);
            // 
            // CHECKBOX_HWCURSOR
            // 
            resources.ApplyResources(this.CHECKBOX_HWCURSOR, "CHECKBOX_HWCURSOR");
            this.CHECKBOX_HWCURSOR.Name = "CHECKBOX_HWCURSOR";
            this.CHECKBOX_HWCURSOR.UseVisualStyleBackColor = true;
            this.CHECKBOX_HWCURSOR.CheckedChanged += new System.EventHandler(this.CHECKBOX_HWCURSOR_CheckedChanged);
            // 
            // CHECKBOX_VSYNC
            // 
            resources.ApplyResources(this.CHECKBOX_VSYNC, "CHECKBOX_VSYNC");
            this.CHECKBOX_VSYNC.Name = "CHECKBOX_VSYNC";
            this.CHECKBOX_VSYNC.UseVisualStyleBackColor = true;
            this.CHECKBOX_VSYNC.CheckedChanged += new System.EventHandler(this.CHECKBOX_VSYNC_CheckedChanged);
            // 
            // CHECKBOX_FULLSCREEN
            // 
            resources.ApplyResources(this.CHECKBOX_FULLSCREEN, "CHECKBOX_FULLSCREEN");
            this.CHECKBOX_FULLSCREEN.Name = "CHECKBOX_FULLSCREEN";
            this.CHECKBOX_FULLSCREEN.UseVisualStyleBackColor = true;
            this.CHECKBOX_FULLSCREEN.CheckedChanged += new System.EventHandler(this.CHECKBOX_FULLSCREEN_CheckedChanged);
            // 
            // Rendering
            // 
            this.Rendering.Controls.Add(this.COMBO_RENDERING);
            resources.ApplyResources(this.Rendering, "Rendering");
            this.Rendering.Name = "Rendering";
            this.Rendering.TabStop = false;
            // 
            // COMBO_RENDERING
            // 
            this.COMBO_RENDERING.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.COMBO_RENDERING.FormattingEnabled = true;
            this.COMBO_RENDERING.Items.AddRange(new object[] {
            resources.GetString("COMBO_RENDERING.Items"),
            resources.GetString("COMBO_RENDERING.Items1"),
            resources.GetString("COMBO_RENDERING.Items2"),
            resources.GetString("COMBO_RENDERING.Items3")});
            resources.ApplyResources(this.COMBO_RENDERING, "COMBO_RENDERING");
            this.COMBO_RENDERING.Name = "COMBO_RENDERING";
            this.COMBO_RENDERING.SelectedIndexChanged += new System.EventHandler(this.COMBO_RENDERING_SelectedIndexChanged);
            // 
            // Effects
            // 
            this.Effects.Controls.Add(this.Label_Mirrors);
            this.Effects.Controls.Add(this.COMBO_MIRRORS);
            this.Effects.Controls.Add(this.Label_Shadow);
            this.Effects.Controls.Add(this.COMBO_SHADOWS);
            resources.ApplyResources(this.Effects, "Effects");
            this.Effects.Name = "Effects";
            this.Effects.TabStop = false;
            // 
            // Label_Mirrors
            // 
            resources.ApplyResources(this.Label_Mirrors, "Label_Mirrors");
            this.Label_Mirrors.Name = "Label_Mirrors";
            // 
            // COMBO_MIRRORS
            // 
            this.COMBO_MIRRORS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.COMBO_MIRRORS.FormattingEnabled = true;
            this.COMBO_MIRRORS.Items.AddRange(new object[] {
            resources.GetString("COMBO_MIRRORS.Items"),
            resources.GetString("COMBO_MIRRORS.Items1"),
            resources.GetString("COMBO_MIRRORS.Items2")});
            resources.ApplyResources(this.COMBO_MIRRORS, "COMBO_MIRRORS");
            this.COMBO_MIRRORS.Name = "COMBO_MIRRORS";
            this.COMBO_MIRRORS.SelectedIndexChanged += new System.EventHandler(this.COMBO_MIRRORS_SelectedIndexChanged);
            // 
            // Label_Shadow
            // 
            resources.ApplyResources(this.Label_Shadow, "Label_Shadow");
            this.Label_Shadow.Name = "Label_Shadow";
            // 
            // COMBO_SHADOWS
            // 
            this.COMBO_SHADOWS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.COMBO_SHADOWS.FormattingEnabled = true;
            this.COMBO_SHADOWS.Items.AddRange(new object[] {
            resources.GetString("COMBO_SHADOWS.Items"),
            resources.GetString("COMBO_SHADOWS.Items1"),
            resources.GetString("COMBO_SHADOWS.Items2")});
            resources.ApplyResources(this.COMBO_SHADOWS, "COMBO_SHADOWS");
            this.COMBO_SHADOWS.Name = "COMBO_SHADOWS";
            this.COMBO_SHADOWS.SelectedIndexChanged += new System.EventHandler(this.COMBO_SHADOWS_SelectedIndexChanged);
            // 
            // Quality
            // 
            this.Quality.Controls.Add(this.COMBO_QUALITY);
            resources.ApplyResources(this.Quality, "Quality");
            this.Quality.Name = "Quality";
            this.Quality.TabStop = false;
            // 
            // COMBO_QUALITY
            // 
            this.COMBO_QUALITY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.COMBO_QUALITY.FormattingEnabled = true;
            this.COMBO_QUALITY.Items.AddRange(new object[] {
            resources.GetString("COMBO_QUALITY.Items"),
            resources.GetString("COMBO_QUALITY.Items1"),
            resources.GetString("COMBO_QUALITY.Items2"),
            resources.GetString("COMBO_QUALITY.Items3"),
            resources.GetString("COMBO_QUALITY.Items4")});
            resources.ApplyResources(this.COMBO_QUALITY, "COMBO_QUALITY");
            this.COMBO_QUALITY.Name = "COMBO_QUALITY";
            this.COMBO_QUALITY.SelectedIndexChanged += new System.EventHandler(this.COMBO_QUALITY_SelectedIndexChanged);
            // 
            // BUTTON_SAVE
            // 
            resources.ApplyResources(this.BUTTON_SAVE, "BUTTON_SAVE");
            this.BUTTON_SAVE.Name = "BUTTON_SAVE";
            this.BUTTON_SAVE.UseVisualStyleBackColor = true;
            this.BUTTON_SAVE.Click += new System.EventHandler(this.BUTTON_SAVE_Click);
            // 
            // BUTTON_RUN
            // 
            resources.ApplyResources(this.BUTTON_RUN, "BUTTON_RUN");
            this.BUTTON_RUN.Name = "BUTTON_RUN";
            this.BUTTON_RUN.UseVisualStyleBackColor = true;
            this.BUTTON_RUN.Click += new System.EventHandler(this.BUTTON_RUN_Click);
            // 
            // BUTTON_CANCEL
            // 
            resources.ApplyResources(this.BUTTON_CANCEL, "BUTTON_CANCEL");
            this.BUTTON_CANCEL.Name = "BUTTON_CANCEL";
            this.BUTTON_CANCEL.UseVisualStyleBackColor = true;
            this.BUTTON_CANCEL.Click += new System.EventHandler(this.BUTTON_CANCEL_Click);
            // 
            // COMBO_LANGUAGE
            // 
            this.COMBO_LANGUAGE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.COMBO_LANGUAGE.FormattingEnabled = true;
            resources.ApplyResources(this.COMBO_LANGUAGE, "COMBO_LANGUAGE");
            this.COMBO_LANGUAGE.Name = "COMBO_LANGUAGE";
            this.COMBO_LANGUAGE.SelectedIndexChanged += new System.EventHandler(this.COMBO_LANGUAGE_SelectedIndexChanged);
            // 
            // PICTURE_GRAYMATTER
            // 
            this.PICTURE_GRAYMATTER.Image = global::Config.Properties.Resources.gmpic;
            resources.ApplyResources(this.PICTURE_GRAYMATTER, "PICTURE_GRAYMATTER");
            this.PICTURE_GRAYMATTER.Name = "PICTURE_GRAYMATTER";
            this.PICTURE_GRAYMATTER.TabStop = false;
            // 
            // labelLanguage
            // 
            this.labelLanguage.BackColor = System.Drawing.Color.Black;
            this.labelLanguage.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelLanguage, "labelLanguage");
            this.labelLanguage.Name = "labelLanguage";
            // 
            // Config
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelLanguage);
            this.Controls.Add(this.COMBO_LANGUAGE);
            this.Controls.Add(this.BUTTON_CANCEL);
            this.Controls.Add(this.BUTTON_RUN);
            this.Controls.Add(this.Quality);
            this.Controls.Add(this.BUTTON_SAVE);
            this.Controls.Add(this.Effects);
            this.Controls.Add(this.Rendering);
            this.Controls.Add(this.Window);
            this.Controls.Add(this.PICTURE_GRAYMATTER);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Config";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Config_Load);
            this.Window.ResumeLayout(false);
            this.Rendering.ResumeLayout(false);
            this.Effects.ResumeLayout(false);
            this.Quality.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PICTURE_GRAYMATTER)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
