using System.ComponentModel;
using System.Windows.Forms;

namespace TransClient.UI.Components
{
    /// <summary>
    /// The grid of a tenant's file types; the container disposes it with the control holding it.
    /// </summary>
    public class CustomDataGridViewComponent : DataGridView
    {
        public CustomDataGridViewComponent(IContainer container)
        {
            container.Add(this);
        }
    }
}
