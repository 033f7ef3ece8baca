// Stand-in for the DotNetBar control library, which no registry serves.
// It holds only the members the forms use; the controls are the plain Windows Forms ones.
using System;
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

        // A click (mouse or space bar) raises Click before the check changes, the order FormInfo
        // relies on; a plain CheckBox changes its check first.
        protected override void OnClick(EventArgs e)
        {
            AutoCheck = false;
            base.OnClick(e);
            AutoCheck = true;
            Checked = !Checked;
        }
    }

    // The two flags are only stored; the grid paints as a plain DataGridView.
    public class DataGridViewX : DataGridView
    {
        public bool HighlightSelectedColumnHeaders { get; set; }
        public bool PaintEnhancedSelection { get; set; }
    }
}
