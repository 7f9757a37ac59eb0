using System.Windows.Forms;

namespace PrinoVex.Gadgets
{
    public enum Choice
    {
        OK = (int)MessageBoxButtons.OK
    }

    public enum IconType
    {
        ERROR = (int)MessageBoxIcon.Error
    }

    public static class Util
    {
        /// <summary>Shows the message to the user in a message box on the owner window.</summary>
        public static void ShowAlert(IWin32Window owner, string title, string message, Choice choice, IconType icon)
        {
            MessageBox.Show(owner, message, title, (MessageBoxButtons)choice, (MessageBoxIcon)icon);
        }
    }
}
