// Stand-in for Managed DirectX (Microsoft.DirectX.Direct3D), which no package registry serves.
// It holds only the members that the settings window calls, and answers from this machine's
// screens: one adapter per screen, whose display modes are the common sizes that fit within
// that screen, followed by the screen's own size.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.DirectX.Direct3D
{
    public static class Manager
    {
        public static List<AdapterInformation> Adapters
        {
            get
            {
                List<AdapterInformation> adapters = new List<AdapterInformation>();
                foreach (Screen screen in Screen.AllScreens)
                {
                    adapters.Add(new AdapterInformation(screen));
                }
                return adapters;
            }
        }
    }

    public class AdapterInformation
    {
        static readonly Size[] CommonSizes =
        {
            new Size(800, 600), new Size(1024, 768), new Size(1280, 720),
            new Size(1280, 1024), new Size(1920, 1080)
        };

        readonly Screen _Screen;

        internal AdapterInformation(Screen screen)
        {
            _Screen = screen;
        }

        public AdapterDetails Information
        {
            get { return new AdapterDetails { Description = _Screen.DeviceName }; }
        }

        public List<DisplayMode> SupportedDisplayModes
        {
            get
            {
                List<DisplayMode> modes = new List<DisplayMode>();
                Rectangle bounds = _Screen.Bounds;
                foreach (Size size in CommonSizes)
                {
                    if (size.Width <= bounds.Width && size.Height <= bounds.Height)
                    {
                        modes.Add(new DisplayMode { Width = size.Width, Height = size.Height });
                    }
                }
                modes.Add(new DisplayMode { Width = bounds.Width, Height = bounds.Height });
                return modes;
            }
        }
    }

    public struct AdapterDetails
    {
        public string Description;
    }

    public struct DisplayMode
    {
        public int Width;
        public int Height;
    }
}
