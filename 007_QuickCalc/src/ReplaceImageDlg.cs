/*
 * Dialog for two image options used when replacing an element. The constructor loads both check
 * boxes from the application settings object, and only the OK click writes them back before
 * closing. Closing the form any other way leaves the settings as they were.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using QCDatabase.Entities;
using System.Windows;

namespace QuickCalc
{
    public class ReplaceImageDlg : Telerik.WinControls.UI.RadForm
    {


        // Form überschreibt den Löschvorgang der Basisklasse, um Komponenten zu bereinigen.
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Internal rather than private, so code in the same assembly can read or set the box
        /// states directly.
        /// </summary>
        internal Telerik.WinControls.UI.RadCheckBox cbKeepTargetImages;
        internal Telerik.WinControls.UI.RadCheckBox cbCopySourceImages;
        private Telerik.WinControls.UI.RadButton btOK;

        public ReplaceImageDlg()
        {

            // Dieser Aufruf ist für den Windows Form-Designer erforderlich.
            InitializeComponent();

            // Fügen Sie Initialisierungen nach dem InitializeComponent()-Aufruf hinzu.
            cbCopySourceImages.Checked = Properties.QuickCalcSettings.Default.App_ReplaceElementCopySourceImages;
            cbKeepTargetImages.Checked = Properties.QuickCalcSettings.Default.App_ReplaceElementKeepTargetImages;
        }

        /// <summary>
        /// Copies the current state of both boxes into the settings object. This is the only place
        /// in the dialog that changes those settings.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {

            Properties.QuickCalcSettings.Default.App_ReplaceElementCopySourceImages = cbCopySourceImages.Checked;
            Properties.QuickCalcSettings.Default.App_ReplaceElementKeepTargetImages = cbKeepTargetImages.Checked;
            Close();
        }



        /// <summary>
        /// Releases the designer container only on explicit disposal (disposing true), not during
        /// finalization, and then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // HINWEIS: Die folgende Prozedur ist für den Windows Form-Designer erforderlich
        // Sie kann mit dem Windows Form-Designer geändert werden.  
        // Verwenden Sie nicht den Code-Editor zur Bearbeitung.
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ReplaceImageDlg));
            this.cbKeepTargetImages = new Telerik.WinControls.UI.RadCheckBox();
            this.cbCopySourceImages = new Telerik.WinControls.UI.RadCheckBox();
            this.btOK = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.cbKeepTargetImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCopySourceImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // cbKeepTargetImages
            // 
            this.cbKeepTargetImages.CausesValidation = false;
            resources.ApplyResources(this.cbKeepTargetImages, "cbKeepTargetImages");
            this.cbKeepTargetImages.Name = "cbKeepTargetImages";
            // 
            // cbCopySourceImages
            // 
            this.cbCopySourceImages.CausesValidation = false;
            resources.ApplyResources(this.cbCopySourceImages, "cbCopySourceImages");
            this.cbCopySourceImages.Name = "cbCopySourceImages";
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.Name = "btOK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // ReplaceImageDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.cbCopySourceImages);
            this.Controls.Add(this.cbKeepTargetImages);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ReplaceImageDlg";
            this.RootElement.ApplyShapeToControl = true;
            ((System.ComponentModel.ISupportInitialize)(this.cbKeepTargetImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCopySourceImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
