using System;
using Telerik.WinControls.UI;

namespace QuickCalc
{
    /// <summary>
    /// Asks for the name of a project copy and what the copy keeps. The caller reads the controls.
    /// The element options apply only to copied elements, and keeping the amount as text only to
    /// amounts set to zero, so each is offered only while the option it refines is checked.
    /// </summary>
    public partial class ProjectDuplicatDlg : RadForm
    {
        public ProjectDuplicatDlg()
        {
            InitializeComponent();
            this.LoadToolTips(false);
            UpdateOptions();
        }

        private void UpdateOptions()
        {
            bool copyElements = cbCopyElements.Enabled && cbCopyElements.Checked;
            cbCopyElementsSetZero.Enabled = copyElements;
            cbCopyElementsRemovePictures.Enabled = copyElements;
            cbCopyElementsKeepAmountAsText.Enabled = copyElements && cbCopyElementsSetZero.Checked;
            btOK.Enabled = tbName.Text.Trim().Length > 0;
        }

        private void Options_Changed(object sender, EventArgs e)
        {
            UpdateOptions();
        }
    }
}
