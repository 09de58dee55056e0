using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

using QCDatabase;
using QCDatabase.Entities;

namespace QuickCalc
{
    /// <summary>
    /// Edits the given project, the counterpart of RootCatalogueDlg for projects: its fields are
    /// data-bound and, with the price-group choice, written into the project only on OK, so a
    /// caller's save after Cancel stores the project as it was; the buttons open the project's
    /// attributes, images and variables. The callers save the project's own fields; the
    /// attributes, which their dialog changes in memory, are saved here when it closes.
    /// </summary>
    public partial class ProjectDlg : RadForm
    {
        private QCCurrentData _CurData;
        private Project _Project;
        private readonly List<Binding> _bindings = new List<Binding>();

        public ProjectDlg(QCCurrentData curData, Project prj, bool isMainForm)
        {
            InitializeComponent();
            this.LoadToolTips(isMainForm);

            _CurData = curData;
            _Project = prj;
        }

        private void ProjectDlg_Load(object sender, EventArgs e)
        {
            // Clearing first stops a repeated Load from adding a second binding.
            Bind(tbName, "Text", "Name");
            Bind(tbLongName, "Text", "LongName");
            Bind(tbDescription, "Text", "Description");
            Bind(tbNote, "Text", "Note");
            Bind(lIDValue, "Text", "ProjectID");
            Bind(dtPriceBase, "Value", "PriceBase");
            Bind(seML, "Value", "BML");
            Bind(seVAT, "Value", "VAT");
            Bind(seDiscount, "Value", "Discount");
            Bind(cbUseDiscount, "Checked", "UseDiscount");
            Bind(tbCurrency, "Text", "CurrencyUnit");
            Bind(tbCurrencyShort, "Text", "CurrencyUnitShort");

            lPricegroups.Visible = Properties.QuickCalcSettings.Default.App_UsePriceGroups;
            rbPriceGroupsOnProductGroups.Visible = Properties.QuickCalcSettings.Default.App_UsePriceGroups;
            rbPriceGroupsOnLBGroups.Visible = Properties.QuickCalcSettings.Default.App_UsePriceGroups;

            rbPriceGroupsOnProductGroups.IsChecked = _Project.UseProductGroups;
            rbPriceGroupsOnLBGroups.IsChecked = !rbPriceGroupsOnProductGroups.IsChecked;
        }

        private void Bind(Control control, string controlProperty, string projectProperty)
        {
            control.DataBindings.Clear();
            _bindings.Add(control.DataBindings.Add(controlProperty, _Project, projectProperty, false, DataSourceUpdateMode.Never));
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            foreach (Binding binding in _bindings)
                binding.WriteValue();
            // This choice is not data-bound, so this is the only place it reaches the project.
            _Project.UseProductGroups = rbPriceGroupsOnProductGroups.IsChecked;
        }

        private void tbName_TextChanged(object sender, EventArgs e)
        {
            btOK.Enabled = tbName.Text.Length > 0;
        }

        private void btAttributes_Click(object sender, EventArgs e)
        {
            var dlg = new ProjectAdditionalDetailDlg(_Project, false);
            dlg.ShowDialog(this);
            _CurData.UpdateEntitiesInDb(_Project.ProjectAttributes.ToList());
        }

        private void btImages_Click(object sender, EventArgs e)
        {
            var dlg = new ImageDlg(_CurData, _Project, _Project.ProjectImages, false);
            dlg.ShowDialog(this);
        }

        private void btVariables_Click(object sender, EventArgs e)
        {
            var dlg = new VariablesDlg(_Project, _CurData, _Project.Name);
            dlg.ShowDialog(this);
        }
    }
}
