using System.Windows.Forms;
using Telerik.WinControls;

namespace QuickCalc
{
    /// <summary>
    /// The delete question the EntityEditDlg_* dialogs share.
    /// </summary>
    internal static class EntityEditDlgHelper
    {
        /// <summary>
        /// An entry still used (usedCount > 0) is never deleted; otherwise the user confirms.
        /// </summary>
        public static bool ConfirmDelete(string name, int usedCount, string inUseText)
        {
            if (usedCount > 0)
            {
                RadMessageBox.Show(string.Format(inUseText, name, usedCount), Properties.Resources.Title_Delete);
                return false;
            }
            return RadMessageBox.Show(string.Format(Properties.Resources.Text_ReallyDelete, name), Properties.Resources.Title_Delete, MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.Yes;
        }
    }
}
