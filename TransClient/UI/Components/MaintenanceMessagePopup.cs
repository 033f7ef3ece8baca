/*
 * A maintenance message window whose heading, caption and size are all set in InitializeComponent.
 */
using System.Windows.Forms;
using TransClient.Properties;

namespace TransClient.UI.Components
{
    public partial class MaintenanceMessagePopup : Form
    {
        public MaintenanceMessagePopup()
        {
            InitializeComponent();
        }
    }
}
