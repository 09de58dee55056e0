/*
 * Dialog for editing a Project's catalogue data: name, description, ID, the BML value and the
 * currency units. It also shows, when price groups are enabled in the settings, whether price
 * groups follow product groups. The Load handler binds most controls directly to the Project, so
 * edits reach it through data binding rather than through OK. Cancel only closes the form and
 * restores nothing. The price-group choice is the one value OK writes explicitly, and OK stays
 * enabled only while the name is non-empty.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using QCDatabase.Entities;
using System.Windows;

namespace QuickCalc
{
    public class RootCatalogueDlg : Telerik.WinControls.UI.RadForm
    {

        /// <summary>
        /// The Project being edited, set once in the constructor. Load and the OK handler
        /// dereference it without a null check.
        /// </summary>
        Project _catalogue;

        // Form überschreibt den Löschvorgang der Basisklasse, um Komponenten zu bereinigen.
        private System.ComponentModel.IContainer components;

        private Telerik.WinControls.UI.RadLabel lName;
        private Telerik.WinControls.UI.RadTextBox tbName;
        private Telerik.WinControls.UI.RadTextBox tbDescription;
        private Telerik.WinControls.UI.RadLabel lDescription;
        private Telerik.WinControls.UI.RadLabel lIDValue;
        private Telerik.WinControls.UI.RadButton btCancel;
        private Telerik.WinControls.UI.RadButton btOK;
        private Telerik.WinControls.UI.RadLabel lID;
        private Telerik.WinControls.UI.RadLabel lML;
        private Telerik.WinControls.UI.RadSpinEditor seML;
        private Telerik.WinControls.UI.RadTextBox tbCurrencyShort;
        private Telerik.WinControls.UI.RadLabel lCurrencyUnitShort;
        private Telerik.WinControls.UI.RadTextBox tbCurrency;
        private Telerik.WinControls.UI.RadLabel lCurrency;
        private Telerik.WinControls.UI.RadLabel lPricegroups;
        private Telerik.WinControls.UI.RadRadioButton rbPriceGroupsOnLBGroups;
        private Telerik.WinControls.UI.RadRadioButton rbPriceGroupsOnProductGroups;

        /// <summary>
        /// The OK state computed here uses the designer text, because no binding exists yet. The
        /// TextChanged handler re-evaluates it once Load binds Name into tbName.
        /// </summary>
        public RootCatalogueDlg(Project cat)
        {

            // Dieser Aufruf ist für den Windows Form-Designer erforderlich.
            InitializeComponent();

            FormExtenstions.LoadToolTips(this, false);

            _catalogue = cat;

            btOK.Enabled = tbName.Text.Length > 0;
        }

        /// <summary>
        /// Stores which radio button is checked in UseProductGroups. Because the designer gives
        /// this button DialogResult OK, the caller sees OK after Close.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {

            _catalogue.UseProductGroups = rbPriceGroupsOnProductGroups.IsChecked;

            Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btEditAdditions_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clearing first leaves each control with a single binding for its property, since Windows
        /// Forms rejects two bindings on the same property.
        /// </summary>
        private void RootCatalogueDlg_Load(object sender, EventArgs e)
        {

            tbDescription.DataBindings.Clear();
            tbDescription.DataBindings.Add("Text", _catalogue, "Description");

            tbName.DataBindings.Clear();
            tbName.DataBindings.Add("Text", _catalogue, "Name");

            lIDValue.DataBindings.Clear();
            lIDValue.DataBindings.Add("Text", _catalogue, "ProjectID");

            seML.DataBindings.Clear();
            seML.DataBindings.Add("Value", _catalogue, "BML");

            tbCurrency.DataBindings.Add("Text", _catalogue, "CurrencyUnit");
            tbCurrencyShort.DataBindings.Add("Text", _catalogue, "CurrencyUnitShort");

            // The three price-group controls share one visibility flag. When they are hidden, the
            // radio buttons are still set below and OK still writes them back, so UseProductGroups
            // keeps its loaded value.
            lPricegroups.Visible = Properties.QuickCalcSettings.Default.App_UsePriceGroups;
            rbPriceGroupsOnProductGroups.Visible = Properties.QuickCalcSettings.Default.App_UsePriceGroups;
            rbPriceGroupsOnLBGroups.Visible = Properties.QuickCalcSettings.Default.App_UsePriceGroups;


            // The two radio buttons are set separately, so the second takes the inverse of the
            // first to keep exactly one checked. For example, UseProductGroups false leaves
            // ProductGroups unchecked and LBGroups checked.
            rbPriceGroupsOnProductGroups.IsChecked = _catalogue.UseProductGroups;
            rbPriceGroupsOnLBGroups.IsChecked = !rbPriceGroupsOnProductGroups.IsChecked;
        }

        /// <summary>
        /// An empty name disables OK, so the dialog cannot be confirmed without a name.
        /// </summary>
        private void tbName_TextChanged(object sender, EventArgs e)
        {

            btOK.Enabled = tbName.Text.Length > 0;
        }


        /// <summary>
        /// Disposes the designer container only on explicit disposal, then defers to the base form.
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(RootCatalogueDlg));
            this.lName = new Telerik.WinControls.UI.RadLabel();
            this.tbName = new Telerik.WinControls.UI.RadTextBox();
            this.tbDescription = new Telerik.WinControls.UI.RadTextBox();
            this.lDescription = new Telerik.WinControls.UI.RadLabel();
            this.lIDValue = new Telerik.WinControls.UI.RadLabel();
            this.btCancel = new Telerik.WinControls.UI.RadButton();
            this.btOK = new Telerik.WinControls.UI.RadButton();
            this.lID = new Telerik.WinControls.UI.RadLabel();
            this.lML = new Telerik.WinControls.UI.RadLabel();
            this.seML = new Telerik.WinControls.UI.RadSpinEditor();
            this.tbCurrencyShort = new Telerik.WinControls.UI.RadTextBox();
            this.lCurrencyUnitShort = new Telerik.WinControls.UI.RadLabel();
            this.tbCurrency = new Telerik.WinControls.UI.RadTextBox();
            this.lCurrency = new Telerik.WinControls.UI.RadLabel();
            this.lPricegroups = new Telerik.WinControls.UI.RadLabel();
            this.rbPriceGroupsOnLBGroups = new Telerik.WinControls.UI.RadRadioButton();
            this.rbPriceGroupsOnProductGroups = new Telerik.WinControls.UI.RadRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.lName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lIDValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lML)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seML)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCurrencyShort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lCurrencyUnitShort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCurrency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lCurrency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPricegroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPriceGroupsOnLBGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPriceGroupsOnProductGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lName
            // 
            resources.ApplyResources(this.lName, "lName");
            this.lName.Name = "lName";
            // 
            // tbName
            // 
            resources.ApplyResources(this.tbName, "tbName");
            this.tbName.MaxLength = 79;
            this.tbName.Name = "tbName";
            this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
            // 
            // tbDescription
            // 
            resources.ApplyResources(this.tbDescription, "tbDescription");
            this.tbDescription.Multiline = true;
            this.tbDescription.Name = "tbDescription";
            // 
            // lDescription
            // 
            resources.ApplyResources(this.lDescription, "lDescription");
            this.lDescription.Name = "lDescription";
            // 
            // lIDValue
            // 
            resources.ApplyResources(this.lIDValue, "lIDValue");
            this.lIDValue.Name = "lIDValue";
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Name = "btOK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // lID
            // 
            resources.ApplyResources(this.lID, "lID");
            this.lID.Name = "lID";
            // 
            // lML
            // 
            resources.ApplyResources(this.lML, "lML");
            this.lML.Name = "lML";
            // 
            // seML
            // 
            resources.ApplyResources(this.seML, "seML");
            this.seML.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.seML.Name = "seML";
            this.seML.NullableValue = new decimal(new int[] {
            42,
            0,
            0,
            0});
            this.seML.TabStop = false;
            this.seML.Value = new decimal(new int[] {
            42,
            0,
            0,
            0});
            // 
            // tbCurrencyShort
            // 
            resources.ApplyResources(this.tbCurrencyShort, "tbCurrencyShort");
            this.tbCurrencyShort.MaxLength = 59;
            this.tbCurrencyShort.Name = "tbCurrencyShort";
            // 
            // lCurrencyUnitShort
            // 
            resources.ApplyResources(this.lCurrencyUnitShort, "lCurrencyUnitShort");
            this.lCurrencyUnitShort.Name = "lCurrencyUnitShort";
            // 
            // tbCurrency
            // 
            resources.ApplyResources(this.tbCurrency, "tbCurrency");
            this.tbCurrency.MaxLength = 59;
            this.tbCurrency.Name = "tbCurrency";
            // 
            // lCurrency
            // 
            resources.ApplyResources(this.lCurrency, "lCurrency");
            this.lCurrency.Name = "lCurrency";
            // 
            // lPricegroups
            // 
            resources.ApplyResources(this.lPricegroups, "lPricegroups");
            this.lPricegroups.Name = "lPricegroups";
            // 
            // rbPriceGroupsOnLBGroups
            // 
            resources.ApplyResources(this.rbPriceGroupsOnLBGroups, "rbPriceGroupsOnLBGroups");
            this.rbPriceGroupsOnLBGroups.Name = "rbPriceGroupsOnLBGroups";
            // 
            // rbPriceGroupsOnProductGroups
            // 
            resources.ApplyResources(this.rbPriceGroupsOnProductGroups, "rbPriceGroupsOnProductGroups");
            this.rbPriceGroupsOnProductGroups.Name = "rbPriceGroupsOnProductGroups";
            // 
            // RootCatalogueDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.rbPriceGroupsOnProductGroups);
            this.Controls.Add(this.rbPriceGroupsOnLBGroups);
            this.Controls.Add(this.lPricegroups);
            this.Controls.Add(this.tbCurrencyShort);
            this.Controls.Add(this.lCurrencyUnitShort);
            this.Controls.Add(this.tbCurrency);
            this.Controls.Add(this.lCurrency);
            this.Controls.Add(this.seML);
            this.Controls.Add(this.lML);
            this.Controls.Add(this.lID);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.lIDValue);
            this.Controls.Add(this.tbDescription);
            this.Controls.Add(this.lDescription);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lName);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RootCatalogueDlg";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowInTaskbar = false;
            this.ThemeName = "ControlDefault";
            this.Load += new System.EventHandler(this.RootCatalogueDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lIDValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lML)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seML)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCurrencyShort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lCurrencyUnitShort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCurrency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lCurrency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPricegroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPriceGroupsOnLBGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPriceGroupsOnProductGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
