// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>The form RadMessageBox shows its messages in.</summary>
    public class RadMessageBoxForm : RadForm
    {
        internal DialogResult ShowMessage(IWin32Window parent, string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon, MessageBoxDefaultButton defaultButton)
        {
            MessageBoxIcon nativeIcon = icon == RadMessageIcon.Info ? MessageBoxIcon.Information
                : icon == RadMessageIcon.Question ? MessageBoxIcon.Question
                : icon == RadMessageIcon.Exclamation ? MessageBoxIcon.Exclamation
                : icon == RadMessageIcon.Error ? MessageBoxIcon.Error : MessageBoxIcon.None;
            return MessageBox.Show(parent, text, caption, buttons, nativeIcon, defaultButton);
        }
    }
}
