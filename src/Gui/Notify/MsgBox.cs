using System.Windows.Forms;

namespace Gui.Notify
{
    /// <summary>
    /// Modal message boxes of the program.
    /// </summary>
    public static class MsgBox
    {
        public static void Error(string msg)
        {
            MessageBox.Show(msg, Localization.Manager.GetText("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void Info(string msg)
        {
            MessageBox.Show(msg, Localization.Manager.GetText("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Asks a yes/no question; true when the user answers yes.
        /// </summary>
        public static bool Agree(string msg)
        {
            return MessageBox.Show(msg, Localization.Manager.GetText("Question"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// An information that needs the user's attention; the program ships no picture for it,
        /// so the warning icon stands for it.
        /// </summary>
        public static void Info_With_Picture(string msg, InfoWithPictureType type)
        {
            MessageBox.Show(msg, Localization.Manager.GetText(type.ToString()), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
