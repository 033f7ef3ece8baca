// Stand-in for the DotNetBar control library, which no registry serves.
// It holds only the members the forms use, built on System.Windows.Forms.ToolTip.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eTooltipColor
    {
        Gray,
        System
    }

    public enum eCornerType
    {
        Square
    }

    public enum eDotNetBarStyle
    {
        StyleManagerControlled
    }

    public class SuperTooltipInfo
    {
        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color)
        {
            HeaderText = headerText;
            FooterText = footerText;
            BodyText = bodyText;
            BodyImage = bodyImage;
            FooterImage = footerImage;
            Color = color;
        }

        public string HeaderText { get; set; }
        public string FooterText { get; set; }
        public string BodyText { get; set; }
        public Image BodyImage { get; set; }
        public Image FooterImage { get; set; }
        public eTooltipColor Color { get; set; }
    }

    public class SuperTooltip : Component
    {
        private readonly ToolTip toolTip = new ToolTip();

        public Font DefaultFont { get; set; }
        public SuperTooltipInfo DefaultTooltipSettings { get; set; }
        public string LicenseKey { get; set; }
        public Size MinimumTooltipSize { get; set; }

        // Shows the body text as the control's tooltip; a null info removes it.
        public void SetSuperTooltip(Control control, SuperTooltipInfo info)
        {
            toolTip.SetToolTip(control, info?.BodyText);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
