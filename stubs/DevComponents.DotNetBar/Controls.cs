// Stand-in for the DotNetBar control library, which no registry serves.
// It holds only the members the forms use; the controls are the plain Windows Forms ones.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class ControlBackgroundStyle
    {
        public eCornerType CornerType { get; set; }
    }

    public class CheckBoxX : CheckBox
    {
        public ControlBackgroundStyle BackgroundStyle { get; } = new ControlBackgroundStyle();
        public eDotNetBarStyle Style { get; set; }
    }

    // The two flags are only stored; the grid paints as a plain DataGridView.
    public class DataGridViewX : DataGridView
    {
        public bool HighlightSelectedColumnHeaders { get; set; }
        public bool PaintEnhancedSelection { get; set; }
    }
}
