/*
 * Shows a form whose only control is a Close button.
 */
using System.Windows.Forms;


namespace QuickCalc
{
    public partial class DownloadDlg : Telerik.WinControls.UI.RadForm
    {
        public DownloadDlg()
        {
            InitializeComponent();
        }

        
    }
}
