namespace QuickCalc
{
    using System.Linq;
    using QCDatabase;
    using QCRadUI;
    using Telerik.WinControls.UI;
    using Telerik.WinControls.UI.Docking;

    public partial class QuickCalcMainForm
    {
        #region Methods

        private void tbProjectElementPositionFactor_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (this.currentProjectElementPosition == null)
            {
                return;
            }

            if (this.currentProjectElementPosition.Factor != this.tbProjectElementPositionFactor.Value || this.currentProjectElementPosition.FactorString != this.tbProjectElementPositionFactor.CalcString)
            {
                this.currentProjectElementPosition.FactorString = this.tbProjectElementPositionFactor.CalcString;
                this.currentProjectElementPosition.Factor = this.tbProjectElementPositionFactor.Value;
                this._CurData.UpdateEntityInDb<QCDatabase.Entities.ElementHasPosition>(this.currentProjectElementPosition, this._CurData.CurrentProject);

                CopyElementPositionsAndVariablesToOtherElementsWithSameName(this.currentProjectElement, this._CurData.CurrentCatalogue, null);
                CopyElementPositionsAndVariablesToOtherElementsWithSameName(this.currentProjectElement, this._CurData.CurrentProject, null);

                this.gvProjectElementPositions.InvalidateSelectedRows();
                this.gvProjectElements.InvalidateSelectedRows();

                this.UpdateProjectSumDisplay();
            }
        }

