/*
 * Puts user-facing messages behind an interface; the settings provider treats DialogResult.Yes
 * from ShowDialog as confirmation to save.
 */
using System.Windows.Forms;

namespace TransClient.UI
{
    public interface IGraphicalUserInteractor
    {
        DialogResult ShowDialog(string message, string heading);
        void ShowMessage(string message);
        void ShowInfo(string message, string heading);
        void ShowError(string message, string heading);
    }
}
