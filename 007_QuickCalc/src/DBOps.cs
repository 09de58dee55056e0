/*
 * Applies user edits to elements and their line items (ElementHasPosition links between an element
 * and a position) and writes them through QCCurrentData. Edits that touch an element first check
 * the catalogue lock, then change the in-memory entities, then call the matching QCCurrentData
 * update, add or remove method. Several helpers skip the database step when curData is null. The
 * EditPositions_* extensions work on the Element items bound to the selected rows of a
 * QCRadGridView. They ask the user through message boxes and CalcMassDlg, and set
 * DocumentationNeedsUpdate on the elements they touch.
 */
namespace QuickCalc
{
    using Telerik.WinControls;
    using Telerik.WinControls.UI;
    using QCRadUI;
    using QCDatabase;
    using QCDatabase.Entities;

    using System.Linq;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System;
    using System.Windows.Forms;
    using System.Linq.Expressions;

    /// <summary>
    /// Edit helpers for elements and their line items. Every entry point refuses changes to a
    /// locked element in a catalogue and shows the locked-element message instead.
    /// </summary>
    public static class DbOps
    {
        /// <summary>
        /// Moves one line item to newIndex within its element through
        /// ElementHasPosition.MoveToIndex. It then re-saves all line items of that element, not
        /// only the moved one.
        /// </summary>
        public static int MoveElementPositionToNewIndex(ElementHasPosition elePos, int newIndex, QCCurrentData curData)
        {
            // Locked elements in a catalogue stay unchanged; the caller gets back the index
            // it asked for, so nothing moves.
            if (elePos.Project.ProjectType == ProjectTypes.Catalogue && elePos.Element.IsLocked)
            {
                RadMessageBox.Show(new Form() { TopMost = true, StartPosition = FormStartPosition.CenterScreen }, Properties.Resources.Text_ElementLocked, Properties.Resources.Title_Info, MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                return newIndex;
            }

            var toReturn = newIndex;
            newIndex = elePos.MoveToIndex(newIndex, curData);

            if (curData != null)
            {
                curData.UpdateEntitiesInDb(elePos.Element.ElementPositions.ToList());
            }

            return toReturn;
        }

        /// <summary>
        /// Sets one factor, as a number and as its text form, on all given line items and saves
        /// them under the first item's project. The lock check looks only at the first item, so the
        /// whole list is either changed or refused as one. An empty list does nothing.
        /// </summary>
        public static void ChangeElementPositionsFactor(List<ElementHasPosition> elePos, double newFactor, string newFactorString, QCCurrentData curData)
        {
            if (elePos.Count == 0) return;

            var firstItem = elePos[0];
            if (firstItem.Project.ProjectType == ProjectTypes.Catalogue && firstItem.Element.IsLocked)
            {
                RadMessageBox.Show(new Form() { TopMost = true, StartPosition = FormStartPosition.CenterScreen }, Properties.Resources.Text_ElementLocked, Properties.Resources.Title_Info, MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                return;
            }

            foreach (var elePosition in elePos)
            {
                // Each property is written only when it differs, so items already holding the
                // value see no setter call.
                if (elePosition.Factor != newFactor)
                    elePosition.Factor = newFactor;
                if (elePosition.FactorString != newFactorString)
                    elePosition.FactorString = newFactorString;
            }

            if (curData != null)
            {
                curData.UpdateEntitiesInDb(elePos, firstItem.Project);
            }
        }

        /// <summary>
        /// Sets the description on the Position behind each line item rather than on the link
        /// itself. Each changed Position is saved on its own, inside the loop.
        /// </summary>
        public static void ChangeElementPositionsDescription(List<ElementHasPosition> elePos, string newDescription, QCCurrentData curData)
        {
            if (elePos.Count == 0) return;

            var firstItem = elePos[0];
            if (firstItem.Project.ProjectType == ProjectTypes.Catalogue && firstItem.Element.IsLocked)
            {
                RadMessageBox.Show(new Form() { TopMost = true, StartPosition = FormStartPosition.CenterScreen }, Properties.Resources.Text_ElementLocked, Properties.Resources.Title_Info, MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                return;
            }

            foreach (var elePosition in elePos)
            {
                if (elePosition.Position.Description != newDescription)
                {
                    elePosition.Position.Description = newDescription;
                    curData.UpdateEntityInDb(elePosition.Position);
                }
            }
        }

        /// <summary>
        /// Single-item form: a null item gives an empty list, which the list method ignores.
        /// </summary>
        public static void ChangeElementPositionDescription(ElementHasPosition elePos, string newDescription, QCCurrentData curData)
        {
            var l = new List<ElementHasPosition>();
            if (elePos != null) l.Add(elePos);

            ChangeElementPositionsDescription(l, newDescription, curData);
        }

        /// <summary>
        /// Changes a Position's description with no lock check. It saves the Position whenever
        /// curData is given, even if the text was already equal.
        /// </summary>
        public static void ChangePositionDescription(Position pos, string newDescription, QCCurrentData curData)
        {
            if (pos.Description != newDescription)
            {
                pos.Description = newDescription;
            }

            if (curData != null)
            {
                curData.UpdateEntityInDb(pos);
            }
        }

        /// <summary>
        /// Removes line items from their element and project, renumbers the remaining ones, flags
        /// the element's documentation, and then writes all of this to the database. Needs a
        /// non-null curData. The element is taken from the first item, and every item is removed
        /// from that element's lists.
        /// </summary>
        public static void DeleteElementPositions(List<ElementHasPosition> elePos, QCCurrentData curData)
        {
            if (elePos.Count == 0 || curData == null) return;

            var ele = elePos[0].Element;
            if (ele == null) return;

            if (ele.Project.ProjectType == ProjectTypes.Catalogue && ele.IsLocked)
            {
                RadMessageBox.Show(new Form() { TopMost = true, StartPosition = FormStartPosition.CenterScreen }, Properties.Resources.Text_ElementLocked, Properties.Resources.Title_Info, MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                return;
            }

            // Both in-memory lists drop the items before the sort indices are rebuilt, so the
            // renumbering sees only the remaining ones.
            ele.ElementPositions.RemoveRange(elePos);
            ele.Project.ElementPositions.RemoveRange(elePos);

            ele.UpdatePositionSortIndices(curData);

            ele.DocumentationNeedsUpdate = true;
            // Database order: delete the removed links, save the renumbered survivors, then save
            // the element with its changed flag.
            curData.RemoveEntitiesFromDb(elePos);
            curData.UpdateEntitiesInDb(ele.ElementPositions.ToList());
            curData.UpdateEntityInDb(ele, ele.Project); //Update changed DocumentationNeedsUpdate

            // In catalogues, positions left without any item are kept; otherwise they are
            // pruned.
            if (ele.Project.ProjectType != ProjectTypes.Catalogue)
            {
                curData.CurrentProject.DeleteUnusedPositions(curData, false);
            }
        }

        /// <summary>
        /// Unlike the line-item move, this returns the index reported by Element.MoveToIndex and
        /// does no saving of its own here.
        /// </summary>
        public static int MoveElementToNewIndex(Element element, int newIndex, QCCurrentData curData)
        {
            if (element.Project.ProjectType == ProjectTypes.Catalogue && element.IsLocked)
            {
                RadMessageBox.Show(new Form() { TopMost = true, StartPosition = FormStartPosition.CenterScreen }, Properties.Resources.Text_ElementLocked, Properties.Resources.Title_Info, MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                return newIndex;
            }

            return element.MoveToIndex(newIndex, curData);
        }

        /// <summary>
        /// Sets one factor on all given elements and saves them. It then also saves every element
        /// listed in their ReferencingElements, all under the first element's project. An empty
        /// list or a null first item changes nothing.
        /// </summary>
        public static void ChangeElementsFactor(List<Element> eles, double newFactor, string newFactorString, QCCurrentData curData)
        {
            if (eles.Count == 0) return;
            if (eles[0] == null) return;

            var firstItem = eles[0];
            if (firstItem.Project.ProjectType == ProjectTypes.Catalogue && firstItem.IsLocked)
            {
                RadMessageBox.Show(new Form() { TopMost = true, StartPosition = FormStartPosition.CenterScreen }, Properties.Resources.Text_ElementLocked, Properties.Resources.Title_Info, MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                return;
            }

            foreach (var ele in eles)
            {
                if (ele.Factor != newFactor)
                    ele.Factor = newFactor;
                if (ele.FactorString != newFactorString)
                    ele.FactorString = newFactorString;
            }

            if (curData != null)
            {
                curData.UpdateEntitiesInDb(eles, firstItem.Project);

                // Referencing elements are gathered across all edited elements. An element
                // referenced by two edited ones appears twice in the list passed on.
                List<Element> referencingElements = new List<Element>();
                foreach (var ele in eles)
                {
                    referencingElements.AddRange(ele.ReferencingElements);
                }
                curData.UpdateEntitiesInDb(referencingElements, firstItem.Project);

            }
        }

        /// <summary>
        /// Writes newLongText into NoteColumn of each element and saves the list. The lock check
        /// and empty or null handling match ChangeElementsFactor.
        /// </summary>
        public static void ChangeElementsLongText(List<Element> eles, string newLongText, QCCurrentData curData)
        {
            if (eles.Count == 0) return;
            if (eles[0] == null) return;

            var firstItem = eles[0];
            if (firstItem.Project.ProjectType == ProjectTypes.Catalogue && firstItem.IsLocked)
            {
                RadMessageBox.Show(new Form() { TopMost = true, StartPosition = FormStartPosition.CenterScreen }, Properties.Resources.Text_ElementLocked, Properties.Resources.Title_Info, MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                return;
            }

            foreach (var ele in eles)
            {
                if (ele.NoteColumn != newLongText)
                    ele.NoteColumn = newLongText;
            }

            if (curData != null)
            {
                curData.UpdateEntitiesInDb(eles);
            }
        }

        /// <summary>
        /// Single-element form: a null element becomes an empty list and is ignored.
        /// </summary>
        public static void ChangeElementLongText(Element ele, string newLongText, QCCurrentData curData)
        {
            var l = new List<Element>();
            if (ele != null) l.Add(ele);

            ChangeElementsLongText(l, newLongText, curData);
        }

        /// <summary>
        /// Adds addPosition as a new line item to every selected element that is not locked in a
        /// catalogue. For each element, FindOrClone resolves the position against that element's
        /// project. The factor comes from CalcMassDlg unless the user chose to reuse the previous
        /// one.
        /// </summary>
        public static void EditPositions_Add(this QCRadGridView gvElements, QCCurrentData curData, Position addPosition)
        {
            if (gvElements.SelectedRows.Count == 0 || addPosition == null)
            {
                return;
            }

            bool useSameFactor = false;
            var factorString = "";
            double factor = 0;
            // rowCount tracks how many selected rows still get their own dialog, so the reuse
            // question is asked only while more elements follow. Example with 3 rows and the
            // answer No each time: dialog then question (3), dialog then question (2), dialog with
            // no question (1).
            var rowCount = gvElements.SelectedRows.Count;
            foreach (var element in gvElements.GetSelectedRowsDataBoundItems<Element>())
            {
                if (element == null)
                    continue;
                if (element.Project.ProjectType == ProjectTypes.Catalogue)
                    if (element.IsLocked)
                        continue;

                var newElementPosition = new ElementHasPosition();
                newElementPosition.SetProject(element.Project);
                newElementPosition.SetElement(element);
                newElementPosition.SetPosition(addPosition.FindOrClone(element.Project, curData, false));
                if (useSameFactor)
                {
                    newElementPosition.FactorString = factorString;
                    newElementPosition.Factor = factor;
                }
                else
                {
                    // The dialog starts at "1" and shows the element unit against the position
                    // unit.
                    CalcMassDlg calcForm = new CalcMassDlg(null, "1");
                    calcForm.InfoExtraString = Properties.Resources.String_NewPosition + ": " + newElementPosition.Position.Name;
                    calcForm.InfoString = element.Name + " - [" + element.Unit + "/" + newElementPosition.Position.Unit + "]";
                    calcForm.CalcUnit = newElementPosition.Position.Unit;
                    if (calcForm.ShowDialog() == DialogResult.OK)
                    {
                        newElementPosition.Factor = factor = calcForm.ResultValue;
                        newElementPosition.FactorString = factorString = calcForm.CalcString;
                    }
                    else
                    {
                        // Cancelling the dialog stops the whole loop; elements handled before stay
                        // added and saved.
                        return;
                    }

                    if (rowCount > 1)
                    {
                        var dr = RadMessageBox.Show(new Form() { TopMost = true, StartPosition = FormStartPosition.CenterScreen },
                            Properties.Resources.Text_UseSameFactor, Properties.Resources.Title_Factor, MessageBoxButtons.YesNo, RadMessageIcon.Question);
                        if (dr == DialogResult.Yes)
                            useSameFactor = true;
                    }
                    rowCount -= 1;
                }

                // int.MaxValue places the new item after any existing sort index before
                // UpdatePositionSortIndices runs for the element.
                newElementPosition.SortIndex = int.MaxValue;
                element.ElementPositions.Add(newElementPosition);
                element.Project.ElementPositions.Add(newElementPosition);

                curData.AddEntityToDb(newElementPosition, element.Project);

                element.UpdatePositionSortIndices(curData);

                // The flag is saved only when it changes from false, so an already marked element
                // costs no extra write.
                if (!element.DocumentationNeedsUpdate)
                {
                    element.DocumentationNeedsUpdate = true;
                    curData.SaveEntityValueChange(element, element.Project, (c) => new Element() { DocumentationNeedsUpdate = true }, true);
                }
            }
        }

        /// <summary>
        /// After one confirmation for all selected rows, removes line items from each unlocked
        /// selected element. Every item whose position number matches delPosition's, ignoring case,
        /// is removed.
        /// </summary>
        public static void EditPositions_Delete(this QCRadGridView gvElements, QCCurrentData curData, Position delPosition)
        {
            if (gvElements.SelectedRows.Count == 0 || delPosition == null)
            {
                return;
            }

            if (RadMessageBox.Show(new Form() { TopMost = true, StartPosition = FormStartPosition.CenterScreen },
                String.Format(Properties.Resources.Text_ReallyDeletePositionFromElements, delPosition.ToString(), gvElements.SelectedRows.Count),
                Properties.Resources.Title_Delete, MessageBoxButtons.YesNo, RadMessageIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            foreach (var element in gvElements.GetSelectedRowsDataBoundItems<Element>())
            {
                if (element == null)
                    continue;
                if (element.Project.ProjectType == ProjectTypes.Catalogue)
                    if (element.IsLocked)
                        continue;

                // ToList copies the matches first, because removing from ElementPositions while
                // enumerating it directly would throw.
                foreach (var ep in element.ElementPositions.Where(ep => ep.Position.PositionNumber.ToLower() == delPosition.PositionNumber.ToLower()).ToList())
                {
                    element.Project.ElementPositions.Remove(ep);
                    element.ElementPositions.Remove(ep);
                    curData.RemoveEntityFromDb(ep, element.Project);
                }

                // Indices are rebuilt and the documentation flag is set for each processed
                // element, even one that had no matching item.
                element.UpdatePositionSortIndices(curData);

                if (!element.DocumentationNeedsUpdate)
                {
                    element.DocumentationNeedsUpdate = true;
                    curData.SaveEntityValueChange(element, element.Project, (c) => new Element() { DocumentationNeedsUpdate = true }, true);
                }
            }
        }

        /// <summary>
        /// Points matching line items of the selected elements at replacementPosition instead of
        /// positionToReplace, matching by position number and ignoring case. The keep-factor
        /// question is asked once for all items. On No, CalcMassDlg opens for each matching item,
        /// prefilled with its old factor text or, when that is blank, its numeric factor.
        /// </summary>
        public static void EditPositions_Replace(this QCRadGridView gvElements, QCCurrentData curData, Position positionToReplace, Position replacementPosition)
        {
            if (gvElements.SelectedRows.Count == 0 || positionToReplace == null || replacementPosition == null)
            {
                return;
            }

            if (RadMessageBox.Show(new Form() { TopMost = true, StartPosition = FormStartPosition.CenterScreen },
                String.Format(Properties.Resources.Text_ReplaceQuestion, positionToReplace.ToString(), replacementPosition.ToString()),
                Properties.Resources.Title_Replace, MessageBoxButtons.YesNo, RadMessageIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            bool keepFactor = RadMessageBox.Show(new Form() { TopMost = true, StartPosition = FormStartPosition.CenterScreen }, Properties.Resources.Text_KeepFactor,
                Properties.Resources.Title_Factor, MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.Yes;

            foreach (var element in gvElements.GetSelectedRowsDataBoundItems<Element>())
            {
                if (element == null)
                    continue;
                if (element.Project.ProjectType == ProjectTypes.Catalogue)
                    if (element.IsLocked)
                        continue;

                foreach (var ep in element.ElementPositions.Where(ep => ep.Position.PositionNumber.ToLower() == positionToReplace.PositionNumber.ToLower()).ToList())
                {
                    if (!keepFactor)
                    {
                        var factorString = ep.FactorString;
                        if (String.IsNullOrWhiteSpace(factorString))
                            factorString = ep.Factor.ToString();
                        CalcMassDlg calcForm = new CalcMassDlg(null,factorString);
                        calcForm.InfoString = element.Name + " - [" + replacementPosition.Unit + "/" + element.Unit + "]";
                        calcForm.InfoExtraString = Properties.Resources.Title_Replace + ": " + positionToReplace.ToString() + " <-> " + replacementPosition.ToString();
                        calcForm.CalcUnit = element.Unit;
                        if (calcForm.ShowDialog() == DialogResult.OK)
                        {
                            ep.Factor = calcForm.ResultValue;
                            ep.FactorString = calcForm.CalcString;
                        }
                        else
                        {
                            // Cancelling a factor dialog ends the whole replace; items already
                            // replaced stay saved.
                            return;
                        }
                    }

                    // The replacement is resolved against the project of positionToReplace, and
                    // the changed link is saved right away under the element's project.
                    ep.SetPosition(replacementPosition.FindOrClone(positionToReplace.Project, curData, true));
                    curData.UpdateEntityInDb(ep, element.Project);

                    if (!element.DocumentationNeedsUpdate)
                    {
                        element.DocumentationNeedsUpdate = true;
                        curData.SaveEntityValueChange(element, element.Project, (c) => new Element() { DocumentationNeedsUpdate = true }, true);
                    }
                }
            }
        }
    }
}
