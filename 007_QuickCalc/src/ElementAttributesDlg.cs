/*
 * Edits one element's short text, note, category and unit in a dialog whose public properties hand
 * the edited values back to the caller. Load copies the element's values into the controls, fills
 * both drop-downs from the element's project sorted by display text and colours the strip by
 * project type. Every short-text change resolves text variables into the name label and, in
 * catalogue projects, disables OK while another element already has that resolved name. A
 * WindowRestorer created in Load tracks moves and resizes and saves the position to settings when
 * the form closes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI.Data;
using QCDatabase;
using QCDatabase.Entities;
using QCDatabase.Dialogs;
using Newtonsoft.Json;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Localization;
using Telerik.WinControls.Enumerations;

namespace QuickCalc
{
    public partial class ElementAttributesDlg : Telerik.WinControls.UI.RadForm
    {
        private WindowRestorer EleDlgRestorer;
        private Element _element;

        /// <summary>
        /// Set only by the name editor and kept true once set.
        /// </summary>
        public bool SomethingChanged = false;

        public string ShortText
        {
            get { return tbShortText.Text; }
        }
        public string LongText
        {
            get { return tbLongText.Text; }
        }
        /// <summary>
        /// Null when no category is selected or the selected row is not bound to an
        /// ElementCategory.
        /// </summary>
        public ElementCategory Category
        {
            get
            {
                if (ddCategory.SelectedItem == null)
                    return null;
                return ddCategory.SelectedItem.DataBoundItem as ElementCategory;
            }
        }
        public Unit Unit
        {
            get
            {
                if (ddUnit.SelectedItem == null)
                    return null;
                return ddUnit.SelectedItem.DataBoundItem as Unit;
            }
        }

        public ElementAttributesDlg(Element rElement)
        {
            InitializeComponent();
            this.LoadToolTips(false);
            _element = rElement;
            // Binds the window title to the short-text box, so the caption follows every edit.
            this.DataBindings.Add("Text", tbShortText, "Text");
        }

        /// <summary>
        /// Creates EleDlgRestorer, which the closing handler later uses without a null check, so
        /// this must run before the form closes.
        /// </summary>
        private void ElementAttributesDlg_Load(object sender, EventArgs e)
        {
            // Put the Application window back where it was last
            EleDlgRestorer = new WindowRestorer(this, Properties.QuickCalcSettings.Default.ElementAttributesDialogPosition, FormWindowState.Normal);

            if (_element.Project.ProjectType == ProjectTypes.Catalogue)
            {
                // Takes the second child of the strip's element as its fill and paints it solid in
                // the theme colour.
                var fp = (FillPrimitive)ssElementColorStrip.StatusBarElement.Children[1];
                fp.BackColor = Globals.TheInstance.RootThemeColor;
                fp.GradientStyle = GradientStyles.Solid;
            }
            else
            {
                var fp = (FillPrimitive)ssElementColorStrip.StatusBarElement.Children[1];
                fp.BackColor = Globals.TheInstance.ProjectThemeColor;
                fp.GradientStyle = GradientStyles.Solid;
            }
            tbShortText.Text = _element.NameColumn;
            tbLongText.Text = _element.Note;

            ddCategory.DataBindings.Clear();
            // ValueMember is set before SelectedValue so the element's ID can be matched to an
            // item; with no category or unit on the element, nothing is preselected.
            ddCategory.DataSource = _element.Project.ElementCategories.OrderBy(ec => ec.Description);
            ddCategory.ValueMember = "ElementCategoryID";
            ddCategory.DisplayMember = "Description";
            if (_element.CategoryRow != null)
                ddCategory.SelectedValue = _element.CategoryRow.ElementCategoryID;

            ddUnit.DataBindings.Clear();
            ddUnit.DataSource = _element.Project.Units.OrderBy(u => u.UnitString); ;
            ddUnit.ValueMember = "UnitID";
            ddUnit.DisplayMember = "UnitString";
            if (_element.UnitRow != null)
                ddUnit.SelectedValue = _element.UnitRow.UnitID;
        }

        private void btOK_Click(object sender, EventArgs e)
        {
        }

        private void btCancel_Click(object sender, EventArgs e)
        {

        }

        private void ddCategory_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
        }

        private void ddUnit_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
        }

        private void RootElementDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Save the window position
            Properties.QuickCalcSettings.Default.ElementAttributesDialogPosition = EleDlgRestorer.WindowPosition;

        }

        /// <summary>
        /// Resize and Move can fire before Load has created the restorer, hence the null checks.
        /// </summary>
        private void RootElementDlg_Resize(object sender, EventArgs e)
        {
            if (EleDlgRestorer != null)
                EleDlgRestorer.TrackWindow();
        }

        private void RootElementDlg_Move(object sender, EventArgs e)
        {
            if (EleDlgRestorer != null)
                EleDlgRestorer.TrackWindow();
        }

        private void tbShortText_TextChanged(object sender, EventArgs e)
        {
            string realname = tbShortText.Text;
            // The resolved name, not the raw text, is what the label shows and what the duplicate
            // check compares.
            if (_element.TryTextVarReplacement(tbShortText.Text, out realname))
                lElementName.Text = realname;
            else
                lElementName.Text = "!!! Variable Error !!!";

            // Only catalogue projects reject duplicates; the element itself is excluded by
            // ElementID, so keeping its own name is allowed.
            if (_element.Project.ProjectType == ProjectTypes.Catalogue &&
                _element.Project.Elements
                .FirstOrDefault(ele => ele.Name == realname && ele.ElementID != _element.ElementID) != null)
            {
                RadMessageBox.Show(Properties.Resources.Text_NameDuplicate,
                                   Properties.Resources.Title_Error,
                                   MessageBoxButtons.OK, RadMessageIcon.Error);
                btOK.Enabled = false;
            }
            else
                btOK.Enabled = true;
        }

        /// <summary>
        /// Selecting all text and focusing the box lets typing replace the name straight away.
        /// </summary>
        private void RootElementDlg_Shown(object sender, EventArgs e)
        {
            tbShortText.SelectAll();
            tbShortText.Select();
        }

        private void btEditName_Click(object sender, EventArgs e)
        {
            TextEditDlg dlg = new TextEditDlg(tbShortText.Text, _element.Project.ProjectType == ProjectTypes.Catalogue ? Globals.TheInstance.RootThemeColor : Globals.TheInstance.ProjectThemeColor);
            dlg.Label = Properties.Resources.Title_Name;
            dlg.EnableTextVariables(_element.Project.CurrentData, _element);
            // The duplicate list leaves out this element by reference, matching the ElementID
            // exclusion in the TextChanged handler.
            dlg.CheckForDuplicates(_element.Project.Elements.Where(el => el != _element).Select(el => el.Name).ToList());
            dlg.ShowVarDialogOnStart = true;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                tbShortText.Text = dlg.EditText;
                // Calls the handler directly so the label and OK button are refreshed even if
                // assigning an unchanged text raises no TextChanged event.
                tbShortText_TextChanged(tbShortText, new EventArgs());
                SomethingChanged |= dlg.SomethingChanged;
            }
        }
    }
}
