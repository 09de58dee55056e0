/*
 * Event handlers that pick which context menu a Telerik grid shows and prepare its items just
 * before it opens. Each handler acts only when the menu is requested over a data cell. It then
 * hands the event a menu's drop-down. Some handlers first copy a form checkbox's state into a
 * checkbox hosted inside the menu, with the shared _rowSwitching flag raised around that copy.
 * Others enable single-row items, or tick grouping entries, from the grid's current selection and
 * grouping.
 */
using System;
using System.Linq;

using QCDatabase.Entities;

using Telerik.WinControls.UI;

namespace QuickCalc
{
    #region delegates

    partial class QuickCalcMainForm
    {
        private void GvCataloguePositions_ContextMenuOpening( object sender, ContextMenuOpeningEventArgs e )
        {
            // Clicks on anything other than a data cell return before e.ContextMenu is set, so the
            // event's menu is left as it was.
            if ( !( e.ContextMenuProvider is GridDataCellElement ) ) return;

            // A null _PositionDisplayProject makes the comparison false, so it falls to the
            // project positions menu like any non-Project type.
            e.ContextMenu = this._PositionDisplayProject?.ProjectType == ProjectTypes.Project ? this.cmCataloguePositions.DropDown : cmProjectPositions.DropDown;
        }

        private void GvCatalogueElementPositions_ContextMenuOpening( object sender, ContextMenuOpeningEventArgs e )
        {
            if ( !( e.ContextMenuProvider is GridDataCellElement ) ) return;

            var rowsSelectedCount = gvCatalogueElementPositions.SelectedRows.Count;

            // The menu's checkbox is found as a hosted RadCheckBox whose text equals
            // cbCatalogueElementPositionActive's text, and it is then given that control's Checked
            // value.
            this._rowSwitching = true; 
            ( ( cmCatalogueElementPositions.Items.FirstOrDefault( i => i is RadMenuHostItem && ( i as RadMenuHostItem ).HostedControl is RadCheckBox && ( i as RadMenuHostItem ).HostedControl.Text == this.cbCatalogueElementPositionActive.Text ) as RadMenuHostItem )?.HostedControl as RadCheckBox ).Checked = this.cbCatalogueElementPositionActive.Checked;
            // Lowered right after the single assignment, so the flag covers only the mirroring
            // step.
            this._rowSwitching = false;

            e.ContextMenu = this.cmCatalogueElementPositions.DropDown;
        }

        private void GvCatalogueElements_ContextMenuOpening( object sender, ContextMenuOpeningEventArgs e )
        {
            if ( !( e.ContextMenuProvider is GridDataCellElement ) ) return;

            var rowsSelectedCount = gvCatalogueElements.SelectedRows.Count;

            // Menu items are matched by the text of the matching form control. They stay enabled
            // for zero or one selected row; with two rows selected, 2 <= 1 is false and they are
            // disabled.
            cmCatalogueElements.Items.FirstOrDefault( i => i.Text == this.miRootElementAttributes.Text ).Enabled        = rowsSelectedCount <= 1;
            cmCatalogueElements.Items.FirstOrDefault( i => i.Text == this.btRootElementDescriptions.Text ).Enabled       = rowsSelectedCount <= 1;
            cmCatalogueElements.Items.FirstOrDefault( i => i.Text == this.btRootElementPhoto.Text ).Enabled              = rowsSelectedCount <= 1;

            e.ContextMenu = this.cmCatalogueElements.DropDown;
        }

        private void GvProjectElementPositions_ContextMenuOpening( object sender, ContextMenuOpeningEventArgs e )
        {
            if ( !( e.ContextMenuProvider is GridDataCellElement ) ) return;

            var rowsSelectedCount = gvProjectElementPositions.SelectedRows.Count;

            // wird gebraucht, um zu kennzeichnen, dass die Änderungen nicht wiederrum die daraufhin verzweigten Funktionen aufrufen
            this._rowSwitching = true;

            ( ( cmProjectElementPositions.Items.FirstOrDefault( i => i is RadMenuHostItem && ( i as RadMenuHostItem ).HostedControl is RadCheckBox && ( i as RadMenuHostItem ).HostedControl.Text == this.cbProjectElementPositionActive.Text ) as RadMenuHostItem )?.HostedControl as RadCheckBox ).Checked = this.cbProjectElementPositionActive.Checked;

            // Reset as soon as the hosted checkbox mirrors cbProjectElementPositionActive.
            this._rowSwitching = false;

            e.ContextMenu = this.cmProjectElementPositions.DropDown;
        }

        private void GvProjectElements_ContextMenuOpening( object sender, ContextMenuOpeningEventArgs e )
        {
            if ( !( e.ContextMenuProvider is GridDataCellElement ) ) return;

            // Greater than one is the inverse of the catalogue handler's "<= 1" test, so the same
            // selections enable the same items.
            bool rowsSelectedMoreThanOne = gvProjectElements.SelectedRows.Count > 1;

            // wird gebraucht, um zu kennzeichnen, dass die Änderungen nicht wiederrum die daraufhin verzweigten Funktionen aufrufen
            this._rowSwitching = true;

            ( ( cmProjectElements.Items.FirstOrDefault( i => i is RadMenuHostItem && ( i as RadMenuHostItem ).HostedControl is RadCheckBox && ( i as RadMenuHostItem ).HostedControl.Text == this.cbProjectElementIsOptional.Text ) as RadMenuHostItem )?.HostedControl as RadCheckBox ).Checked = this.cbProjectElementIsOptional.Checked;

            // The flag covers only the copy of cbProjectElementIsOptional into the menu's hosted
            // checkbox.
            this._rowSwitching = false;

            cmProjectElements.Items.FirstOrDefault( i => i.Text == this.miProjectElementAttributes.Text ).Enabled                                                                                                                                                                                  = !rowsSelectedMoreThanOne;
            cmProjectElements.Items.FirstOrDefault( i => i.Text == this.btProjectElementDescriptions.Text ).Enabled                                                                                                                                                                                = !rowsSelectedMoreThanOne;
            // After the photo item, the grouping submenu's toggle entries are ticked when the grid
            // has a group descriptor whose expression is exactly "GroupID ASC" or "Category ASC".
            cmProjectElements.Items.FirstOrDefault( i => i.Text == this.btProjectElementPhoto.Text ).Enabled                                                                                                                                                                                       = !rowsSelectedMoreThanOne;
            ( (RadMenuItem)( (RadMenuItem)cmProjectElements.Items.FirstOrDefault( i => i.Text == this.btProjectElementGrouping.Text ) ).Items.FirstOrDefault( i => i.Text == this.miProjectElementGroupToggleGroup.Text ) ).IsChecked    = gvProjectElements.GroupDescriptors.Where( gd => gd.Expression == "GroupID ASC" ).Count() > 0;
            ( (RadMenuItem)( (RadMenuItem)cmProjectElements.Items.FirstOrDefault( i => i.Text == this.btProjectElementGrouping.Text ) ).Items.FirstOrDefault( i => i.Text == this.miProjectElementGroupToggleCategory.Text ) ).IsChecked = gvProjectElements.GroupDescriptors.Where( gd => gd.Expression == "Category ASC" ).Count() > 0;

            // The menu is assigned only after all its items are updated.
            e.ContextMenu = this.cmProjectElements.DropDown;
        }
    }

    #endregion delegates
}