        private void tbProjectElementPositionFactor_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                this.gvProjectElementPositions.Focus();
            }

            if (e.KeyCode == System.Windows.Forms.Keys.Up || e.KeyCode == System.Windows.Forms.Keys.Down)
            {
                this.gvProjectElementPositions.Focus();
                var key = "{UP}";

                if (e.KeyCode == System.Windows.Forms.Keys.Down)
                {
                    key = "{DOWN}";
                }

                System.Windows.Forms.SendKeys.Send(key);
            }
        }

        private void tbProjectElementPositionLongText_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
        }

        private void tbProjectElementPositionLongText_Leave(object sender, System.EventArgs e)
        {
            if (this.currentProjectElementPosition == null || this.currentProjectElementPosition.Position == null)
            {
                return;
            }

            if (this.currentProjectElementPosition.Position.Description != this.tbProjectElementPositionLongText.Text)
            {
                this.Cursor = QuickCalc.Globals.QCWaitCursor;
                DbOps.ChangeElementPositionDescription(this.currentProjectElementPosition, this.tbProjectElementPositionLongText.Text, this._CurData);
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        private void btProjectElementPositionAttributes_Click(object sender, System.EventArgs e)
        {
            UIInitializations.SetSplitButton(this.btProjectElementPositionAttributes, 0);
            if (this._elePosDialog == null)
            {
                this._elePosDialog = new PositionRowDlg(this._CurData, true);
            }

            if (this.gvProjectElementPositions.SelectedRows.Count == 1)
            {
                this._elePosDialog.SwitchPosition(this.currentProjectElementPosition.Position);
            }

            this._elePosDialog.Sender = this;
            this._elePosDialog.Show();
            this._elePosDialog.Focus();
        }

        internal void UpdateProjectElementPositionValues()
        {
            this.gvProjectElementPositions.TableElement.Update(Telerik.WinControls.UI.GridUINotifyAction.DataChanged);
        }

        private void btProjectElementPositionReplace_Click(object sender, System.EventArgs e)
        {
            UIInitializations.SetSplitButton(this.btProjectElementPositionAttributes, 1);

            if (this.currentProjectElement == null || this.currentProjectElementPosition == null || this.currentCataloguePosition == null || this.gvProjectElementPositions.SelectedRows.Count != 1)
            {
                return;
            }

            var message = Properties.Resources.Text_ReplaceQuestion;
            var messageIcon = Telerik.WinControls.RadMessageIcon.Question;
            if (this.currentProjectElementPosition.Position.PositionNumber == this.currentCataloguePosition.PositionNumber)
            {
                message += System.Environment.NewLine + System.Environment.NewLine + Properties.Resources.Text_ReplaceWarningPriceOverwritten;
                messageIcon = Telerik.WinControls.RadMessageIcon.Exclamation;
            }

            if (Telerik.WinControls.RadMessageBox.Show(this.CheckForeGround(), string.Format(message, this.currentProjectElementPosition.Position.Name, this.currentCataloguePosition.Name), Properties.Resources.Title_Replace, System.Windows.Forms.MessageBoxButtons.YesNo, messageIcon) == System.Windows.Forms.DialogResult.Yes)
            {
                var oldElementPosition = this.currentProjectElementPosition;
                if (this.currentProjectElementPosition.Position.PositionNumber == this.currentCataloguePosition.PositionNumber)
                {
                    var eleposs = this._CurData.CurrentProject.ElementPositions.Where(ep => ep.Position == this.currentProjectElementPosition.Position).ToList();
                    var pos = this.currentProjectElementPosition.Position;
                    this._CurData.CurrentProject.Positions.Remove(pos);
                    this.currentProjectElementPosition.SetPosition(this.currentCataloguePosition.FindOrClone(this._CurData.CurrentProject, this._CurData));
                    foreach (var ep in eleposs)
                    {
                        ep.SetPosition(this.currentProjectElementPosition.Position);
                    }

                    this._CurData.UpdateEntitiesInDb<QCDatabase.Entities.ElementHasPosition>(eleposs, this._CurData.CurrentProject);
                    this._CurData.RemoveEntityFromDb<QCDatabase.Entities.Position>(pos, null);
                    this._CurData.CurrentProject.DeleteUnusedPositions(this._CurData, false);
                }
                else
                {
                    this.currentProjectElementPosition.SetPosition(this.currentCataloguePosition.FindOrClone(this._CurData.CurrentProject, this._CurData));
                    this._CurData.UpdateEntityInDb<QCDatabase.Entities.ElementHasPosition>(this.currentProjectElementPosition, this._CurData.CurrentProject);

                    this.CopyElementPositionsAndVariablesToOtherElementsWithSameName(this.currentProjectElement, this._CurData.CurrentCatalogue, null);
                    this.CopyElementPositionsAndVariablesToOtherElementsWithSameName(this.currentProjectElement, this._CurData.CurrentProject, null);
                    this._CurData.CurrentProject.DeleteUnusedPositions(this._CurData, false);
                }

                if (!this.currentProjectElement.DocumentationNeedsUpdate)
                {
                    this.currentProjectElement.DocumentationNeedsUpdate = true;
                    this._CurData.UpdateEntityInDb<QCDatabase.Entities.Element>(this.currentProjectElement, null);
                }

                this.gvProjectElementPositions.InvalidateSelectedRows();
                this.gvProjectElements.InvalidateSelectedRows();
                this.currentProjectElementPosition = oldElementPosition;
                this.gvProjectElementPositions.Focus();
            }
        }

        private void btProjectElementPositionDelete_Click(object sender, System.EventArgs e)
        {
            UIInitializations.SetSplitButton(this.btProjectElementPositionAttributes, 2);

            if (this.currentProjectElementPosition == null)
            {
                return;
            }

            if (this.gvProjectElementPositions.SelectedRows.Count == 1)
            {
                if (Telerik.WinControls.RadMessageBox.Show(this.CheckForeGround(), string.Format(Properties.Resources.Text_ReallyDelete, this.currentProjectElementPosition.Position.Name), Properties.Resources.Title_Delete, System.Windows.Forms.MessageBoxButtons.YesNo, Telerik.WinControls.RadMessageIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2, System.Windows.Forms.RightToLeft.No, "") == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
            }
            else if (this.gvProjectElementPositions.SelectedRows.Count > 1)
            {
                if (Telerik.WinControls.RadMessageBox.Show(this.CheckForeGround(), string.Format(Properties.Resources.Text_ReallyDeleteMultiple, this.gvProjectElementPositions.SelectedRows.Count), Properties.Resources.Title_Delete, System.Windows.Forms.MessageBoxButtons.YesNo, Telerik.WinControls.RadMessageIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
            }
            else
            {
                return;
            }

            var toBeCurrentItemRow = this.gvProjectElementPositions.GetRowAfterCurrent(true);
            var toBeCurrentItem = toBeCurrentItemRow.DataBoundItem as QCDatabase.Entities.ElementHasPosition;

            DbOps.DeleteElementPositions(this.gvProjectElementPositions.GetSelectedRowsDataBoundItems<QCDatabase.Entities.ElementHasPosition>(), this._CurData);

            this._CurData.CurrentProject.RemoveCorruptElementPositions(this._CurData);
            this.gvProjectElements.InvalidateSelectedRows();

            this.gvProjectElementPositions.RefreshKeepScrollPos();
            this.gvProjectElementPositionsSelectionChangedHandler.Invoke(this.gvProjectElementPositions, null);
            this.CopyElementPositionsAndVariablesToOtherElementsWithSameName(this.currentProjectElement, this._CurData.CurrentCatalogue, null);
            this.CopyElementPositionsAndVariablesToOtherElementsWithSameName(this.currentProjectElement, this._CurData.CurrentProject, null);

            this.currentProjectElementPosition = toBeCurrentItem;
        }

        private void btProjectElementPositionFactor_Click(object sender, System.EventArgs e)
        {
            if (this.currentProjectElementPosition == null)
            {
                return;
            }

            double factor = 1;
            var factorString = "1";

            var rows = this.gvProjectElementPositions.GetSelectedRowsDataBoundItems<QCDatabase.Entities.ElementHasPosition>();
            QuickCalc.CalcMassDlg calcDlg;
            if (rows.Count == 1)
            {
                factorString = this.currentProjectElementPosition.FactorString;

                if (string.IsNullOrWhiteSpace(factorString))
                {
                    factorString = this.currentProjectElementPosition.Factor.ToString();
                }

                calcDlg = new QuickCalc.CalcMassDlg(this.currentProjectElementPosition.Element, this._CurData.CurrentProject, this._CurData, factorString, true);
                calcDlg.InfoString = this.currentProjectElementPosition.Position.Name + " - [" + this.currentProjectElementPosition.Position.Unit + "]";
                calcDlg.CalcUnit = this.currentProjectElementPosition.Position.Unit;
                calcDlg.SetCalcItem(rows[0]);
            }
            else
            {
                calcDlg = new QuickCalc.CalcMassDlg(this.currentProjectElementPosition.Element, this._CurData.CurrentProject, this._CurData, factorString, true);
                calcDlg.InfoString = Properties.Resources.Text_MultipleSelection;
                calcDlg.CalcUnit = "*";

                if (Telerik.WinControls.RadMessageBox.Show(this.CheckForeGround(), string.Format(Properties.Resources.Text_ReallyChangeMultipleElements, rows.Count), Properties.Resources.Title_Info, System.Windows.Forms.MessageBoxButtons.YesNo, Telerik.WinControls.RadMessageIcon.Question) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
            }

            if (calcDlg.ShowDialog(this.CheckForeGround()) != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            factorString = calcDlg.CalcString;
            factor = calcDlg.ResultValue;

            DbOps.ChangeElementPositionsFactor(rows, factor, factorString, this._CurData);
            this.gvProjectElements.RefreshKeepScrollPos();
            this.gvProjectElementPositions.RefreshKeepScrollPos();
            this.gvProjectElementPositionsSelectionChangedHandler.Invoke(this.gvProjectElementPositions, null);
            this.CopyElementPositionsAndVariablesToOtherElementsWithSameName(this.currentProjectElement, this._CurData.CurrentCatalogue, null);
            this.CopyElementPositionsAndVariablesToOtherElementsWithSameName(this.currentProjectElement, this._CurData.CurrentProject, null);
        }

        private void btProjectElementPositionInsertRootPosition_Click(object sender, System.EventArgs e)
        {
            this.AddRootPositionsToProjectElement(this.gvCataloguePositions.GetSelectedRowsDataBoundItems<QCDatabase.Entities.Position>(), this.currentProjectElementPosition?.SortIndex ?? 0, null, true);
        }

        private void MoveCurrentProjectElementPosition(int newIndex)
        {
            var item = this.currentProjectElementPosition;
            this.gvProjectElementPositions.BeginUpdateKeepScrollPos();
            DbOps.MoveElementPositionToNewIndex(this.currentProjectElementPosition, newIndex, this._CurData);
            this.gvProjectElementPositions.EndUpdateKeepScrollPos(true);
            this.currentProjectElementPosition = item;
            this.CopyElementPositionsAndVariablesToOtherElementsWithSameName(this.currentProjectElement, this._CurData.CurrentCatalogue, null);
            this.CopyElementPositionsAndVariablesToOtherElementsWithSameName(this.currentProjectElement, this._CurData.CurrentProject, null);
        }

        private void btProjectElementPositionMoveDown_Click(object sender, System.EventArgs e)
        {
            if (this.currentProjectElementPosition == null)
            {
                return;
            }

            this.MoveCurrentProjectElementPosition(this.currentProjectElementPosition.SortIndex + 1);
        }

        private void btProjectElementPositionMoveUp_Click(object sender, System.EventArgs e)
        {
            if (this.currentProjectElementPosition == null)
            {
                return;
            }

            this.MoveCurrentProjectElementPosition(this.currentProjectElementPosition.SortIndex - 1);
        }

        private void gvProjectElementPositions_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (this.gvProjectElementPositions.CurrentRow == null)
            {
                return;
            }

            var index = this.gvProjectElementPositions.CurrentRow.Index;
            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.F4:
                    if (index > 0)
                    {
                        var dataBoundItem = this.gvProjectElementPositions.ChildRows[index - 1].DataBoundItem;
                        var elepos = dataBoundItem as QCDatabase.Entities.ElementHasPosition;
                        if (elepos == null)
                        {
                            return;
                        }

                        this.currentProjectElementPosition.Factor = elepos.Factor;
                        this.currentProjectElementPosition.FactorString = elepos.FactorString;
                        this._CurData.SaveEntityValueChange<QCDatabase.Entities.ElementHasPosition>(this.currentProjectElementPosition, this._CurData.CurrentProject, c => new QCDatabase.Entities.ElementHasPosition()
                        {
                            Factor = elepos.Factor,
                            FactorString = elepos.FactorString
                        }, true);

                        this.CopyElementPositionsAndVariablesToOtherElementsWithSameName(this.currentProjectElement, this._CurData.CurrentCatalogue, null);
                        this.CopyElementPositionsAndVariablesToOtherElementsWithSameName(this.currentProjectElement, this._CurData.CurrentProject, null);

                        this.gvProjectElementPositions.InvalidateSelectedRows();
                        this.gvProjectElements.InvalidateSelectedRows();
                    }

                    break;

                case System.Windows.Forms.Keys.F5:
                    if (index < this.gvProjectElementPositions.RowCount - 1)
                    {
                        var dataBoundItem = this.gvProjectElementPositions.ChildRows[index + 1].DataBoundItem;
                        var elepos = dataBoundItem as QCDatabase.Entities.ElementHasPosition;
                        if (elepos == null)
                        {
                            return;
                        }

                        this.currentProjectElementPosition.Factor = elepos.Factor;
                        this.currentProjectElementPosition.FactorString = elepos.FactorString;
                        this._CurData.SaveEntityValueChange<QCDatabase.Entities.ElementHasPosition>(this.currentProjectElementPosition, this._CurData.CurrentProject, c => new QCDatabase.Entities.ElementHasPosition()
                        {
                            Factor = elepos.Factor,
                            FactorString = elepos.FactorString
                        }, true);

                        this.CopyElementPositionsAndVariablesToOtherElementsWithSameName(this.currentProjectElement, this._CurData.CurrentCatalogue, null);
                        this.CopyElementPositionsAndVariablesToOtherElementsWithSameName(this.currentProjectElement, this._CurData.CurrentProject, null);

                        this.gvProjectElementPositions.InvalidateSelectedRows();
                        this.gvProjectElements.InvalidateSelectedRows();
                    }

                    break;

                case System.Windows.Forms.Keys.Delete:
                    if (this.gvProjectElementPositions.Focused)
                    {
                        this.btProjectElementPositionDelete_Click(null, null);
                    }

                    break;
            }
        }

        private void gvProjectElementPositions_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (char.IsLetterOrDigit(e.KeyChar) || char.IsSymbol(e.KeyChar) || char.IsPunctuation(e.KeyChar) || char.IsWhiteSpace(e.KeyChar))
            {
                this.tbProjectElementPositionFactor.Focus();

                var key = e.KeyChar.ToString();
                if (char.IsSymbol(e.KeyChar) || char.IsPunctuation(e.KeyChar))
                {
                    key = "{" + key + "}";
                }

                System.Windows.Forms.SendKeys.Send(key);
            }
        }

        private void mi_ProjectElementPositionFilterInProject_Click(object sender, System.EventArgs e)
        {
            this.tbProjectElementSearch.Text = "#" + this.currentProjectElementPosition?.Position?.PositionNumber;
        }

        private void AddRootPositionsToProjectElement(System.Collections.Generic.List<QCDatabase.Entities.Position> elePosList, int insertIndex, QCDatabase.Entities.Element ele = null, bool askForCopy = true)
        {
            if (ele == null)
            {
                ele = this.currentProjectElement;
            }

            QCDatabase.Entities.ElementHasPosition newItem = null;
            foreach (var eleosIt in elePosList)
            {
                if (eleosIt == null)
                {
                    continue;
                }

                var elepos = new QCDatabase.Entities.ElementHasPosition();
                elepos.SetProject(this._CurData.CurrentProject);
                elepos.SetElement(ele);
                elepos.Factor = 1;
                elepos.FactorString = "1";
                elepos.SetPosition(eleosIt.FindOrClone(this._CurData.CurrentProject, this._CurData));
                ele.ElementPositions.Add(elepos);
                this._CurData.CurrentProject.ElementPositions.Add(elepos);
                this._CurData.AddEntityToDb<QCDatabase.Entities.ElementHasPosition>(elepos, this._CurData.CurrentProject);
                elepos.MoveToIndex(insertIndex, this._CurData);
                newItem = elepos;
            }

            if (!ele.DocumentationNeedsUpdate)
            {
                ele.DocumentationNeedsUpdate = true;
                this._CurData.SaveEntityValueChange(ele, ele.Project, c => new QCDatabase.Entities.Element() { DocumentationNeedsUpdate = true }, true);
            }

            if (askForCopy)
            {
                this.CopyElementPositionsAndVariablesToOtherElementsWithSameName(ele, this._CurData.CurrentCatalogue, null);
                this.CopyElementPositionsAndVariablesToOtherElementsWithSameName(ele, this._CurData.CurrentProject, null);
            }

            this.gvProjectElementPositions.RefreshKeepScrollPos();
            this.gvProjectElementsSelectionChangedHandler.Invoke(this.gvProjectElements, null);

            if (newItem != null)
            {
                this.currentProjectElementPosition = newItem;
            }

            this.gvProjectElements.InvalidateSelectedRows();
            this.gvProjectElementPositions.Focus();
        }

        private void btProjectElementPositionDescriptions_Click(object sender, System.EventArgs e)
        {
            if (!this.CheckCurData(QCDatabase.Entities.ProjectTypes.Project, false))
            {
                return;
            }

            if (this._descDialog == null)
            {
                this._descDialog = new DescriptionEditDlg(this._CurData);
            }

            if (this.currentProjectElementPosition != null)
            {
                this._descDialog.CurrentElementPositionRow = this.currentProjectElementPosition.Position;
            }
            this._descDialog.Visible = true;
            this._descDialog.Focus();
        }

        private void gvProjectElementPositions_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            e.Effect = System.Windows.Forms.DragDropEffects.None;

            var dragDropData = e.Data.GetData("QuickCalc.DragDropRows");
            if (dragDropData is DragDropRows && (dragDropData as DragDropRows).DragDropDataType == typeof(QCDatabase.Entities.Position))
            {
                e.Effect = System.Windows.Forms.DragDropEffects.Copy;
            }
        }

        private void gvProjectElementPositions_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            var insertIndex = 0;
            GridViewRowInfo ri = null;

            var gdce = this.gvProjectElementPositions.GetCellAtPoint(new System.Drawing.Point(e.X, e.Y));
            if (gdce != null)
            {
                ri = gdce.RowInfo;
            }

            if (ri != null)
            {
                insertIndex = (ri.DataBoundItem as QCDatabase.Entities.ElementHasPosition).SortIndex;
            }

            this.AddRootPositionsToProjectElement(GetDropListRootElementPositionRows(e), insertIndex);
        }

        private void ProjectElementPositionsTop_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            this.AddRootPositionsToProjectElement(GetDropListRootElementPositionRows(e), 1);
        }

        private void ProjectElementPositionsBottom_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            this.AddRootPositionsToProjectElement(GetDropListRootElementPositionRows(e), 0);
        }

        private void winDescriptionOverview_Enter(object sender, System.EventArgs e)
        {
        }

        private void SetDescriptionContentsElement(QCDatabase.Entities.Element element)
        {
            this.currentDescriptionElement = element;
            if (IsWindowVisible(this.winDescriptionOverview) && element != null)
            {
                this.tbDescriptionTexts.Text = "";
                var images = new System.Collections.Generic.List<QCDatabase.Entities.Image>();
                if (element.Project.ProjectType == QCDatabase.Entities.ProjectTypes.Catalogue)
                {
                    ((Telerik.WinControls.Primitives.FillPrimitive)this.ssDescriptionOverview.StatusBarElement.Children[1]).BackColor = QuickCalc.Globals.TheInstance.RootThemeColor;
                    ((Telerik.WinControls.Primitives.FillPrimitive)this.ssDescriptionOverview.StatusBarElement.Children[1]).GradientStyle = Telerik.WinControls.GradientStyles.Solid;
                }
                else
                {
                    ((Telerik.WinControls.Primitives.FillPrimitive)this.ssDescriptionOverview.StatusBarElement.Children[1]).BackColor = QuickCalc.Globals.TheInstance.ProjectThemeColor;
                    ((Telerik.WinControls.Primitives.FillPrimitive)this.ssDescriptionOverview.StatusBarElement.Children[1]).GradientStyle = Telerik.WinControls.GradientStyles.Solid;
                }

                foreach (var desc in element.ElementDescriptions.OrderBy(el => el.Description.MatchText))
                {
                    this.tbDescriptionTexts.Text += desc.Description.LongText + System.Environment.NewLine + " --- " + System.Environment.NewLine;
                    foreach (var item in desc.Description.DescriptionImages)
                    {
                        images.Add(item.Image);
                    }
                }

                this.lvDescriptionImages.DataSource = images;

                if (images.Count == 0)
                {
                    this.lvDescriptionImages.Visible = false;
                    this.tbDescriptionTexts.Height = this.tbDescriptionTexts.Parent.Height - 15;
                }
                else
                {
                    this.lvDescriptionImages.Visible = true;
                    this.tbDescriptionTexts.Height = this.tbDescriptionTexts.Parent.Height - 95;
                }
            }

            if (this._descDialog != null && element != null && this._descDialog.Visible)
            {
                this._descDialog.CurrentElementRow = element;
                this._descDialog.Focus();
            }
        }

        private void SetDescriptionContentsPosition(QCDatabase.Entities.Position position)
        {
            this.currentDescriptionPosition = position;
            if (IsWindowVisible(this.winDescriptionOverview) && position != null)
            {
                this.tbDescriptionTexts.Text = "";
                var images = new System.Collections.Generic.List<QCDatabase.Entities.Image>();

                if (position.Project.ProjectType == QCDatabase.Entities.ProjectTypes.Catalogue)
                {
                    ((Telerik.WinControls.Primitives.FillPrimitive)this.ssDescriptionOverview.StatusBarElement.Children[1]).BackColor = QuickCalc.Globals.TheInstance.RootThemeColor;
                    ((Telerik.WinControls.Primitives.FillPrimitive)this.ssDescriptionOverview.StatusBarElement.Children[1]).GradientStyle = Telerik.WinControls.GradientStyles.Solid;
                }
                else
                {
                    ((Telerik.WinControls.Primitives.FillPrimitive)this.ssDescriptionOverview.StatusBarElement.Children[1]).BackColor = QuickCalc.Globals.TheInstance.ProjectThemeColor;
                    ((Telerik.WinControls.Primitives.FillPrimitive)this.ssDescriptionOverview.StatusBarElement.Children[1]).GradientStyle = Telerik.WinControls.GradientStyles.Solid;
                }

                foreach (var desc in position.PositionDescriptions.OrderBy(el => el.Description.MatchText))
                {
                    this.tbDescriptionTexts.Text += desc.Description.LongText + System.Environment.NewLine + " --- " + System.Environment.NewLine;
                    foreach (var item in desc.Description.DescriptionImages)
                    {
                        images.Add(item.Image);
                    }
                }

                this.lvDescriptionImages.DataSource = images;

                if (images.Count == 0)
                {
                    this.lvDescriptionImages.Visible = false;
                    this.tbDescriptionTexts.Height = this.tbDescriptionTexts.Parent.Height - 15;
                }
                else
                {
                    this.lvDescriptionImages.Visible = true;
                    this.tbDescriptionTexts.Height = this.tbDescriptionTexts.Parent.Height - 95;
                }
            }

            if (this._descDialog != null && position != null && this._descDialog.Visible)
            {
                this._descDialog.CurrentElementPositionRow = position;
                this._descDialog.Focus();
            }
        }

        #endregion Methods
    }
}
