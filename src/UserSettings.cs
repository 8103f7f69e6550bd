/*
 * Defines a fixed, byte-packed settings record and the presets that fill it. Every field is
 * marshalled as a one- or two-byte unsigned value with no padding, so the record's bytes can be
 * written or read as one block. SetDefaultSettings stamps the size and version, sets display,
 * audio and input defaults, then hands off to SetQualitySettings. That method sets fog and
 * projective texture and calls the shadow, mirror and rendering preset setters. Each setter first
 * records the preset it was given and then sets only the low-level fields it owns.
 */
using System;
using System.Runtime.InteropServices;

namespace Config
{
    /// <summary>
    /// Pack = 1 places each field directly after the previous one, so reordering, adding or
    /// resizing a field changes the byte layout that stored data is read against.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct UserSettings
    {
        /// <summary>
        /// A const takes no space in the marshalled layout; SetDefaultSettings copies it into
        /// m_iVersion.
        /// </summary>
        public const byte SETTINGS_VERSION = 2;

        ////// NEW PROPERTIES /////////////
        // WARNING: in binary serialization/deserialization, ushort and
        // byte types are written/read as 2-byte and 1-byte values.  Type
        // bool is read as a 4-byte value.
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 m_iSize;                      // size of UserSettings in bytes
        [MarshalAs(UnmanagedType.U1)]
        public Byte m_iVersion;                     // Version of UserSettings
        [MarshalAs(UnmanagedType.U1)]
        public Byte m_iAdapter;                     // Graphic adapter number
        [MarshalAs(UnmanagedType.U1)]
        public Byte m_iFullScreen;	                // 0: windowed, 1: fullscreen
        /// <summary>
        /// Three separate one-byte fields give the language exactly three bytes in the fixed
        /// layout.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        public Byte m_strLanguage0;
        [MarshalAs(UnmanagedType.U1)]
        public Byte m_strLanguage1;
        [MarshalAs(UnmanagedType.U1)]
        public Byte m_strLanguage2;                // Initialized language

        /// <summary>
        /// Width and height are two-byte fields, so neither can exceed 65535; the defaults are 1024
        /// by 768.
        /// </summary>
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 m_iWidth;
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 m_iHeight;

        [MarshalAs(UnmanagedType.U1)]
        public Byte m_iMusicVol;            // 0-100
        [MarshalAs(UnmanagedType.U1)]
        public Byte m_iSfxVol;              // 0-100
        [MarshalAs(UnmanagedType.U1)]
        public Byte m_iVoiceVol;            // 0-100
	    [MarshalAs(UnmanagedType.U1)]
        public Byte m_iGameEnded;			// 0:not ended game, 1:already ended
	    [MarshalAs(UnmanagedType.U1)]
        public Byte m_iSubtitle;				//	1: turn on, 0:turn off
        [MarshalAs(UnmanagedType.U1)]
        public Byte m_iInputConfig;

        [MarshalAs(UnmanagedType.U1)]
        public Byte m_iBrightness;			// 0 to 0xff
        [MarshalAs(UnmanagedType.U1)]
        public Byte m_iContrast;			// 0 to 0xff
        [MarshalAs(UnmanagedType.U1)]
        public Byte m_iDisplayScale;		// Size of display area

	    [MarshalAs(UnmanagedType.U1)]
        public Byte m_iVSync;				// 1:vsync on 0:off
	    [MarshalAs(UnmanagedType.U1)]
        public Byte m_iHwCursor;			// 1:hardware cursor on, 0:off
	    [MarshalAs(UnmanagedType.U1)]
        public Byte m_iBloom;				// 1:on, 0:off
	    [MarshalAs(UnmanagedType.U1)]
        public Byte m_iShadow;				// eShadowQuality
	    [MarshalAs(UnmanagedType.U1)]
        public Byte m_iShadowBlur;			// 1:blur shadows, 0:no blur
	    [MarshalAs(UnmanagedType.U1)]
        public Byte m_iNormalMap;           // 1:normal mapping on, 0:off
	    [MarshalAs(UnmanagedType.U1)]
        public Byte m_iMirror;				// 1:enable mirrors
	    [MarshalAs(UnmanagedType.U1)]
        public Byte m_iMirrorAntialias;	    // 1:enable mirror antialias
	    /// <summary>
	    /// Stores the eMultiSampleLevel sample count itself, so the presets write 0, 2 or 4.
	    /// </summary>
	    [MarshalAs(UnmanagedType.U1)]
        public Byte m_iMultisample;		    // eMultiSampleLevel
	    /// <summary>
	    /// Stores an eFilteringType value; the presets use bilinear (0), trilinear (1),
	    /// I_ANISOTROPIC00 (2) and I_ANISOTROPIC06 (8).
	    /// </summary>
	    [MarshalAs(UnmanagedType.U1)]
        public Byte m_iFiltering;			// eFilteringType

        [MarshalAs(UnmanagedType.U1)]
        public Byte m_projectiveTextureIsEnabled;   // 1: projective texture is enabled
	    [MarshalAs(UnmanagedType.U1)]
        public Byte m_fogIsEnabled;				// 1:on, 0:off

        /// <summary>
        /// These four bytes record which preset each setter last applied; every setter writes its
        /// byte before its switch, so even an unmatched value is stored.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        public Byte m_iPresetShadows;       // Value is of type eShadowsPresets
	    [MarshalAs(UnmanagedType.U1)]
        public Byte m_iPresetMirrors;       // Value is of type eMirrorsPresets
	    [MarshalAs(UnmanagedType.U1)]
        public Byte m_iPresetRendering;     // Value is of type eRenderingPresets
        [MarshalAs(UnmanagedType.U1)]
        public Byte m_iPresetQuality;       // Value is of type eQualityPresets

	// ///////////  END NEW PROPERTIES    /////////////////////

        // Call this method to quickly set all fields to default values.
        // Will ignore all information that is currently in the settings.
        public void SetDefaultSettings(eQualityPresets iQuality)
        {
            // Marshal.SizeOf gives the packed marshalled size: three two-byte fields and
            // thirty-one one-byte fields make 37 bytes, which fits in UInt16.
            m_iSize = (UInt16)Marshal.SizeOf(this);
            m_iVersion = SETTINGS_VERSION;

            // m_iAdapter and the three language bytes are not assigned here, so they keep whatever
            // the struct already held.
            m_iFullScreen = 1;
            m_iWidth = 1024;
            m_iHeight = 768;

            m_iMusicVol = 100;
            m_iSfxVol = 100;
            m_iVoiceVol = 100;
            m_iGameEnded = 0;
            m_iSubtitle = 1;
            m_iInputConfig = 5;

            // 50 out of the 0 to 255 range a byte field allows.
            m_iBrightness = 50;
            m_iContrast = 50;
            // 255 is the largest value the byte can hold.
            m_iDisplayScale = 255;
            m_iVSync = 0;
            m_iHwCursor = 1;

            // Passing I_CUSTOM or I_COUNT writes only m_iPresetQuality, leaving fog, projective
            // texture, the other preset bytes and the graphics fields unchanged.
            SetQualitySettings(iQuality);
        }

        /// <summary>
        /// I_ANISOTROPIC00 is 2 and I_ANISOTROPIC15 is 17, so I_FILTERING_COUNT is 18.
        /// </summary>
        public enum eFilteringType
        {
            I_BILINEAR = 0,
            I_TRILINEAR,
            I_ANISOTROPIC00,
            I_ANISOTROPIC01,
            I_ANISOTROPIC02,
            I_ANISOTROPIC03,
            I_ANISOTROPIC04,
            I_ANISOTROPIC05,
            I_ANISOTROPIC06,
            I_ANISOTROPIC07,
            I_ANISOTROPIC08,
            I_ANISOTROPIC09,
            I_ANISOTROPIC10,
            I_ANISOTROPIC11,
            I_ANISOTROPIC12,
            I_ANISOTROPIC13,
            I_ANISOTROPIC14,
            I_ANISOTROPIC15,

            I_FILTERING_COUNT
        };

        // values represent # of samples per pixel
        public enum eMultiSampleLevel
        {
            /// <summary>
            /// The values are sample counts, not positions. I_MULTISAMPLE_COUNT takes the next number
            /// after 4, which is 5.
            /// </summary>
            I_MULTISAMPLEx0 = 0, // no multisampling (default)
            I_MULTISAMPLEx1 = 1, // uses standard multisampling, which is different than basic supersampling
            I_MULTISAMPLEx2 = 2,
            I_MULTISAMPLEx4 = 4, // have to enable supersampling to get x4 multisampling.

            I_MULTISAMPLE_COUNT
        };

        public enum eQualityPresets
        {
            I_CUSTOM = 0,
            I_LOW,
            I_MEDIUM,
            I_HIGH,
            I_HIGHEST,

            /// <summary>
            /// I_COUNT is 5 and I_DEFAULT is 6; I_DEFAULT is never left in m_iPresetQuality,
            /// because SetQualitySettings replaces it with I_CUSTOM.
            /// </summary>
            I_COUNT,
            I_DEFAULT
        };

        public enum eRenderingPresets
        {
            I_LOW = 0,
            I_MEDIUM,
            I_HIGH,
            I_HIGHEST,

            I_COUNT
        };

        public enum eShadowsPresets
        {
            I_NONE = 0,
            I_LOW,
            I_HIGH,

            I_COUNT
        };

        public enum eShadowQuality
        {
            I_SHADOW_NONE = 0,		// no shadow buffers, fake blob shadows
            I_SHADOW_LOW,			// unfiltered shadows
            I_SHADOW_MED,			// bilinear filtering shadows
            I_SHADOW_HI,			// PCF 4-tap shadows

            I_SHADOW_COUNT
        };

        /// <summary>
        /// Here value 1 is I_MEDIUM, while in eShadowsPresets value 1 is I_LOW, so the shadow and
        /// mirror preset bytes do not share meanings.
        /// </summary>
        public enum eMirrorsPresets
        {
            I_NONE = 0,
            I_MEDIUM,
            I_HIGH,

            I_COUNT
        };

        // Values for Quality Presets
        // Change the Set***Settings() methods to change these values.
        public void SetQualitySettings(eQualityPresets iQuality)
        {
            // Written before the switch, so an unmatched value such as I_CUSTOM or I_COUNT is
            // recorded while every other field stays as it was.
            m_iPresetQuality = (Byte)iQuality;

            switch (iQuality)
            {
                case eQualityPresets.I_LOW:
                    m_projectiveTextureIsEnabled = 0;
                    m_fogIsEnabled = 0;
                    SetShadowsSettings(eShadowsPresets.I_NONE);
                    SetMirrorsSettings(eMirrorsPresets.I_NONE);
                    SetRenderingSettings(eRenderingPresets.I_LOW);
                    break;

                case eQualityPresets.I_MEDIUM:
                    m_fogIsEnabled = 1;
                    m_projectiveTextureIsEnabled = 1;
                    SetShadowsSettings(eShadowsPresets.I_LOW);
                    SetMirrorsSettings(eMirrorsPresets.I_MEDIUM);
                    SetRenderingSettings(eRenderingPresets.I_MEDIUM);
                    break;

                case eQualityPresets.I_HIGH:
                    m_fogIsEnabled = 1;
                    m_projectiveTextureIsEnabled = 1;
                    SetShadowsSettings(eShadowsPresets.I_HIGH);
                    SetMirrorsSettings(eMirrorsPresets.I_HIGH);
                    SetRenderingSettings(eRenderingPresets.I_HIGH);
                    break;

                // Differs from I_HIGH only in the rendering preset, which raises multisampling to
                // 4 and filtering to value 8.
                case eQualityPresets.I_HIGHEST:
                    m_fogIsEnabled = 1;
                    m_projectiveTextureIsEnabled = 1;
                    SetShadowsSettings(eShadowsPresets.I_HIGH);
                    SetMirrorsSettings(eMirrorsPresets.I_HIGH);
                    SetRenderingSettings(eRenderingPresets.I_HIGHEST);
                    break;

                // The default mix of low shadows, medium mirrors and low rendering matches none of
                // the named quality presets, so the stored quality becomes I_CUSTOM rather than 6.
                case eQualityPresets.I_DEFAULT:
                    m_iPresetQuality = (Byte)eQualityPresets.I_CUSTOM;
                    m_fogIsEnabled = 1;
                    m_projectiveTextureIsEnabled = 1;
                    SetShadowsSettings(eShadowsPresets.I_LOW);
                    SetMirrorsSettings(eMirrorsPresets.I_MEDIUM);
                    SetRenderingSettings(eRenderingPresets.I_LOW);
                    break;
            }
        }
        public void SetShadowsSettings(eShadowsPresets iQuality)
        {
            // A value outside the switch is still stored, while m_iShadow and m_iShadowBlur keep
            // their previous values.
            m_iPresetShadows = (byte)iQuality;

            switch (iQuality)
            {
                case eShadowsPresets.I_NONE:
                    m_iShadow = (Byte)eShadowQuality.I_SHADOW_NONE;
                    m_iShadowBlur = 0;
                    break;

                // The low preset uses I_SHADOW_MED with blur; no preset here chooses I_SHADOW_LOW.
                case eShadowsPresets.I_LOW:
                    m_iShadow = (Byte)eShadowQuality.I_SHADOW_MED;
                    m_iShadowBlur = 1;
                    break;

                case eShadowsPresets.I_HIGH:
                    m_iShadow = (Byte)eShadowQuality.I_SHADOW_HI;
                    m_iShadowBlur = 1;
                    break;
            }
        }
        public void SetMirrorsSettings(eMirrorsPresets iQuality)
        {
            m_iPresetMirrors = (byte)iQuality;

            // Mirror antialiasing is turned on only together with mirrors, at I_HIGH.
            switch (iQuality)
            {
                case eMirrorsPresets.I_NONE:
                    m_iMirror = 0;
                    m_iMirrorAntialias = 0;
                    break;

                case eMirrorsPresets.I_MEDIUM:
                    m_iMirror = 1;
                    m_iMirrorAntialias = 0;
                    break;

                case eMirrorsPresets.I_HIGH:
                    m_iMirror = 1;
                    m_iMirrorAntialias = 1;
                    break;
            }
        }
        public void SetRenderingSettings(eRenderingPresets iQuality)
        {
            // As in the other setters, an unmatched value is stored while bloom, normal map,
            // multisample and filtering keep their values.
            m_iPresetRendering = (byte)iQuality;

            switch (iQuality)
            {
                case eRenderingPresets.I_LOW:
                    m_iBloom = 0;
                    m_iNormalMap = 0;
                    m_iMultisample = (Byte)eMultiSampleLevel.I_MULTISAMPLEx0;
                    m_iFiltering = (Byte)eFilteringType.I_BILINEAR;
                    break;

                case eRenderingPresets.I_MEDIUM:
                    m_iBloom = 1;
                    m_iNormalMap = 1;
                    m_iMultisample = (Byte)eMultiSampleLevel.I_MULTISAMPLEx0;
                    m_iFiltering = (Byte)eFilteringType.I_TRILINEAR;
                    break;

                case eRenderingPresets.I_HIGH:
                    m_iBloom = 1;
                    m_iNormalMap = 1;
                    m_iMultisample = (Byte)eMultiSampleLevel.I_MULTISAMPLEx2;
                    m_iFiltering = (Byte)eFilteringType.I_ANISOTROPIC00;
                    break;

                case eRenderingPresets.I_HIGHEST:
                    m_iBloom = 1;
                    m_iNormalMap = 1;
                    // Stores a sample count of 4 and filtering value 8, which is I_ANISOTROPIC06.
                    m_iMultisample = (Byte)eMultiSampleLevel.I_MULTISAMPLEx4;
                    m_iFiltering = (Byte)eFilteringType.I_ANISOTROPIC06;
                    break;
            }
        }
    }
}
