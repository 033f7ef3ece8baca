using System.Windows.Forms;

namespace TransClient.UI
{
    /// <summary>
    /// Asks and informs the user through message boxes.
    /// </summary>
    public class MessageBoxUserInteractor : IGraphicalUserInteractor
    {
        public DialogResult ShowDialog(string message, string heading)
        {
            return MessageBox.Show(message, heading, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public void ShowMessage(string message)
        {
            MessageBox.Show(message);
        }

        public void ShowInfo(string message, string heading)
        {
            MessageBox.Show(message, heading, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void ShowError(string message, string heading)
        {
            MessageBox.Show(message, heading, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
