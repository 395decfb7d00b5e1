// Stands in for Cognex VisionPro (Cognex.VisionPro.Display and the display tool/status bars): the mouse modes of a
// display, and the tool bar and status bar that the parts place beside a display (empty controls here).
using System.Windows.Forms;

namespace Cognex.VisionPro.Display
{
    public enum CogDisplayMouseModeConstants { Pointer, Pan, Zoom }
}

namespace Cognex.VisionPro
{
    /// <summary>The tool bar of a display: an empty control.</summary>
    public class CogDisplayToolbarV2 : UserControl
    {
        public CogDisplayToolbarV2() { Height = 24; }
    }

    /// <summary>The status bar of a display: an empty control that keeps the space name it is told to show.</summary>
    public class CogDisplayStatusBarV2 : UserControl
    {
        public string CoordinateSpaceName { get; set; } = "*\\#";

        public CogDisplayStatusBarV2() { Height = 22; }
    }
}
