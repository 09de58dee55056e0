/*
 * Builds a fixed-size prompt with one text box, centred on its parent. OK and Cancel close it
 * through their DialogResult and are the form's accept and cancel buttons, so Enter and Escape
 * work without any handler. The caller reads Value after ShowDialog returns OK.
 */
using System.Windows.Forms;

namespace QuickCalc
{
    /// <summary>
    /// Asks for one line of text. Value holds the text after OK; maxLength 0 sets no limit, and
    /// the info line shows only when info is given.
    /// </summary>
    public class InputDialog : Telerik.WinControls.UI.RadForm
    {
        private Telerik.WinControls.UI.RadLabel lPrompt;
        private Telerik.WinControls.UI.RadTextBox tbValue;
        private Telerik.WinControls.UI.RadLabel lInfo;
        private Telerik.WinControls.UI.RadButton btOK;
        private Telerik.WinControls.UI.RadButton btCancel;

        public InputDialog(string caption, string prompt, string value, string info = "", int maxLength = 0, object tag = null)
        {
            InitializeComponent();
            this.Text = caption;
            this.lPrompt.Text = prompt;
            this.tbValue.Text = value;
            // With maxLength 0 or below, the text box keeps its default limit.
            if (maxLength > 0)
                this.tbValue.MaxLength = maxLength;
            this.lInfo.Text = info;
            this.lInfo.Visible = !string.IsNullOrEmpty(info);
            this.btOK.Text = QuickCalc.Properties.Resources.Text_OKButton;
            this.btCancel.Text = QuickCalc.Properties.Resources.Text_CancelButton;
            // Tag only travels with the dialog for the caller; nothing here reads it.
            this.Tag = tag;
        }

        public string Value
        {
            get { return this.tbValue.Text; }
        }

        private void InitializeComponent()
        {
            this.lPrompt = new Telerik.WinControls.UI.RadLabel();
            this.tbValue = new Telerik.WinControls.UI.RadTextBox();
            this.lInfo = new Telerik.WinControls.UI.RadLabel();
            this.btOK = new Telerik.WinControls.UI.RadButton();
            this.btCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lPrompt
            // 
            this.lPrompt.AutoSize = false;
            this.lPrompt.Location = new System.Drawing.Point(12, 12);
            this.lPrompt.Name = "lPrompt";
            this.lPrompt.Size = new System.Drawing.Size(376, 18);
            this.lPrompt.TabIndex = 0;
            // 
            // tbValue
            // 
            this.tbValue.Location = new System.Drawing.Point(12, 36);
            this.tbValue.Name = "tbValue";
            this.tbValue.Size = new System.Drawing.Size(376, 20);
            this.tbValue.TabIndex = 1;
            // 
            // lInfo
            // 
            this.lInfo.AutoSize = false;
            this.lInfo.Location = new System.Drawing.Point(12, 62);
            this.lInfo.Name = "lInfo";
            this.lInfo.Size = new System.Drawing.Size(376, 36);
            this.lInfo.TabIndex = 2;
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(162, 104);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(110, 24);
            this.btOK.TabIndex = 3;
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(278, 104);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(110, 24);
            this.btCancel.TabIndex = 4;
            // 
            // InputDialog
            // 
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 140);
            this.Controls.Add(this.lPrompt);
            this.Controls.Add(this.tbValue);
            this.Controls.Add(this.lInfo);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
