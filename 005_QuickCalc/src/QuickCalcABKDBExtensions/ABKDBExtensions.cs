using QCLegacy;
using QCLegacy.QuickCalcABKDB;
using QCLegacy.QuickCalcABKDB.ABKDataTableAdapters;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using QuickCalc;
using ABKDBConnect = QuickCalcABKDB.ABKDBConnect;
using Constraint = QuickCalc.Constraint;

namespace QuickCalcABKDBExtensions
{
    /// <summary>
    /// Defines some useful extensions for the <see cref="ABKData"/> DataSet.
    /// </summary>
    public static class ABKDBExtensions
    {
        /// <summary>
        /// The currently loaded constraint definitions (building step / element group).
        /// </summary>
        private static List<Constraint> Constraints;

        #region Element Description Commands

        /// <summary>
        /// Get the default description for a catalogue element.
        /// <para>
        /// The element default description is a special default description.
        /// It will not be shown inside the QuickCalc UI, but it can contain
        /// definitions (e.g. default value, units, etc.) for the element
        /// which are set by default and can be overwritten by the user.
        /// </para>
        /// </summary>
        /// <remarks>
        /// Internally a catalogue element description which has set its
        /// <c>TBNR</c> column to <c>#RESERVED#</c> is used.
        /// <para>
        /// The default element description is created on the fly if it
        /// is not found.
        /// </para>
        /// </remarks>
        /// <param name="row">The element which should be used - a <see cref="ABKData.ELEMENTERow"/> object.</param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <returns>
        /// The default element description - a <see cref="ABKData.ELETBRow"/> object.
        /// </returns>
        public static ABKData.ELETBRow GetElementDefaultDescription(this ABKData.ELEMENTERow row, ABKDBConnect connection)
        {
            // The TBNR "#RESERVED#" marks the hidden default description. Ordinary descriptions
            // get the first nine characters of a Guid, which cannot equal this value.
            ABKData.ELETBRow defaultRow = row.GetELETBRows().FirstOrDefault(r => r.TBNR == "#RESERVED#");

            if (defaultRow is null)
            {
                // The row must be added to the table before Update, or the adapter has nothing to
                // insert.
                defaultRow = ((ABKData)row.Table.DataSet).ELETB.NewELETBRow();
                defaultRow.ELEKAT_ID = row.ELEKAT_ID;
                defaultRow.ELE_TYP = row.ELE_TYP;
                defaultRow.ELE_ID = row.ELE_ID;
                defaultRow.TBNR = "#RESERVED#";
                ((ABKData)row.Table.DataSet).ELETB.AddELETBRow(defaultRow);
                connection.ABKTableAdapters.ELETBTableAdapter.Update(defaultRow);
            }

            return defaultRow;
        }


        /// <summary>
        /// Get the default description for a project element.
        /// <para>
        /// The element default description is a special default description.
        /// It will not be shown inside the QuickCalc UI, but it can contain
        /// definitions (e.g. default value, units, etc.) for the element
        /// which are set by default and can be overwritten by the user.
        /// </para>
        /// </summary>
        /// <remarks>
        /// Internally a project element description which has set its
        /// <c>TBNR</c> column to <c>#RESERVED#</c> is used.
        /// <para>
        /// The default element description is created on the fly if it
        /// is not found.
        /// </para>
        /// </remarks>
        /// <param name="row">The element which should be used - a <see cref="ABKData.KELEMENTERow"/> object.</param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <returns>
        /// The default element description - a <see cref="ABKData.KELETBRow"/> object.
        /// </returns>
        public static ABKData.KELETBRow GetElementDefaultDescription(this ABKData.KELEMENTERow row, ABKDBConnect connection)
        {
            // The same reserved TBNR is used for project elements.
            ABKData.KELETBRow defaultRow = row.GetKELETBRows().FirstOrDefault(r => r.TBNR == "#RESERVED#");

            if (defaultRow is null)
            {
                defaultRow = ((ABKData)row.Table.DataSet).KELETB.NewKELETBRow();
                defaultRow.AVANR = row.AVANR;
                defaultRow.PROJNR = row.PROJNR;
                defaultRow.KEVERSION = row.KEVERSION;
                defaultRow.ELE_TYP = row.ELE_TYP;
                defaultRow.ELE_ID = row.ELE_ID;
                defaultRow.TBNR = "#RESERVED#";
                ((ABKData)row.Table.DataSet).KELETB.AddKELETBRow(defaultRow);
                connection.ABKTableAdapters.KELETBTableAdapter.Update(defaultRow);
            }

            return defaultRow;
        }
        #endregion

        #region Element Position Commands

        /// <summary>
        /// Get all positions of the given element (catalogue) which do not have
        /// a price assigned.
        /// </summary>
        /// <param name="row">The element (catalogue) to use - an <see cref="ABKData.ELEMENTERow"/> object. </param>
        /// <returns>
        /// A list of all found positions - a list of <see cref="ABKData.ELEPOSRow"/> objects.
        /// </returns>
        public static List<ABKData.ELEPOSRow> GetNullPositions(this ABKData.ELEMENTERow row)
        {
            List<ABKData.ELEPOSRow> res = new List<ABKData.ELEPOSRow>();
            // Zero counts as no price, so positions whose price happens to be exactly 0 are also
            // returned.
            res.AddRange(
                row.GetELEPOSRows().Where(p => p.POS_MINPREIS == 0.0)
                );
            return res;
        }

        /// <summary>
        /// Get all positions of the given element (project element) which do not have
        /// a price assigned.
        /// </summary>
        /// <param name="row">The element (project element) to use - an <see cref="ABKData.KELEMENTERow"/> object. </param>
        /// <returns>
        /// A list of all found positions - a list of <see cref="ABKData.KELEPOSRow"/> objects.
        /// </returns>
        public static List<ABKData.KELEPOSRow> GetNullPositions(this ABKData.KELEMENTERow row)
        {
            List<ABKData.KELEPOSRow> res = new List<ABKData.KELEPOSRow>();
            res.AddRange(
                row.GetKELEPOSRows().Where(p => p.POS_MINPREIS == 0.0)
                );
            return res;
        }

        /// <summary>
        /// Update the sorting indices of all positions of the given element (catalogue).
        /// </summary>
        /// <param name="row">The element (catalogue) to use - an <see cref="ABKData.ELEMENTERow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        public static void UpdatePositionSorting(this ABKData.ELEMENTERow row, ABKDBConnect connection)
        {
            // Positions are numbered 1..n in their current order. Ties in POS_INDEX keep the order
            // LINQ's stable sort gives them.
            List<ABKData.ELEPOSRow> positions = row.GetELEPOSRows().OrderBy(e => e.POS_INDEX).ToList();
            for (int i = 0; i < positions.Count; i++)
            {
                // Only positions whose number differs are written, so a list that is already
                // sorted causes no updates.
                if (positions[i].POS_INDEX != i + 1)
                {
                    positions[i].POS_INDEX = i + 1;
                    connection.ABKTableAdapters.ELEPOSTableAdapter.Update(positions[i]);
                }
            }
        }

        /// <summary>
        /// Update the sorting indices of all positions of the given element (project element).
        /// </summary>
        /// <param name="row">The element (project element) to use - an <see cref="ABKData.KELEMENTERow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        public static void UpdatePositionSorting(this ABKData.KELEMENTERow row, ABKDBConnect connection)
        {
            List<ABKData.KELEPOSRow> positions = row.GetKELEPOSRows().OrderBy(e => e.POS_INDEX).ToList();
            for (int i=0; i<positions.Count; i++)
            {
                if (positions[i].POS_INDEX != i+1)
                {
                    positions[i].POS_INDEX = i+1;
                    connection.ABKTableAdapters.KELEPOSTableAdapter.Update(positions[i]);
                }
            }
        }
        #endregion

        #region Element Commands

        /// <summary>
        /// Move the element (project element) to the given sorting index.
        /// <para>
        /// All other elements of the project will be renumbered accordingly.
        /// </para>
        /// </summary>
        /// <param name="row">The element (project element) to use - an <see cref="ABKData.KELEMENTERow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="data">The currently used DataSet.</param>
        /// <param name="index">The new sorting index for the project element.</param>
        /// <returns>
        /// The new index of the project element.
        /// </returns>
        public static int MoveToIndex(this ABKData.KELEMENTERow row, ABKDBConnect connection, ABKData data, int index)
        {
            List<ABKData.KELEMENTERow> tempIndexing = row.KEVERSIONRowParent.GetKELEMENTERows().OrderBy(e => e.ELE_INDEX).ToList();
            // An index of zero or below moves the element to the last place. An index past the end
            // wraps to the first place. For example, with 5 elements, 0 becomes 5 and 6 becomes 1.
            if (index <= 0)
                index = tempIndexing.Count;
            if (index > tempIndexing.Count)
                index = 1;
            // counter hands out the numbers 1..n to all other elements in their current order,
            // skipping the number reserved for the moved element. For example, moving the third of
            // 4 elements to 1 gives the others 2, 3 and 4.
            int counter = 1;
            for (int i = 0; i < tempIndexing.Count; i++)
            {
                if (tempIndexing[i].ELE_ID == row.ELE_ID)
                    tempIndexing[i].ELE_INDEX = index;
                else
                {
                    // The slot taken by the moved element is skipped, so no two elements share an
                    // index.
                    if (counter == index)
                        counter++;
                    if (tempIndexing[i].ELE_INDEX != counter)
                    {
                        tempIndexing[i].ELE_INDEX = counter;
                    }
                    counter++;
                }
                // Only changed rows are written back. Elements already at their number cost no
                // update.
                if (tempIndexing[i].RowState == System.Data.DataRowState.Modified)
                    connection.ABKTableAdapters.KELEMENTETableAdapter.Update(tempIndexing[i]);
            }
            return index;
        }

        /// <summary>
        /// Duplicate (or "clone") the given catalogue element.
        /// </summary>
        /// <remarks>
        /// All dependent objects like element descriptions and position rows
        /// are duplicated as well.
        /// </remarks>
        /// <param name="row">The element (catalogue) to use - an <see cref="ABKData.ELEMENTERow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <returns>
        /// The newly added element - an <see cref="ABKData.ELEMENTERow"/> object.
        /// </returns>
        public static ABKData.ELEMENTERow Duplicate(this ABKData.ELEMENTERow row, ABKDBConnect connection)
        {
            ABKData.ELEMENTERow newElement = (row.Table as ABKData.ELEMENTEDataTable).NewELEMENTERow();
            // ItemArray copies every column, including keys. The ELE_ID must be replaced before
            // the row is added, or the primary key would collide.
            newElement.ItemArray = row.ItemArray;
            // The new ID is the largest ELE_ID in the whole table plus one, not just in this
            // catalogue. The table must not be empty, or Max throws.
            newElement.ELE_ID = (row.Table as ABKData.ELEMENTEDataTable).Max(r => r.ELE_ID) + 1;

            // save the new element to the database
            ((ABKData)row.Table.DataSet).ELEMENTE.AddELEMENTERow(newElement);
            // The element is saved before its positions and descriptions, which refer to it.
            connection.ABKTableAdapters.ELEMENTETableAdapter.Update(newElement);

            // duplicate all position rows of the given catalogue element and save them to the database
            foreach (ABKData.ELEPOSRow newPosition in row.GetELEPOSRows())
            {
                Duplicate(newPosition, connection, newElement);
            }

            // duplicate all element description rows of the given catalogue element and save them to the database
            foreach (ABKData.ELETBRow newDescription in row.GetELETBRows())
            {
                Duplicate(newDescription, connection, newElement);
            }
            // ELE_TB_UPDATE is restored from the source. Duplicating positions sets it to true on
            // the new element.
            newElement.ELE_TB_UPDATE = row.ELE_TB_UPDATE;
            // The totals are rebuilt from the copied positions. Copied values alone would reflect
            // the source element's positions.
            UpdatePriceColumns(newElement, connection);
            return newElement;
        }

        /// <summary>
        /// Duplicate (or "clone") the given project element.
        /// <para>
        /// It is also possible to save the new element into
        /// another project version (e.g. when cloning an
        /// element in the same project version).
        /// </para>
        /// </summary>
        /// <remarks>
        /// All dependent objects like element descriptions and position rows
        /// are duplicated as well.
        /// </remarks>
        /// <param name="row">The element (project element) to use - an <see cref="ABKData.KELEMENTERow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="newParent">The project version which should be used (defaults to <c>null</c>).</param>
        /// <returns>
        /// The newly added element - an <see cref="ABKData.KELEMENTERow"/> object.
        /// </returns>
        public static ABKData.KELEMENTERow Duplicate(this ABKData.KELEMENTERow row, ABKDBConnect connection, ABKData.KEVERSIONRow newParent = null)
        {
            if (newParent is null)
                newParent = row.KEVERSIONRowParent;

            ABKData.KELEMENTERow newElement = ((ABKData)newParent.Table.DataSet).KELEMENTE.NewKELEMENTERow();
            newElement.ItemArray = row.ItemArray;
            newElement.KEVERSION = newParent.KEVERSION;
            newElement.PROJNR = newParent.PROJNR;
            newElement.AVANR = newParent.AVANR;
            // In an empty table the first project element gets ID 1 here, as in DuplicateIntoProject
            // and AddElement.
            if (((ABKData)newParent.Table.DataSet).KELEMENTE.Count == 0)
                newElement.ELE_ID = (double)1; // project elements MUST start from ID = 1
            else
                newElement.ELE_ID = ((ABKData)newParent.Table.DataSet).KELEMENTE.Max(r => r.ELE_ID) + 1;

            // save the new element to the database
            ((ABKData)newParent.Table.DataSet).KELEMENTE.AddKELEMENTERow(newElement);
            // The new element is saved before its positions, which refer to its ELE_ID.
            connection.ABKTableAdapters.KELEMENTETableAdapter.Update(newElement);

            // duplicate all position rows of the given catalogue element and save them to the database
            foreach (ABKData.KELEPOSRow newPosition in row.GetKELEPOSRows())
            {
                Duplicate(newPosition, connection, newElement);
            }

            // duplicate all element description rows of the given catalogue element and save them to the database
            foreach (ABKData.KELETBRow newDescription in row.GetKELETBRows())
            {
                Duplicate(newDescription, connection, newElement);
            }
            newElement.ELE_TB_UPDATE = row.ELE_TB_UPDATE;
            UpdatePriceColumns(newElement, connection);
            return newElement;
        }

        /// <summary>
        /// Duplicate (or "clone"/"copy") the given catalogue element into
        /// a project and add it as a project element.
        /// </summary>
        /// <remarks>
        /// The source catalogue element will be duplicated into the
        /// project including its positions and descriptions. The source
        /// catalogue ID and the source element ID are stored in the new
        /// project element.
        /// </remarks>
        /// <param name="row">The element (catalogue) to use - an <see cref="ABKData.ELEMENTERow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="targetVersion">The target project version - an <see cref="ABKData.KEVERSIONRow"/> object.</param>
        /// <param name="catVersion">The source catalogue version - an <see cref="ABKData.KEVERSIONRow"/> object.</param>
        /// <param name="projectBaseElement">The currently used catalogue element (project element) - an <see cref="ABKData.KELEMENTERow"/> object.</param>
        /// <returns>
        /// The added project element - an <see cref="ABKData.KELEMENTERow"/> object.
        /// </returns>
        public static ABKData.KELEMENTERow DuplicateIntoProject(this ABKData.ELEMENTERow row, ABKDBConnect connection, ABKData.KEVERSIONRow targetVersion, ABKData.KEVERSIONRow catVersion, ABKData.KELEMENTERow projectBaseElement)
        {
            ABKData.KELEMENTERow newElement = ((ABKData)targetVersion.Table.DataSet).KELEMENTE.NewKELEMENTERow();

            // adjust the properties for the project (KEVERSION row)
            object[] newItemArray = SwitchCatalogueToProject(row.ItemArray, targetVersion, row, newElement);
            newElement.ItemArray = newItemArray;

            if (((ABKData)targetVersion.Table.DataSet).KELEMENTE.Count == 0)
                newElement.ELE_ID = (double)1; // project elements MUST start from ID = 1
            else
                newElement.ELE_ID = ((ABKData)targetVersion.Table.DataSet).KELEMENTE.Max(r => r.ELE_ID) + 1;

            // ELE_STAMMKATID and ELE_STAMMID record where the project element came from.
            newElement.ELE_STAMMKATID = row.ELEKAT_ID; // store source catalogue ID
            newElement.ELE_STAMMID = row.ELE_ID; // store source id

            // save the new project element (row) to the database
            ((ABKData)targetVersion.Table.DataSet).KELEMENTE.AddKELEMENTERow(newElement);
            connection.ABKTableAdapters.KELEMENTETableAdapter.Update(newElement);

            // duplicate the positions
            foreach (ABKData.ELEPOSRow newPosition in row.GetELEPOSRows())
            {
                // useExistingIfFound is true. A position number already in the project is copied
                // from that project position, not from the catalogue.
                DuplicateIntoProject(newPosition, connection, newElement, catVersion, true);
            }

            // duplicate descriptions, too
            foreach (ABKData.ELETBRow newDescription in row.GetELETBRows())
            {
                // Descriptions first go to projectBaseElement and are then copied to the new
                // element. Text variables come from the catalogue project of catVersion.
                DuplicateIntoProject(newDescription, connection, newElement, projectBaseElement, catVersion.VAPRRowParent);
            }
            newElement.ELE_TB_UPDATE = row.ELE_TB_UPDATE;
            UpdatePriceColumns(newElement, connection);
            // The element is saved a second time, to store ELE_TB_UPDATE after the positions have
            // changed it.
            connection.ABKTableAdapters.KELEMENTETableAdapter.Update(newElement);
            return newElement;
        }

        /// <summary>
        /// Switch catalogue values of an KELEMENTE row to project values.
        /// </summary>
        /// <remarks>
        /// Behind the scenes: we simply copy the array of values (of a DataRow)
        /// from the source catalogue row into the target project row.
        /// </remarks>
        /// <param name="catArray">The foreign key of the catalogue element (project) - an array of <see cref="object"/>s.</param>
        /// <param name="verRow">The new project version - an <see cref="ABKData.KEVERSIONRow"/> object.</param>
        /// <param name="sourceRow">The source element DataRow.</param>
        /// <param name="targetRow">The target element DataRow.</param>
        /// <returns>
        /// An array of <see cref="object"/>s which should be used for the duplicated element - an array of <see cref="object"/>s.
        /// </returns>
        private static object[] SwitchCatalogueToProject(object[] catArray, ABKData.KEVERSIONRow verRow, DataRow sourceRow, DataRow targetRow)
        {
            // Every target column starts as DBNull. Columns without a source column of the same
            // name stay null.
            List<object> retArray = new List<object>();
            for (int i = 0; i < targetRow.Table.Columns.Count; i++)
                retArray.Add(DBNull.Value);

            foreach (DataColumn col in sourceRow.Table.Columns)
            {
                // IndexOf returns -1 for names missing in the target. Those source columns are
                // skipped.
                if (targetRow.Table.Columns.IndexOf(col.ColumnName) >= 0)
                    retArray[targetRow.Table.Columns.IndexOf(col.ColumnName)] = sourceRow[col];
            }

            // The target table must have PROJNR, AVANR and KEVERSION columns. Otherwise IndexOf
            // returns -1 and the indexer throws.
            retArray[targetRow.Table.Columns.IndexOf("PROJNR")] = verRow.PROJNR;
            retArray[targetRow.Table.Columns.IndexOf("AVANR")] = verRow.AVANR;
            retArray[targetRow.Table.Columns.IndexOf("KEVERSION")] = verRow.KEVERSION;
            return retArray.ToArray();
        }

        /// <summary>
        /// Update the<see cref="ABKData.ELEMENTERow"/>row data values
        /// of the <c>ELE_MINxxx</c> columns.
        /// <para>
        /// Simply summarize the total values of the positions.
        /// </para>
        /// </summary>
        /// <remarks>
        /// The sum values are based on this formula - for example:<br/>
        /// <c>ELE_MINLO =  Sum( POS_MIN_LO * POS_MENGE)</c>
        /// </remarks>
        /// <param name="row">The element (catalogue) to use - an <see cref="ABKData.ELEMENTERow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        public static void UpdatePriceColumns(this ABKData.ELEMENTERow row, ABKDBConnect connection)
        {
            // An element without positions gets all four price totals set to zero instead of an
            // empty sum.
            if (row.GetELEPOSRows().Count() == 0)
            {
                row.ELE_MINLO = 0.0;
                row.ELE_MINFLO = 0.0;
                row.ELE_MINSO = 0.0;
                row.ELE_MINPREIS = 0.0;
            }
            else
            {
                // Catalogue elements take BML from the first project and its first version in the
                // DataSet. An element whose DataSet has no VAPR row and no version fails here
                // unless it has no positions.
                double baseValue = ((ABKData)row.Table.DataSet).VAPR[0].GetKEVERSIONRows()[0].BML;

                row.ELE_MINLO = row.GetELEPOSRows().Sum(r => r.POS_MIN_LO * r.POS_MENGE);
                row.ELE_MINFLO = row.GetELEPOSRows().Sum(r => (r.POS_MIN_FLO + r.POS_MIN_FLO1 + r.POS_MIN_FLO2) * r.POS_MENGE);
                row.ELE_MINSO = row.GetELEPOSRows().Sum(r => (r.POS_MIN_SO + r.POS_MIN_SO1 + r.POS_MIN_SO2 + r.POS_MIN_SO3 + r.POS_MIN_SO4) * r.POS_MENGE);
                // ELE_MINPREIS = ELE_MINLO * BML + ELE_MINFLO + ELE_MINSO. For example, one
                // position with LO 2, FLO 10, SO 5 and MENGE 3 gives LO 6, FLO 30, SO 15, so 6*40
                // + 30 + 15 = 285 at BML 40.
                row.ELE_MINPREIS = (row.ELE_MINLO * baseValue) + row.ELE_MINFLO + row.ELE_MINSO;
            }
            // A failing save is swallowed here. The computed values stay in the row, and the
            // caller gets no error.
            try
            {//for the rare case is called from the "close-up"
                connection.ABKTableAdapters.ELEMENTETableAdapter.Update(row);
            }
            catch { }
        }

        /// <summary>
        /// Update the <see cref="ABKData.KELEMENTERow"/> row data values
        /// of the <c>ELE_MINxxx</c> columns.
        /// <para>
        /// Simply summarize the total values of the positions.
        /// </para>
        /// </summary>
        /// <remarks>
        /// The sum values are based on this formula - for example:<br/>
        /// <c>ELE_MINLO =  Sum( POS_MIN_LO * POS_MENGE)</c>
        /// </remarks>
        /// <param name="row">The element (project element) to use - an <see cref="ABKData.KELEMENTERow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        public static void UpdatePriceColumns(this ABKData.KELEMENTERow row, ABKDBConnect connection)
        {
            // With no positions, the totals are zero and no position is touched.
            if (row.GetKELEPOSRows().Count() == 0)
            {
                row.ELE_MINLO = 0.0;
                row.ELE_MINFLO = 0.0;
                row.ELE_MINSO = 0.0;
                row.ELE_MINPREIS = 0.0;
            }
            else
            {
                // Each position gets its nulls filled, and a missing project price computed,
                // before the sums read the typed columns.
                foreach (ABKData.KELEPOSRow position in row.GetKELEPOSRows())
                {
                    position.FixColumns(connection);
                }

                ABKData.VAPRRow prjRow = row.KEVERSIONRowParent.VAPRRowParent;
                // BML comes from the first version of the project, not from the version this
                // element belongs to.
                double baseValue = prjRow.GetKEVERSIONRows()[0].BML;

                // Each part is scaled by its own surcharge multiplier and by POS_MENGE before
                // being summed. Every GetAdditionMultiplier call reloads the additions table from
                // the database.
                row.ELE_MINLO = row.GetKELEPOSRows().Sum(r => r.POS_MIN_LO * r.POS_MENGE * prjRow.GetAdditionMultiplier(connection, r.POS_KGRP_LO));
                row.ELE_MINFLO = row.GetKELEPOSRows().Sum(r => ((r.POS_MIN_FLO * prjRow.GetAdditionMultiplier(connection, r.POS_KGRP_FLO)) + (r.POS_MIN_FLO1 * prjRow.GetAdditionMultiplier(connection, r.POS_KGRP_FLO1)) + (r.POS_MIN_FLO2 * prjRow.GetAdditionMultiplier(connection, r.POS_KGRP_FLO2))) * r.POS_MENGE);
                row.ELE_MINSO = row.GetKELEPOSRows().Sum(r => ((r.POS_MIN_SO * prjRow.GetAdditionMultiplier(connection, r.POS_KGRP_SO)) + (r.POS_MIN_SO1 * prjRow.GetAdditionMultiplier(connection, r.POS_KGRP_SO1)) + (r.POS_MIN_SO2 * prjRow.GetAdditionMultiplier(connection, r.POS_KGRP_SO2)) + (r.POS_MIN_SO3 * prjRow.GetAdditionMultiplier(connection, r.POS_KGRP_SO3)) + (r.POS_MIN_SO4 * prjRow.GetAdditionMultiplier(connection, r.POS_KGRP_SO4))) * r.POS_MENGE);
                // This is the same formula as for catalogue elements, but built from the
                // surcharged part sums.
                row.ELE_MINPREIS = (row.ELE_MINLO * baseValue) + row.ELE_MINFLO + row.ELE_MINSO;
            }
            connection.ABKTableAdapters.KELEMENTETableAdapter.Update(row);
        }

        /// <summary>
        /// Get the group name of a project element.
        /// </summary>
        /// <param name="row">The element (project element) to use - an <see cref="ABKData.KELEMENTERow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <returns>
        /// The name of the found element group - a <see cref="string"/>.
        /// </returns>
        public static string GetElementGroupName(this ABKData.KELEMENTERow row, ABKDBConnect connection)
        {
            return row.KEVERSIONRowParent.VAPRRowParent.GetElementTopGroupName(connection, row.ELE_GRUPPE);
        }
        #endregion

        #region Element Description Commands

        /// <summary>
        /// Add a new element description to a catalogue element.
        /// </summary>
        /// <remarks>
        /// The description gets a randomly generated ID <c>TBNR</c>.
        /// </remarks>
        /// <param name="row">The element (catalogue) to use - an <see cref="ABKData.ELEMENTERow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <returns>
        /// The new element description - an <see cref="ABKData.ELETBRow"/> object.
        /// </returns>
        public static ABKData.ELETBRow AddNewDescription(this ABKData.ELEMENTERow row, ABKDBConnect connection)
        {
            ABKData.ELETBRow newDescRow = ((ABKData)row.Table.DataSet).ELETB.NewELETBRow();
            newDescRow.ELEKAT_ID = row.ELEKAT_ID;
            newDescRow.ELE_TYP = row.ELE_TYP;
            newDescRow.ELE_ID = row.ELE_ID;
            // Nine characters of a Guid (eight hex digits and a dash) serve as the ID. Uniqueness
            // within the element is only likely, not checked here.
            newDescRow.TBNR = Guid.NewGuid().ToString().Substring(0, 9);

            // save the new element description (row) to the database
            ((ABKData)row.Table.DataSet).ELETB.AddELETBRow(newDescRow);
            connection.ABKTableAdapters.ELETBTableAdapter.Update(newDescRow);
            return newDescRow;
        }

        /// <summary>
        /// Add a new element description to a project element.
        /// </summary>
        /// <remarks>
        /// The description gets a randomly generated ID <c>TBNR</c>.
        /// </remarks>
        /// <param name="row">The element (project element) to use - an <see cref="ABKData.KELEMENTERow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <returns>
        /// The new element description - an <see cref="ABKData.KELETBRow"/> object.
        /// </returns>
        public static ABKData.KELETBRow AddNewDescription(this ABKData.KELEMENTERow row, ABKDBConnect connection)
        {
            ABKData.KELETBRow newDescRow = ((ABKData)row.Table.DataSet).KELETB.NewKELETBRow();
            newDescRow.PROJNR = row.PROJNR;
            newDescRow.AVANR = row.AVANR;
            newDescRow.KEVERSION = row.KEVERSION;
            newDescRow.ELE_TYP = row.ELE_TYP;
            newDescRow.ELE_ID = row.ELE_ID;
            newDescRow.TBNR = Guid.NewGuid().ToString().Substring(0, 9);

            // save the new element description (row) to the database
            ((ABKData)row.Table.DataSet).KELETB.AddKELETBRow(newDescRow);
            connection.ABKTableAdapters.KELETBTableAdapter.Update(newDescRow);
            return newDescRow;
        }
        #endregion

        #region Element Position Commands

        /// <summary>
        /// Move the position (catalogue) to the given sorting index.
        /// <para>
        /// All other elements of the catalogue will be renumbered accordingly.
        /// </para>
        /// </summary>
        /// <param name="row">The position (catalogue) to use - an <see cref="ABKData.ELEPOSRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="index">The new sorting index for the position.</param>
        /// <returns>
        /// The new index of the position.
        /// </returns>
        public static int MoveToIndex(this ABKData.ELEPOSRow row, ABKDBConnect connection, int index)
        {
            List<ABKData.ELEPOSRow> tempIndexing = row.ELEMENTERowParent.GetELEPOSRows().OrderBy(e => e.POS_INDEX).ToList();
            // Same wrapping as for elements. Zero or negative means last, beyond the count means
            // first.
            if (index <= 0)
                index = tempIndexing.Count;
            if (index > tempIndexing.Count)
                index = 1;
            int counter = 1;
            for (int i = 0; i < tempIndexing.Count; i++)
            {
                if (tempIndexing[i].POS_RECID == row.POS_RECID)
                    tempIndexing[i].POS_INDEX = index;
                else
                {
                    // Skip the slot reserved for the moved position, so the numbers stay 1..n
                    // without gaps or duplicates.
                    if (counter == index)
                        counter++;
                    tempIndexing[i].POS_INDEX = counter;
                    counter++;
                }
                // Unlike the element variant, every position is written back, even when its index
                // did not change.
                connection.ABKTableAdapters.ELEPOSTableAdapter.Update(tempIndexing[i]);
            }
            return index;
        }

        /// <summary>
        /// Move the position (project element) to the given sorting index.
        /// <para>
        /// All other elements of the project element will be renumbered accordingly.
        /// </para>
        /// </summary>
        /// <param name="row">The position (project element) to use - an <see cref="ABKData.KELEPOSRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="index">The new sorting index for the position.</param>
        /// <returns>
        /// The new index of the position.
        /// </returns>
        public static int MoveToIndex(this ABKData.KELEPOSRow row, ABKDBConnect connection, int index)
        {
            List<ABKData.KELEPOSRow> tempIndexing = row.KELEMENTERowParent.GetKELEPOSRows().OrderBy(e => e.POS_INDEX).ToList();
            // Zero or negative means last, beyond the count means first.
            if (index <= 0)
                index = tempIndexing.Count;
            if (index > tempIndexing.Count)
                index = 1;
            int counter = 1;
            for (int i = 0; i < tempIndexing.Count; i++)
            {
                if (tempIndexing[i].POS_RECID == row.POS_RECID)
                    tempIndexing[i].POS_INDEX = index;
                else
                {
                    if (counter == index)
                        counter++;
                    tempIndexing[i].POS_INDEX = counter;
                    counter++;
                }
                // Every position is written back, changed or not.
                connection.ABKTableAdapters.KELEPOSTableAdapter.Update(tempIndexing[i]);
            }
            return index;
        }

        /// <summary>
        /// Duplicate (or "clone") the given catalogue element position row.
        /// <para>
        /// A new <see cref="ABKData.ELEPOSRow"/> will be added to an
        /// object ("parent") of class <see cref="ABKData"/>.
        /// </para>
        /// </summary>
        /// <param name="row">The element position (catalogue) to use - an <see cref="ABKData.ELEPOSRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="newParentElement">The element which should be used as parent - an <see cref="ABKData.ELEMENTERow"/> object (defaults to <c>null</c>).</param>
        /// <returns>
        /// The added position - an <see cref="ABKData.ELEPOSRow"/> object.
        /// </returns>
        public static ABKData.ELEPOSRow Duplicate(this ABKData.ELEPOSRow row, ABKDBConnect connection, ABKData.ELEMENTERow newParentElement = null)
        {
            if (newParentElement is null)
                newParentElement = row.ELEMENTERowParent;

            ABKData.ELEPOSRow newPosition = ((ABKData)newParentElement.Table.DataSet).ELEPOS.NewELEPOSRow();
            newPosition.ItemArray = row.ItemArray;
            // The first catalogue position of an element gets RECID 1. Later ones get the largest
            // RECID of the element plus 100, which leaves gaps between neighbours.
            if (newParentElement.GetELEPOSRows().Count() == 0)
                newPosition.POS_RECID = (double)1;
            else
                newPosition.POS_RECID = newParentElement.GetELEPOSRows().Max(r => r.POS_RECID) + 100;
            newPosition.ELEKAT_ID = newParentElement.ELEKAT_ID;
            newPosition.ELE_TYP = newParentElement.ELE_TYP;
            newPosition.ELE_ID = newParentElement.ELE_ID;
            // Marks the parent element as having changed positions.
            newParentElement.ELE_TB_UPDATE = true;

            // save the new position (ELEPOSrow) to the corresponding tin DataSet
            ((ABKData)newParentElement.Table.DataSet).ELEPOS.AddELEPOSRow(newPosition);
            connection.ABKTableAdapters.ELEPOSTableAdapter.Update(newPosition);
            return newPosition;
        }

        /// <summary>
        /// Duplicate (or "clone") the given project element position row.
        /// <para>
        /// A new <see cref="ABKData.KELEPOSRow"/> will be added to an
        /// object ("parent") of class <see cref="ABKData"/>.
        /// </para> 
        /// </summary>
        /// <param name="row">The element (project element) to use - an <see cref="ABKData.KELEPOSRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="newParentElement">The element which should be used as parent - an <see cref="ABKData.KELEMENTERow"/> object (defaults to <c>null</c>).</param>
        /// <param name="updateParent">If <c>false</c> then the element parent is not updated (defaults to <c>true</c>).</param>
        /// <returns>
        /// The added position - an <see cref="ABKData.KELEPOSRow"/> object.
        /// </returns>
        public static ABKData.KELEPOSRow Duplicate(this ABKData.KELEPOSRow row, ABKDBConnect connection, ABKData.KELEMENTERow newParentElement = null, bool updateParent = true)
        {
            if (newParentElement is null)
                newParentElement = row.KELEMENTERowParent;

            ABKData.KELEPOSRow newPosition = ((ABKData)newParentElement.Table.DataSet).KELEPOS.NewKELEPOSRow();
            newPosition.ItemArray = row.ItemArray;
            // The first project position of an element gets RECID 0. Later ones get the largest
            // RECID plus 100.
            if (newParentElement.GetKELEPOSRows().Count() == 0)
                newPosition.POS_RECID = (double)0;
            else
                newPosition.POS_RECID = newParentElement.GetKELEPOSRows().Max(r => r.POS_RECID) + 100;
            newPosition.KEVERSION = newParentElement.KEVERSION;
            newPosition.AVANR = newParentElement.AVANR;
            newPosition.PROJNR = newParentElement.PROJNR;
            newPosition.ELE_TYP = newParentElement.ELE_TYP;
            newPosition.ELE_ID = newParentElement.ELE_ID;
            newParentElement.ELE_TB_UPDATE = true;

            // save the new position (KELEPOSrow) to the corresponding tin DataSet
            ((ABKData)newParentElement.Table.DataSet).KELEPOS.AddKELEPOSRow(newPosition);
            connection.ABKTableAdapters.KELEPOSTableAdapter.Update(newPosition);
            // The project price is recomputed because surcharges of the target project may differ.
            // With updateParent the element totals follow.
            newPosition.UpdateCompletePriceColumn(connection, updateParent);
            return newPosition;
        }

        /// <summary>
        /// Duplicate (or "clone"/"copy") the given project element position row
        /// into another project element.
        /// <para>
        /// A new <see cref="ABKData.KELEPOSRow"/> will be added to an
        /// object ("parent") of class <see cref="ABKData"/>.
        /// </para>
        /// </summary>
        /// <remarks>
        /// Also the "Additions" are copied into the corresponding
        /// additions table if not already found in the <paramref name="versionRow"/>'s parent (or target project).
        /// </remarks>
        /// <param name="row">The position (project element) to use - an <see cref="ABKData.ELEPOSRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="newParentElement">The element which should be used as parent - an <see cref="ABKData.KELEMENTERow"/> object.</param>
        /// <param name="versionRow">The current project version - an <see cref="ABKData.KEVERSIONRow"/> object. </param>
        /// <param name="useExistingIfFound">Use an existing position with the same position ID as template if <c>true</c>.</param>
        /// <returns>
        /// The added position - an <see cref="ABKData.KELEPOSRow"/> object.
        /// <list type="bullet">
        /// <item>If the position already exists then a duplicate of it is added to the target element and returned.</item>
        /// <item>If not then a new KELEPOS row will be added.</item>
        /// </list>
        /// </returns>
        public static ABKData.KELEPOSRow DuplicateIntoProject(this ABKData.ELEPOSRow row, ABKDBConnect connection, ABKData.KELEMENTERow newParentElement, ABKData.KEVERSIONRow versionRow, bool useExistingIfFound = true)
        {
            ABKData.KELEPOSRow newPosition = null;
            // we try to load the old position
            ABKData.KELEPOSRow existPosition = null;
            if (useExistingIfFound)
                existPosition = ((ABKData)newParentElement.Table.DataSet).KELEPOS.FirstOrDefault(p => p.POS_NR == row.POS_NR);
            if (existPosition is null)
            {
                newPosition = ((ABKData)newParentElement.Table.DataSet).KELEPOS.NewKELEPOSRow();

                // adjust the properties for the project (KEVERSION row)
                object[] newItemArray = SwitchCatalogueToProject(row.ItemArray, newParentElement.KEVERSIONRowParent, row, newPosition);
                // Catalogue columns are mapped by name onto the project position.
                newPosition.ItemArray = newItemArray;

                // If the target element already has positions, the new RECID is their maximum plus
                // 100. Otherwise it is 0, as in Duplicate.
                if (((ABKData)newParentElement.Table.DataSet).KELEPOS.Count(r => r.ELE_ID == newParentElement.ELE_ID) > 0)
                    newPosition.POS_RECID = newParentElement.GetKELEPOSRows().Max(r => r.POS_RECID) + 100;
                else
                    newPosition.POS_RECID = (double)0;

                // ELE_TYP and ELE_ID are set after the array switch, so the position belongs to
                // the target element rather than to the catalogue element.
                newPosition.ELE_TYP = newParentElement.ELE_TYP;
                newPosition.ELE_ID = newParentElement.ELE_ID;

                // save the new project element to the database
                ((ABKData)newParentElement.Table.DataSet).KELEPOS.AddKELEPOSRow(newPosition);

                // also check additions
                newPosition.CheckAdditionsAfterDuplicateIntoProject(connection, versionRow.VAPRRowParent);
            }
            else
            {
                // here we would call DuplicateIntoProject from a position (e.g. in drag&drop between element selection after clicking on a position in catalogue)
                newPosition = Duplicate(existPosition, connection, newParentElement, true);
                if (!row.IsPOS_INDEXNull())
                    newPosition.POS_INDEX = row.POS_INDEX;
                if (!row.IsPOS_MECALCNull())
                    newPosition.POS_MECALC = row.POS_MECALC;
                if (!row.IsPOS_MENGENull())
                    newPosition.POS_MENGE = row.POS_MENGE;
                if (!row.IsPOS_FAKTORNull())
                    newPosition.POS_FAKTOR = row.POS_FAKTOR;
            }

            // check if a group definition already exists in the LB groups list in the local project catalogue
            if (newParentElement.KEVERSIONRowParent.VAPRRowParent.GetLBGroupsVAPRKWRow(connection, newPosition.POS_NR.Substring(0,2)) is null)
            {
                // the LB group doesn't exist in the project yet, we look in the original catalogue version and add it if found    
                ABKData.VAPRKWRow lbGroupVAPRKWRowCat = versionRow.VAPRRowParent.GetLBGroupsVAPRKWRow(connection, newPosition.POS_NR.Substring(0, 2));
                if (!(lbGroupVAPRKWRowCat is null))
                {
                    // catalogue version uses the corresponding LB group ID, we copy it into to the current project
                    // because it doesn't exist yet
                    lbGroupVAPRKWRowCat.Duplicate(connection, newParentElement.KEVERSIONRowParent.VAPRRowParent);
                }
                else
                {
                    // "create" the LB group because if it doesn't exist it would
                    // cause errors with the grouping mechanism in the specifications
                    newParentElement.KEVERSIONRowParent.VAPRRowParent.AddVAPRKWRow(connection, LegacyGlobals.DetailType.LBGroup, newPosition.POS_NR.Substring(0, 2));

                    // DON'T THROW AN ERROR, because if a Heizung/Sanitär positions is being added then no LBGroup is found (which is okay),
                    // but the positions could still be copied successfully
                }
            }

            // the same for building step groups
            if (newParentElement.KEVERSIONRowParent.VAPRRowParent.GetBuildingStepsVAPRKWRow(connection, newPosition.POS_BAUSTUFE) is null)
            {
                ABKData.VAPRKWRow buildingStepVAPRKWRowCat = versionRow.VAPRRowParent.GetBuildingStepsVAPRKWRow(connection, newPosition.POS_BAUSTUFE);
                if (!(buildingStepVAPRKWRowCat is null))
                    buildingStepVAPRKWRowCat.Duplicate(connection, newParentElement.KEVERSIONRowParent.VAPRRowParent);
                else
                {
                    // "create" the building step becauss if it doesnt' exist it would cause errors in the specifications
                    newParentElement.KEVERSIONRowParent.VAPRRowParent.AddVAPRKWRow(connection, LegacyGlobals.DetailType.BuildingStep, newPosition.POS_BAUSTUFE);
                }
            }

            // updateParent is false. The element totals are left to the caller, who may add
            // several positions first.
            newPosition.UpdateCompletePriceColumn(connection, false);
            return newPosition;  // return the modified position
        }

        /// <summary>
        /// Read the "Addition" group IDs from the given project element (<see cref="ABKData.KELEPOSRow"/>) position row and
        /// check if all corresponding (existing) group definitions
        /// are used in the project (to use these additions).
        /// <para>
        /// If a definition is missing it will be added by this method.
        /// </para>
        /// </summary>
        /// <param name="row">The position (project element) to use - an <see cref="ABKData.KELEPOSRow"/> object.</param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="catalogueProject">The (global) catalogue project row to use.</param>
        private static void CheckAdditionsAfterDuplicateIntoProject(this ABKData.KELEPOSRow row, ABKDBConnect connection, ABKData.VAPRRow catalogueProject)
        {
            // One column per price part, named by the values of LegacyGlobals.Prices, for example
            // POS_KGRP_LO.
            foreach (KeyValuePair<string, string> fieldName in LegacyGlobals.Prices)
            {
                string colName = $"POS_KGRP_{fieldName.Value}";
                if (!row.IsNull(colName))
                {
                    if (!string.IsNullOrWhiteSpace(row[colName].ToString()))
                    {
                        // The lookup is case-insensitive and only searches the rows of the project
                        // loaded in the DataSet.
                        if (row.KELEMENTERowParent.KEVERSIONRowParent.VAPRRowParent.GetVAPRKWRow(LegacyGlobals.DetailType.Addition, row[colName].ToString()) is null)
                        {
                            // if the addition group is NOT found in the project then we simply copy it from the global catalogue
                            catalogueProject.GetVAPRKWRow(LegacyGlobals.DetailType.Addition, row[colName].ToString()).Duplicate(connection, row.KELEMENTERowParent.KEVERSIONRowParent.VAPRRowParent);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Synchronize the given position (catalogue position) row values
        /// into all other positions in the given target <see cref="ABKData.ELEPOSDataTable"/>
        /// (usually contained in a <see cref="ABKData.ELEMENTERow"/> row) with the same position ID.
        /// </summary>
        /// <param name="row">The position (catalogue position) to use - an <see cref="ABKData.ELEPOSRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="targetTable">The target table - an <see cref="ABKData.ELEPOSDataTable"/>.</param>
        public static void SyncOtherPositions(this ABKData.ELEPOSRow row, ABKDBConnect connection, ABKData.ELEPOSDataTable targetTable)
        {
            foreach (ABKData.ELEPOSRow posRow in targetTable.Where(r => r.POS_NR == row.POS_NR))
            {
                // The source row is skipped, so its own price and parent totals are not
                // recalculated here.
                if (posRow != row)
                {
                    // Keys and the per-use values RECID, MENGE, MECALC and INDEX stay as they were
                    // in the target. Everything else comes from the source.
                    CopyELEPOSProperties(row, posRow);
                    posRow.UpdateCompletePriceColumn(connection);
                    // The parent element is recomputed after each synced position, so its totals
                    // include the new values.
                    posRow.ELEMENTERowParent.UpdatePriceColumns(connection);
                    connection.ABKTableAdapters.ELEPOSTableAdapter.Update(posRow);
                }
            }
        }

        /// <summary>
        /// Synchronize the given project position (project position) row values
        /// into all other project positions in the given target <see cref="ABKData.KELEPOSDataTable"/>
        /// (usually contained in a <see cref="ABKData.KELEMENTERow"/> row) with the same position ID.
        /// </summary>
        /// <param name="row">The position (project element) to use - an <see cref="ABKData.KELEPOSRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="targetTable">The target table - an <see cref="ABKData.KELEPOSDataTable"/>.</param>
        public static void SyncOtherPositions(this ABKData.KELEPOSRow row, ABKDBConnect connection, ABKData.KELEPOSDataTable targetTable)
        {
            foreach (ABKData.KELEPOSRow posRow in targetTable.Where(r => r.POS_NR == row.POS_NR))
            {
                if (posRow != row)
                {
                    CopyELEPOSProperties(row, posRow);
                    posRow.UpdateCompletePriceColumn(connection);
                    posRow.KELEMENTERowParent.UpdatePriceColumns(connection);
                    connection.ABKTableAdapters.KELEPOSTableAdapter.Update(posRow);
                }
            }
        }

        /// <summary>
        /// Estimate how often the given position row is in use in the catalogue.
        /// </summary>
        /// <param name="row">The position (catalogue) to use - an <see cref="ABKData.ELEPOSRow"/> object. </param>
        /// <param name="dataCatalogue">The catalogue DataSet.</param>
        /// <returns>
        /// The amount of uses - an <see cref="int"/>.
        /// </returns>
        public static int UsageCount(this ABKData.ELEPOSRow row, ABKData dataCatalogue)
        {
            // The count includes this row itself.
            return dataCatalogue.ELEPOS.Count(p => p.POS_NR == row.POS_NR);
        }

        /// <summary>
        /// Fix null values in the given position iteself by replacing
        /// the null value with a valid value (where reasonable).
        /// </summary>
        /// <param name="row">The position (project element) to use - an <see cref="ABKData.KELEPOSRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        public static void FixColumns(this ABKData.KELEPOSRow row, ABKDBConnect connection)
        {
            // POS_INDEX int.MaxValue sorts unnumbered positions last. The next
            // UpdatePositionSorting then gives them the following free number.
            if (row.IsPOS_INDEXNull())
                row.POS_INDEX = int.MaxValue;
            if (row.IsPOS_KURZNull())
                row.POS_KURZ = "";
            if (row.IsPOS_LANGTEXTNull())
                row.POS_LANGTEXT = "";
            if (row.IsPOS_BAUSTUFENull())
                row.POS_BAUSTUFE = "";
            if (row.IsPOS_MIN_LONull())
                row.POS_MIN_LO = 0.0;
            // The CALC text columns default to the string form of their number. This is why the
            // MIN column must be filled before them, so the text never shows a null.
            if (row.IsPOS_CALC_LONull())
                row.POS_CALC_LO = row.POS_MIN_LO.ToString();
            if (row.IsPOS_KGRP_LONull())
                row.POS_KGRP_LO = "";
            if (row.IsPOS_MIN_FLONull())
                row.POS_MIN_FLO = 0.0;
            if (row.IsPOS_CALC_FLONull())
                row.POS_CALC_FLO = row.POS_MIN_FLO.ToString();
            if (row.IsPOS_KGRP_FLONull())
                row.POS_KGRP_FLO = "";
            if (row.IsPOS_MIN_FLO1Null())
                row.POS_MIN_FLO1 = 0.0;
            if (row.IsPOS_CALC_FLO1Null())
                row.POS_CALC_FLO1 = row.POS_MIN_FLO1.ToString();
            if (row.IsPOS_KGRP_FLO1Null())
                row.POS_KGRP_FLO1 = "";
            if (row.IsPOS_MIN_FLO2Null())
                row.POS_MIN_FLO2 = 0.0;
            if (row.IsPOS_CALC_FLO2Null())
                row.POS_CALC_FLO2 = row.POS_MIN_FLO2.ToString();
            if (row.IsPOS_KGRP_FLO2Null())
                row.POS_KGRP_FLO2 = "";
            if (row.IsPOS_MIN_SONull())
                row.POS_MIN_SO = 0.0;
            if (row.IsPOS_CALC_SONull())
                row.POS_CALC_SO = row.POS_MIN_SO.ToString();
            if (row.IsPOS_KGRP_SONull())
                row.POS_KGRP_SO = "";
            if (row.IsPOS_MIN_SO1Null())
                row.POS_MIN_SO1 = 0.0;
            if (row.IsPOS_CALC_SO1Null())
                row.POS_CALC_SO1 = row.POS_MIN_SO1.ToString();
            if (row.IsPOS_KGRP_SO1Null())
                row.POS_KGRP_SO1 = "";
            if (row.IsPOS_MIN_SO2Null())
                row.POS_MIN_SO2 = 0.0;
            if (row.IsPOS_CALC_SO2Null())
                row.POS_CALC_SO2 = row.POS_MIN_SO2.ToString();
            if (row.IsPOS_KGRP_SO2Null())
                row.POS_KGRP_SO2 = "";
            if (row.IsPOS_MIN_SO3Null())
                row.POS_MIN_SO3 = 0.0;
            if (row.IsPOS_CALC_SO3Null())
                row.POS_CALC_SO3 = row.POS_MIN_SO3.ToString();
            if (row.IsPOS_KGRP_SO3Null())
                row.POS_KGRP_SO3 = "";
            if (row.IsPOS_MIN_SO4Null())
                row.POS_MIN_SO4 = 0.0;
            if (row.IsPOS_CALC_SO4Null())
                row.POS_CALC_SO4 = row.POS_MIN_SO4.ToString();
            if (row.IsPOS_KGRP_SO4Null())
                row.POS_KGRP_SO4 = "";
            if (row.IsPOS_MENGENull())
                row.POS_MENGE = 0.0;
            if (row.IsPOS_MECALCNull())
                row.POS_MECALC = row.POS_MENGE.ToString();
            // The price is only computed when it is missing. fixColumnsFirst is false here because
            // UpdateCompletePriceColumn would otherwise call FixColumns again and recurse without
            // end. updateParent is false because the element computes its own totals.
            if (row.IsPOS_MINPREIS_PROJEKTNull())
                row.UpdateCompletePriceColumn(connection, updateParent:false, fixColumnsFirst:false);

            // The row is only written when one of the defaults above actually changed it. A row
            // that already had all values costs no database round trip.
            if (row.RowState == DataRowState.Modified)
                connection.ABKTableAdapters.KELEPOSTableAdapter.Update(row);
        }

        /// <summary>
        /// Fix null values in the given position iteself by replacing
        /// the null value with a valid value (where reasonable).
        /// </summary>
        /// <param name="row">The position (catalogue position) to use - an <see cref="ABKData.ELEPOSRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        public static void FixColumns(this ABKData.ELEPOSRow row, ABKDBConnect connection)
        {
            if (row.IsPOS_INDEXNull())
                row.POS_INDEX = int.MaxValue;
            if (row.IsPOS_KURZNull())
                row.POS_KURZ = "";
            if (row.IsPOS_LANGTEXTNull())
                row.POS_LANGTEXT = "";
            if (row.IsPOS_BAUSTUFENull())
                row.POS_BAUSTUFE = "";
            if (row.IsPOS_MIN_LONull())
                row.POS_MIN_LO = 0.0;
            if (row.IsPOS_CALC_LONull())
                row.POS_CALC_LO = row.POS_MIN_LO.ToString();
            if (row.IsPOS_KGRP_LONull())
                row.POS_KGRP_LO = "";
            if (row.IsPOS_MIN_FLONull())
                row.POS_MIN_FLO = 0.0;
            if (row.IsPOS_CALC_FLONull())
                row.POS_CALC_FLO = row.POS_MIN_FLO.ToString();
            if (row.IsPOS_KGRP_FLONull())
                row.POS_KGRP_FLO = "";
            if (row.IsPOS_MIN_FLO1Null())
                row.POS_MIN_FLO1 = 0.0;
            if (row.IsPOS_CALC_FLO1Null())
                row.POS_CALC_FLO1 = row.POS_MIN_FLO1.ToString();
            if (row.IsPOS_KGRP_FLO1Null())
                row.POS_KGRP_FLO1 = "";
            if (row.IsPOS_MIN_FLO2Null())
                row.POS_MIN_FLO2 = 0.0;
            if (row.IsPOS_CALC_FLO2Null())
                row.POS_CALC_FLO2 = row.POS_MIN_FLO2.ToString();
            if (row.IsPOS_KGRP_FLO2Null())
                row.POS_KGRP_FLO2 = "";
            if (row.IsPOS_MIN_SONull())
                row.POS_MIN_SO = 0.0;
            if (row.IsPOS_CALC_SONull())
                row.POS_CALC_SO = row.POS_MIN_SO.ToString();
            if (row.IsPOS_KGRP_SONull())
                row.POS_KGRP_SO = "";
            if (row.IsPOS_MIN_SO1Null())
                row.POS_MIN_SO1 = 0.0;
            if (row.IsPOS_CALC_SO1Null())
                row.POS_CALC_SO1 = row.POS_MIN_SO1.ToString();
            if (row.IsPOS_KGRP_SO1Null())
                row.POS_KGRP_SO1 = "";
            if (row.IsPOS_MIN_SO2Null())
                row.POS_MIN_SO2 = 0.0;
            if (row.IsPOS_CALC_SO2Null())
                row.POS_CALC_SO2 = row.POS_MIN_SO2.ToString();
            if (row.IsPOS_KGRP_SO2Null())
                row.POS_KGRP_SO2 = "";
            if (row.IsPOS_MIN_SO3Null())
                row.POS_MIN_SO3 = 0.0;
            if (row.IsPOS_CALC_SO3Null())
                row.POS_CALC_SO3 = row.POS_MIN_SO3.ToString();
            if (row.IsPOS_KGRP_SO3Null())
                row.POS_KGRP_SO3 = "";
            if (row.IsPOS_MIN_SO4Null())
                row.POS_MIN_SO4 = 0.0;
            if (row.IsPOS_CALC_SO4Null())
                row.POS_CALC_SO4 = row.POS_MIN_SO4.ToString();
            if (row.IsPOS_KGRP_SO4Null())
                row.POS_KGRP_SO4 = "";
            if (row.IsPOS_MENGENull())
                row.POS_MENGE = 0.0;
            if (row.IsPOS_MECALCNull())
                row.POS_MECALC = row.POS_MENGE.ToString();

            // The row is written only when a default was applied, as in the project variant.
            if (row.RowState == DataRowState.Modified)
                connection.ABKTableAdapters.ELEPOSTableAdapter.Update(row);
        }

        /// <summary>
        /// Update the value of the property <c>POS_MINPREIS_PROJEKT</c> which is the
        /// sum of all price columns in the given project element position row
        /// <b>considering the price multipliers of the project local required additions</b>
        /// in the columns <c>POS_KGRP_LO</c>, <c>POS_KGRP_FLO</c> etc.
        /// The property <c>POS_MINPREIS</c> is set to the sum without additions.
        /// </summary>
        /// <remarks>
        /// <c> MinPrice = POS_MIN_LO * POS_ADD_LO * BML</c> + <c>POS_MIN_FLO * POS_ADD_FLO</c> + <c>POS_MIN_FLO1 * POS_ADD_FLO1</c> + ... etc.
        /// </remarks>
        /// <param name="row">The element (project element) to use - an <see cref="ABKData.KELEPOSRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="updateParent">Update the parent element to which the position belongs (defaults to <c>true</c>).</param>
        /// <param name="fixColumnsFirst">Apply <see cref="FixColumns(ABKData.KELEPOSRow, ABKDBConnect)"/> first (defaults to <c>true</c>).</param>
        public static void UpdateCompletePriceColumn(this ABKData.KELEPOSRow row, ABKDBConnect connection, bool updateParent = true, bool fixColumnsFirst = true)
        {
            // FixColumns replaces null price, group and quantity columns first. Without it,
            // reading a typed column such as POS_MIN_SO3 on a null value would throw.
            if (fixColumnsFirst)
                row.FixColumns(connection);

            ABKData.VAPRRow prjRow = row.KELEMENTERowParent.KEVERSIONRowParent.VAPRRowParent;
            double baseValue = prjRow.GetKEVERSIONRows()[0].BML;
            // totalQuantity stays at 1.0, so both prices are per unit. The quantity POS_MENGE is
            // only applied when the element sums its positions.
            double totalQuantity = 1.0;
            double newMinPriceWages = row.POS_MIN_LO * prjRow.GetAdditionMultiplier(connection, row.POS_KGRP_LO) * totalQuantity;
            double newMinPriceOther = ((row.POS_MIN_SO * prjRow.GetAdditionMultiplier(connection, row.POS_KGRP_SO)) + (row.POS_MIN_SO1 * prjRow.GetAdditionMultiplier(connection, row.POS_KGRP_SO1)) + (row.POS_MIN_SO2 * prjRow.GetAdditionMultiplier(connection, row.POS_KGRP_SO2)) + (row.POS_MIN_SO3 * prjRow.GetAdditionMultiplier(connection, row.POS_KGRP_SO3)) + (row.POS_MIN_SO4 * prjRow.GetAdditionMultiplier(connection, row.POS_KGRP_SO4))) * totalQuantity;
            double newMinPriceFixedWages = ((row.POS_MIN_FLO * prjRow.GetAdditionMultiplier(connection, row.POS_KGRP_FLO)) + (row.POS_MIN_FLO1 * prjRow.GetAdditionMultiplier(connection, row.POS_KGRP_FLO1)) + (row.POS_MIN_FLO2 * prjRow.GetAdditionMultiplier(connection, row.POS_KGRP_FLO2))) * totalQuantity;
            double oldMinPriceWages = row.POS_MIN_LO * totalQuantity;
            double oldMinPriceOther = ((row.POS_MIN_SO + row.POS_MIN_SO1 + row.POS_MIN_SO2 + row.POS_MIN_SO3 + row.POS_MIN_SO4) * totalQuantity);
            double oldMinPriceFixedWages = ((row.POS_MIN_FLO + row.POS_MIN_FLO1 + row.POS_MIN_FLO2) * totalQuantity);
            // POS_MINPREIS ignores surcharges, and only the wage part LO is scaled by BML. For
            // example, LO 2, BML 40, FLO sum 10 and SO sum 5 give 2*40 + 10 + 5 = 95.
            row.POS_MINPREIS = (oldMinPriceWages * baseValue) + oldMinPriceFixedWages + oldMinPriceOther;
            // POS_MINPREIS_PROJEKT uses the same formula, but each part is first multiplied by the
            // surcharge of its own KGRP column. For example, LO 2 with a 10 % surcharge and BML 40
            // gives 2*1.1*40 = 88, plus the other parts.
            row.POS_MINPREIS_PROJEKT = (newMinPriceWages * baseValue) + newMinPriceFixedWages + newMinPriceOther;
            connection.ABKTableAdapters.KELEPOSTableAdapter.Update(row);
            // Positions with ELE_TYP "B" never push their price up to the parent element. This
            // keeps proxy positions from recalculating an element they only stand in for. Passing
            // updateParent false skips the parent refresh for every type.
            if (row.ELE_TYP != "B" && row.KELEMENTERowParent != null && updateParent)  // avoid integrity problems because of the construction with the proxy positions
                row.KELEMENTERowParent.UpdatePriceColumns(connection);
        }

        /// <summary>
        /// Update the value of the property <c>POS_MINPREIS_PROJEKT</c> which is the
        /// sum of all price columns in the given catalogue element position row
        /// <b>considering the price multipliers of the project local required additions</b>
        /// in the columns <c>POS_KGRP_LO</c>, <c>POS_KGRP_FLO</c> etc. This can be done
        /// by handing in the project row <c>versionRow</c>. If this one is missing the
        /// first one found i.e. the global catalogue one is taken.
        /// The property <c>POS_MINPREIS</c> is set to the sum without additions.
        /// </summary>
        /// <remarks>
        /// <c> MinPrice = POS_MIN_LO * POS_ADD_LO * BML</c> + <c>POS_MIN_FLO * POS_ADD_FLO</c> + <c>POS_MIN_FLO1 * POS_ADD_FLO1</c> + ... etc.
        /// </remarks>
        /// <param name="row">The element (project element) to use - an <see cref="ABKData.ELEPOSRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="versionRow">The current project version (defaults to <c>null</c>).</param>
        /// <param name="updateParent">Update the parent element to which the position belongs (defaults to <c>true</c>).</param>
        public static void UpdateCompletePriceColumn(this ABKData.ELEPOSRow row, ABKDBConnect connection, ABKData.KEVERSIONRow versionRow = null, bool updateParent = true)
        {
            row.FixColumns(connection);

            // The value 42.0 is only a starting value. Both branches below overwrite it with a BML
            // read from a version row.
            double baseValue = 42.0;

            ABKData.VAPRRow prjRow = null;
            if (versionRow == null)
            {
                // With no version given, the first VAPR row of the DataSet and the first of its
                // versions supply the surcharges and BML. The DataSet must therefore hold at least
                // one project with at least one version.
                prjRow = ((ABKData)row.Table.DataSet).VAPR[0];
                // Catalogue prices use the BML of the first version.
                baseValue = prjRow.GetKEVERSIONRows()[0].BML;
            }
            else
            {
                prjRow = versionRow.VAPRRowParent;
                // With a version given, its own BML and its project's surcharges are used.
                baseValue = versionRow.BML;
            }


            double totalQuantity = 1.0;
            if (row.IsPOS_KGRP_LONull())
                row.POS_KGRP_LO = "";
            if (row.IsPOS_KGRP_FLONull())
                row.POS_KGRP_FLO = "";
            if (row.IsPOS_KGRP_FLO1Null())
                row.POS_KGRP_FLO1 = "";
            if (row.IsPOS_KGRP_FLO2Null())
                row.POS_KGRP_FLO2 = "";
            if (row.IsPOS_KGRP_SONull())
                row.POS_KGRP_SO = "";
            if (row.IsPOS_KGRP_SO1Null())
                row.POS_KGRP_SO1 = "";
            if (row.IsPOS_KGRP_SO2Null())
                row.POS_KGRP_SO2 = "";
            if (row.IsPOS_KGRP_SO3Null())
                row.POS_KGRP_SO3 = "";
            if (row.IsPOS_KGRP_SO4Null())
                row.POS_KGRP_SO4 = "";
            double newMinPriceWages = row.POS_MIN_LO * prjRow.GetAdditionMultiplier(connection, row.POS_KGRP_LO) * totalQuantity;
            double newMinPriceOther = ((row.POS_MIN_SO * prjRow.GetAdditionMultiplier(connection, row.POS_KGRP_SO)) + (row.POS_MIN_SO1 * prjRow.GetAdditionMultiplier(connection, row.POS_KGRP_SO1)) + (row.POS_MIN_SO2 * prjRow.GetAdditionMultiplier(connection, row.POS_KGRP_SO2)) + (row.POS_MIN_SO3 * prjRow.GetAdditionMultiplier(connection, row.POS_KGRP_SO3)) + (row.POS_MIN_SO4 * prjRow.GetAdditionMultiplier(connection, row.POS_KGRP_SO4))) * totalQuantity;
            double newMinPriceFixedWages = ((row.POS_MIN_FLO * prjRow.GetAdditionMultiplier(connection, row.POS_KGRP_FLO)) + (row.POS_MIN_FLO1 * prjRow.GetAdditionMultiplier(connection, row.POS_KGRP_FLO1)) + (row.POS_MIN_FLO2 * prjRow.GetAdditionMultiplier(connection, row.POS_KGRP_FLO2))) * totalQuantity;
            double oldMinPriceWages = row.POS_MIN_LO * totalQuantity;
            double oldMinPriceOther = ((row.POS_MIN_SO + row.POS_MIN_SO1 + row.POS_MIN_SO2 + row.POS_MIN_SO3 + row.POS_MIN_SO4) * totalQuantity);
            double oldMinPriceFixedWages = ((row.POS_MIN_FLO + row.POS_MIN_FLO1 + row.POS_MIN_FLO2) * totalQuantity);
            row.POS_MINPREIS = (oldMinPriceWages * baseValue) + oldMinPriceFixedWages + oldMinPriceOther;
            row.POS_MINPREIS_PROJEKT = (newMinPriceWages * baseValue) + newMinPriceFixedWages + newMinPriceOther;
            connection.ABKTableAdapters.ELEPOSTableAdapter.Update(row);
            // The same rule as for project positions. ELE_TYP "B" rows and calls with updateParent
            // false leave the parent element's ELE_MIN columns untouched.
            if (row.ELE_TYP != "B" && row.ELEMENTERowParent != null && updateParent)  // avoid integrity problems because of the construction with the proxy positions
                row.ELEMENTERowParent.UpdatePriceColumns(connection);
        }

        /// <summary>
        /// Copy a (catalogue element) position row <c>sourceRow</c> to another row <c>targetRow</c>.
        /// <para>
        /// The copy procedure can keep several source row values in the target row.
        /// </para>
        /// </summary>
        /// <param name="sourceRow">The source row - a DataRow.</param>
        /// <param name="targetRow">The target row - a DataRow.</param>
        /// <param name="keepIndividualProperties">will keep the target rows individual properties of '<c>POS_RECID</c>', '<c>POS_MENGE</c>, <c>POS_MECALC</c>, '<c>POS_INDEX</c>' if <c>true</c> (default).</param>
        private static void CopyELEPOSProperties(DataRow sourceRow, DataRow targetRow, bool keepIndividualProperties = true)
        {
            // the current position has been changed by the user, so we update the other positions
            // we update all values for "template" positions (e.g. positions in the project tree) besides a few
            foreach (DataColumn col in targetRow.Table.Columns)
            {
                // The key columns are never copied, so the target keeps its owner.
                if (col.ColumnName != "PROJNR" && col.ColumnName != "AVANR" && col.ColumnName != "KEVERSION"
                    && col.ColumnName != "ELEKAT_ID" && col.ColumnName != "ELE_TYP" && col.ColumnName != "ELE_ID")
                {
                    // With keepIndividualProperties false nothing is copied at all, because the
                    // condition requires it to be true.
                    if (keepIndividualProperties
                        && col.ColumnName != "POS_RECID" && col.ColumnName != "POS_MENGE" && col.ColumnName != "POS_MECALC" && col.ColumnName != "POS_INDEX"
                        && targetRow.Table.Columns.Contains(col.ColumnName) && sourceRow.Table.Columns.Contains(col.ColumnName))
                        targetRow[col.ColumnName] = sourceRow[col.ColumnName];
                }
            }
        }
        #endregion

        #region Position Calculations

        /// <summary>
        /// Calculate the total amount (sum) of all wage prices <c>POS_MIN_FLO</c>, <c>POS_MIN_FLO1</c>
        /// and <c>POS_MIN_FLO2</c> in a project element position row.
        /// </summary>
        /// <param name="row">The element (project element) to use - an <see cref="ABKData.KELEPOSRow"/> object. </param>
        /// <returns>
        /// The total price amount - a <see cref="double"/>.
        /// </returns>
        public static double SumPriceWages(this ABKData.KELEPOSRow row)
        {
            return (row.POS_MIN_FLO + row.POS_MIN_FLO1 + row.POS_MIN_FLO2);
        }

        /// <summary>
        /// Calculate the total amount (sum) of all others prices <c>POS_MIN_SO</c>, <c>POS_MIN_SO1</c>
        /// , <c>POS_MIN_SO2</c>, <c>POS_MIN_SO3</c> and <c>POS_MIN_SO4</c> in a project element position row.
        /// </summary>
        /// <param name="row">The element (project element) to use - an <see cref="ABKData.KELEPOSRow"/> object. </param>
        /// <returns>
        /// The total price amount - a <see cref="double"/>.
        /// </returns>
        public static double SumPriceOther(this ABKData.KELEPOSRow row)
        {
            return (row.POS_MIN_SO + row.POS_MIN_SO1 + row.POS_MIN_SO2 + row.POS_MIN_SO3 + row.POS_MIN_SO4);
        }

        /// <summary>
        /// Calculate the total amount (sum) of all average wage prices <c>POS_MIN_LO</c>
        /// and consider the "Addition" (Auftragsplus) in a project element position row.
        /// </summary>
        /// <param name="row">The element (project element) to use - an <see cref="ABKData.KELEPOSRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <returns>
        /// The total price amount which is considering additions - a <see cref="double"/>.
        /// </returns>
        public static double SumPriceAvgWagesInclAdditions(this ABKData.KELEPOSRow row, ABKDBConnect connection)
        {
            ABKData.VAPRRow prjRow = row.KELEMENTERowParent.KEVERSIONRowParent.VAPRRowParent;
            return row.POS_MIN_LO * prjRow.GetAdditionMultiplier(connection, row.POS_KGRP_LO);
        }

        /// <summary>
        /// Calculate the total amount (sum) of all wage prices <c>POS_MIN_FLO</c>
        /// , <c>POS_MIN_FLO1</c> and <c>POS_MIN_FLO2</c> considering the "Additions" 
        /// in a project element position row.
        /// </summary>
        /// <param name="row">The element (project element) to use - an <see cref="ABKData.KELEPOSRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <returns>
        /// The total price amount which is considering the additions - a <see cref="double"/>.
        /// </returns>
        public static double SumPriceWagesInclAdditions(this ABKData.KELEPOSRow row, ABKDBConnect connection)
        {
            ABKData.VAPRRow prjRow = row.KELEMENTERowParent.KEVERSIONRowParent.VAPRRowParent;
            return (row.POS_MIN_FLO * prjRow.GetAdditionMultiplier(connection, row.POS_KGRP_FLO)) + (row.POS_MIN_FLO1 * prjRow.GetAdditionMultiplier(connection, row.POS_KGRP_FLO1)) + (row.POS_MIN_FLO2 * prjRow.GetAdditionMultiplier(connection, row.POS_KGRP_FLO2));
        }

        /// <summary>
        /// Calculate the total amount (sum) of all other prices <c>POS_MIN_SO</c>
        /// , <c>POS_MIN_SO1</c>, <c>POS_MIN_SO2</c>, <c>POS_MIN_SO3</c> and <c>POS_MIN_SO4</c>
        /// considering the "Additions" in a project element position row.
        /// </summary>
        /// <param name="row">The element (project element) to use - an <see cref="ABKData.KELEPOSRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <returns>
        /// The total price amount which is considering the additions - a <see cref="double"/>.
        /// </returns>
        public static double SumPriceOtherInclAdditions(this ABKData.KELEPOSRow row, ABKDBConnect connection)
        {
            ABKData.VAPRRow prjRow = row.KELEMENTERowParent.KEVERSIONRowParent.VAPRRowParent;
            return (row.POS_MIN_SO * prjRow.GetAdditionMultiplier(connection, row.POS_KGRP_SO)) + (row.POS_MIN_SO1 * prjRow.GetAdditionMultiplier(connection, row.POS_KGRP_SO1)) + (row.POS_MIN_SO2 * prjRow.GetAdditionMultiplier(connection, row.POS_KGRP_SO2)) + (row.POS_MIN_SO3 * prjRow.GetAdditionMultiplier(connection, row.POS_KGRP_SO3)) + (row.POS_MIN_SO4 * prjRow.GetAdditionMultiplier(connection, row.POS_KGRP_SO4));

        }

        /// <summary>
        /// Check if the given position doesn't need to be constrained.
        /// </summary>
        /// <param name="row">The element (project element) to use - an <see cref="ABKData.KELEPOSRow"/> object. </param>
        /// <returns>
        /// <c>true</c> if the position doesn't need to be constrained - a <see cref="bool"/>. 
        /// </returns>
        public static bool IsConstrained(this ABKData.KELEPOSRow row)
        {
            // A position without an element counts as constrained.
            if (row.KELEMENTERowParent is null) return true;
            // With the constraint system switched off in the project, no position is constrained.
            if (!row.KELEMENTERowParent.KEVERSIONRowParent.VAPRRowParent.EINSCHR_AKTIV) return false;    // if constraint system is turned off then we are free like birds
            // Constrained means Constraints is loaded and no definition pairs this building step
            // with this element group. Before UpdateConstraints has run, Constraints is null and
            // the result is false.
            return Constraints != null    // if no constraints are defined then we aren't constrained at all
                && Constraints.FirstOrDefault(c => c.BuildingStep == row.POS_BAUSTUFE && c.Group == row.KELEMENTERowParent.ELE_GRUPPE) is null;    // if constraint definitions are found that match the current element group 
        }
        #endregion

        #region Position Group Mammoth Selection

        /// <summary>
        /// Get the group name of a position of a project element.
        /// </summary>
        /// <param name="row">The position of the element (project element) to use - an <see cref="ABKData.KELEPOSRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="includeID">Switch to include the ID together with the group name into return string (defaults to <c>true</c>).</param>
        /// <returns>
        /// The name of the found position group or the group key as fallback - a <see cref="string"/>.
        /// </returns>
        public static string GetLBPosGroupName(this ABKData.KELEPOSRow row, ABKDBConnect connection, bool includeID = true)
        {
            return row.KELEMENTERowParent.KEVERSIONRowParent.VAPRRowParent.GetLBGroupsName(connection, row.POS_NR, includeID);
        }

        /// <summary>
        /// Get the group name of a position of a catalogue element.
        /// </summary>
        /// <param name="row">The position of the element (catalogue) to use - an <see cref="ABKData.ELEPOSRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="catProject">The catalogue project <see cref="ABKData.VAPRRow"/> row to use.</param>
        /// <param name="includeID">Switch to include the ID together with the group name into return string (defaults to <c>true</c>).</param>
        /// <returns>
        /// The name of the found position group or the group key as fallback - a <see cref="string"/>.
        /// </returns>
        public static string GetLBPosGroupName(this ABKData.ELEPOSRow row, ABKDBConnect connection, ABKData.VAPRRow catProject, bool includeID = true)
        {
            // includeID is ignored here. The name is always returned without the ID.
            return catProject.GetLBGroupsName(connection, row.POS_NR, false);
        }

        /// <summary>
        /// Get the name of a building step which belongs to a position.
        /// </summary>
        /// <remarks>
        /// The position (<see cref="ABKData.KELEPOSRow"/> row) contains the ID (ABK group) of the
        /// building step.
        /// </remarks>
        /// <param name="row">The position (project element) to use - an <see cref="ABKData.KELEPOSRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <returns>
        /// The building step name - a <see cref="string"/>.
        /// </returns>
        public static string GetBuildingStepName(this ABKData.KELEPOSRow row, ABKDBConnect connection)
        {
            return row.KELEMENTERowParent.KEVERSIONRowParent.VAPRRowParent.GetBuildingStepsName(connection, row.POS_BAUSTUFE);
        }

        /// <summary>
        /// Get the name of a building step which belongs to a position.
        /// </summary>
        /// <remarks>
        /// The position (<see cref="ABKData.ELEPOSRow"/> row) contains the ID (ABK group) of the
        /// building step.
        /// </remarks>
        /// <param name="row">The position (catalogue) to use - an <see cref="ABKData.ELEPOSRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="catProject">The catalogue project's <see cref="ABKData.VAPRRow"/> row to use.</param>
        /// <returns>
        /// The building step name - a <see cref="string"/>.
        /// </returns>
        public static string GetBuildingStepName(this ABKData.ELEPOSRow row, ABKDBConnect connection, ABKData.VAPRRow catProject)
        {
            return catProject.GetBuildingStepsName(connection, row.POS_BAUSTUFE);
        }

        #endregion

        #region ELEKAT commands

        /// <summary>
        /// Workaround: Get the corresponding project row of a given catalogue (<see cref="ABKData.VAPRRow"/>)
        /// which should always be found in the dataset.
        /// </summary>
        /// <param name="row">The element (catalogue) to use - an <see cref="ABKData.ELEKATRow"/> object. </param>
        /// <returns>
        /// The found project - an <see cref="ABKData.VAPRRow"/> row.
        /// </returns>
        public static ABKData.VAPRRow GetCatalogueProjectRow(this ABKData.ELEKATRow row)
        {
            // An empty VAPR table returns null. Callers of GetAddition* on ELEKAT rows then fail.
            if (((ABKData)row.Table.DataSet).VAPR.Count == 0)
                return null;    // no local project loaded
            // A catalogue's project row has PROJNR equal to the ELEKAT_ID.
            return ((ABKData)row.Table.DataSet).VAPR.FirstOrDefault(p => p.PROJNR == row.ELEKAT_ID);
        }

        /// <summary>
        /// Add a new catalogue element (<see cref="ABKData.ELEMENTERow"/> row) to the given catalogue (<see cref="ABKData.ELEMENTEDataTable"/> table).
        /// <para>
        /// The sorting <c>ELE_INDEX</c> index is set to the new element ID.
        /// </para>
        /// </summary>
        /// <remarks>
        /// The newly generated id (<c>ELE_ID</c>) will be incremented by one for each new catalogue element.
        /// <para>
        /// Because we need an initial default element description, we call the method <see cref="GetElementDefaultDescription(ABKData.ELEMENTERow, ABKDBConnect)"/>
        /// internally.
        /// </para>
        /// </remarks>
        /// <param name="table">The catalogue (<see cref="ABKData.ELEMENTEDataTable"/>) to use.</param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="catID">The "foreign key" of the catalogue element ("element category") - a row of the DataSet.</param>
        /// <param name="eleName">The name of the new catalogue element.</param>
        /// <returns>
        /// The newly created catalogue element - an <see cref="ABKData.ELEMENTERow"/> object.
        /// </returns>
        public static ABKData.ELEMENTERow AddElement(this ABKData.ELEMENTEDataTable table, ABKDBConnect connection, string catID, string eleName)
        {
            ABKData.ELEMENTERow newEle = table.NewELEMENTERow();
            newEle.ELE_KURZ = eleName;
            newEle.ELEKAT_ID = catID;
            newEle.ELE_TYP = "F";
            // IDs start at 1 and continue from the largest in the table.
            if (table.Count == 0)
                newEle.ELE_ID = (double)1;
            else
                newEle.ELE_ID = table.Max(r => r.ELE_ID) + 1;
            newEle.ELE_USED = "X";
            newEle.ELE_NR = newEle.ELE_ID.ToString();
            // The sort index equals the ID, so a new element goes to the end of the order.
            newEle.ELE_INDEX = (int)newEle.ELE_ID;
            newEle.ELE_FAKTOR = 0.0;

            table.AddELEMENTERow(newEle);
            connection.ABKTableAdapters.ELEMENTETableAdapter.Update(newEle);
            // The reserved default description is created and saved right after the element, so
            // every new element has one.
            newEle.GetElementDefaultDescription(connection);    // creates on the fly if new
            return newEle;
        }
        #endregion

        #region Additions Commands

        /// <summary>
        /// Get the multiplier value for the given "Addition" (Auftragsplus) of a catalogue element position
        /// (a ELEPOS row object, e.g. <c>POS_KGRP_LO</c>, <c>POS_KGRP_LO</c>, etc.).
        /// </summary>
        /// <param name="row">The element (catalogue) to use - an <see cref="ABKData.ELEKATRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="additionID">The foreign key of the current position "Addition" group.</param>
        /// <returns>
        /// The multiplier value - a <see cref="double"/>.
        /// </returns>
        public static double GetAdditionMultiplier(this ABKData.ELEKATRow row, ABKDBConnect connection, string additionID)
        {
            return row.GetCatalogueProjectRow().GetAdditionMultiplier(connection, additionID);
        }

        /// <summary>
        /// Get the value for the given "Addition" (Auftragsplus) of a catalogue element position (value of the columns <c>POS_KGRP_LO</c>, <c>POS_KGRP_LO</c>, etc.).
        /// </summary>
        /// <param name="row">The element (catalogue) to use - an <see cref="ABKData.ELEKATRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="additionID">The foreign key of the current position "Addition" group.</param>
        /// <returns>
        /// The addition value - a <see cref="double"/>.
        /// </returns>
        public static double GetAdditionValue(this ABKData.ELEKATRow row, ABKDBConnect connection, string additionID)
        {
            return row.GetCatalogueProjectRow().GetAdditionValue(connection, additionID);
        }

        /// <summary>
        /// Get the name value for the given "Addition" (Auftragsplus) of a catalogue element position (value of the columns <c>POS_KGRP_LO</c>, <c>POS_KGRP_LO</c>, etc.).
        /// </summary>
        /// <param name="row">The element (catalogue) to use - an <see cref="ABKData.ELEKATRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="additionID">The foreign key of the current position "Addition" group.</param>
        /// <returns>
        /// The name value - a <see cref="string"/>.
        /// </returns>
        public static string GetAdditionName(this ABKData.ELEKATRow row, ABKDBConnect connection, string additionID)
        {
            return row.GetCatalogueProjectRow().GetAdditionName(connection, additionID);
        }
        #endregion

        #region Other Position Commands
        /// <summary>
        /// Change the value of the column <c>POS_NR</c> (which is the position ID)
        /// in all other corresponding positions.
        /// </summary>
        /// <param name="row">The element (catalogue) to use - an <see cref="ABKData.ELEKATRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="oldPosNR">The old position ID.</param>
        /// <param name="newPosNR">The new position ID.</param>
        public static void ChangePositionNumber(this ABKData.ELEKATRow row, ABKDBConnect connection, string oldPosNR, string newPosNR)
        {
            // Every catalogue position with the old number, in any element, gets the new number.
            foreach (ABKData.ELEPOSRow p in ((ABKData)row.Table.DataSet).ELEPOS.Where(p => p.POS_NR == oldPosNR))
            {
                p.POS_NR = newPosNR;
                connection.ABKTableAdapters.ELEPOSTableAdapter.Update(p);
            }
        }
        #endregion

        #region Variable Commands

        /// <summary>
        /// Get an <see cref="Dictionary{TKey, TValue}"/> list containing all loaded
        /// variables (<c>ID</c>=>(currently set value)) in a project version.
        /// </summary>
        /// <param name="row">The project version to use - a <see cref="ABKData.VAPRRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <returns>
        /// An <see cref="Dictionary{TKey, TValue}"/> list object containing the current variable values
        /// - an <see cref="Dictionary{TKey, TValue}"/>.
        /// </returns>
        public static Dictionary<string, double> GetVariableList(this ABKData.VAPRRow row, ABKDBConnect connection)
        {
            Dictionary<string, double> res = new Dictionary<string, double>();
            foreach (ABKData.VAPRKWRow varRow in row.GetVAPRKWTableByType(connection, LegacyGlobals.DetailType.Variable))
            {
                // IDs are lowercased for the calculator dictionary. Two IDs that differ only in
                // case make Add throw.
                res.Add(varRow.KWID.ToLower(), varRow.MENGEIST);
            }
            return res;
        }

        /// <summary>
        /// Get the table having variables of the given project version.
        /// </summary>
        /// <param name="row">The project version to use - a <see cref="ABKData.VAPRRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <returns>
        /// The found variables table - a <see cref="ABKData.VAPRKWDataTable"/>.
        /// </returns>
        public static ABKData.VAPRKWDataTable GetVariablesTable(this ABKData.VAPRRow row, ABKDBConnect connection)
        {
            return row.GetVAPRKWTableByType(connection, LegacyGlobals.DetailType.Variable);
        }

        /// <summary>
        /// Get a variable <see cref="ABKData.VAPRKWRow"/> row by using the foreign
        /// key of the project version and the variable ID.
        /// </summary>
        /// <param name="row">The project version to use - a <see cref="ABKData.VAPRRow"/> object. </param>
        /// <param name="id">The variable ID.</param>
        /// <returns>
        /// The found variable - a <see cref="ABKData.VAPRKWRow"/> object.
        /// </returns>
        public static ABKData.VAPRKWRow GetVariableRow(this ABKData.VAPRRow row, string id)
        {
            return row.GetVAPRKWRow(LegacyGlobals.DetailType.Variable, id);
        }

        /// <summary>
        /// Add a new variable to a given project version.
        /// </summary>
        /// <param name="row">The project version to use - a <see cref="ABKData.VAPRRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="id">The new variable ID.</param>
        /// <returns>
        /// The created variable - a <see cref="ABKData.VAPRKWRow"/> object.
        /// </returns>
        public static ABKData.VAPRKWRow AddVariableRow(this ABKData.VAPRRow row, ABKDBConnect connection, string id)
        {
            return row.AddVAPRKWRow(connection, LegacyGlobals.DetailType.Variable, id);
        }

        /// <summary>
        /// Get the current value of a variable.
        /// </summary>
        /// <param name="row">The project version to use - a <see cref="ABKData.VAPRRow"/> object. </param>
        /// <param name="id">The variable ID.</param>
        /// <returns>
        /// The current variable value - a <see cref="double"/>.
        /// </returns>
        public static double GetVariableValue(this ABKData.VAPRRow row, string id)
        {
            // An unknown ID returns a null row, and reading MENGEIST throws.
            return row.GetVariableRow(id).MENGEIST;
        }


        /// <summary>
        /// Rename a variable.
        /// </summary>
        /// <param name="row">The project version to use - a <see cref="ABKData.VAPRRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="oldVarName">The old variable ID.</param>
        /// <param name="newVarName">The new variable ID.</param>
        public static void RenameVariable(this ABKData.VAPRRow row, ABKDBConnect connection, string oldVarName, string newVarName)
        {
            foreach (ABKData.KEVERSIONRow verRow in row.GetKEVERSIONRows())
                foreach (ABKData.KELEMENTERow eleRow in verRow.GetKELEMENTERows())
                    eleRow.RenameVariable(connection, oldVarName, newVarName);
        }


        /// <summary>
        /// Rename a variable.
        /// </summary>
        /// <param name="row">The project element to use - a <see cref="ABKData.KELEMENTERow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="oldVarName">The old variable ID.</param>
        /// <param name="newVarName">The new variable ID.</param>
        public static void RenameVariable(this ABKData.KELEMENTERow row, ABKDBConnect connection, string oldVarName, string newVarName)
        {
            if (row.IsELE_MECALCNull())
                return;

            // Only "{name}" references are replaced. The match is exact and case-sensitive.
            row.ELE_MECALC = row.ELE_MECALC.Replace("{" + oldVarName + "}", "{" + newVarName + "}");
            connection.ABKTableAdapters.KELEMENTETableAdapter.Update(row);
        }

        /// <summary>
        /// Change a variable description.
        /// </summary>
        /// <param name="row">The project element to use - a <see cref="ABKData.KELEMENTERow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="oldVarDesc">The old variable description.</param>
        /// <param name="newVarDesc">The new variable description.</param>
        public static void ChangeVariableDescription(this ABKData.KELEMENTERow row, ABKDBConnect connection, string oldVarDesc, string newVarDesc)
        {
            if (row.IsELE_MECALCNull())
                return;

            // Both "[=desc]" and "[desc]" forms are replaced.
            row.ELE_MECALC = row.ELE_MECALC.Replace("[=" + oldVarDesc + "]", "[=" + newVarDesc + "]");
            row.ELE_MECALC = row.ELE_MECALC.Replace("[" + oldVarDesc + "]", "[" + newVarDesc + "]");
            connection.ABKTableAdapters.KELEMENTETableAdapter.Update(row);
        }

        /// <summary>
        /// Recalculate the element calculation amount (<c>ELE_FAKTOR</c>) of a project element.
        /// </summary>
        /// <remarks>
        /// Internally the "RpnCalc" class is used to calculate the amount
        /// using the project variables. If the calculation fails the amount is set to <see cref="double.NaN"/>.
        /// </remarks>
        /// <param name="row">The project element to use - a <see cref="ABKData.KELEMENTERow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        public static void RecalcFactor(this ABKData.KELEMENTERow row, ABKDBConnect connection)
        {
            if (row.IsELE_MECALCNull() || string.IsNullOrEmpty(row.ELE_MECALC))
                return;

            // get the amount calc value
            double newFaktor;
            try
            {
                // Variables are loaded fresh from the database for each call.
                newFaktor = QuickCalc.RpnCalc.PreProcess(row.ELE_MECALC, row.KEVERSIONRowParent.VAPRRowParent.GetVariableList(connection)).InfixToRpn(QuickCalc.RpnCalc.RpnOptions.FlagPreProcessingAlreadyDone | QuickCalc.RpnCalc.RpnOptions.UseDictionary).Calculate();
            }
            catch
            {
                // Any parse or calculation error becomes NaN instead of an exception.
                newFaktor = double.NaN;
            }

            // Because NaN never equals anything, a NaN result is saved again on every call.
            if (newFaktor != row.ELE_FAKTOR)
            {
                row.ELE_FAKTOR = newFaktor;
                connection.ABKTableAdapters.KELEMENTETableAdapter.Update(row);
            }
        }

        /// <summary>
        /// Check if a variable is used in a project version.
        /// </summary>
        /// <remarks>
        /// A list of all project elements using a variable will be created.
        /// </remarks>
        /// <param name="row">The project to use - a <see cref="ABKData.VAPRRow"/> object. </param>
        /// <param name="id">The variable ID.</param>
        /// <returns>
        /// A list with all project elements using the variable - a <see cref="List{T}"/> of project elements.
        /// </returns>
        public static List<ABKData.KELEMENTERow> VariableInUse(this ABKData.VAPRRow row, string id)
        {
            List<ABKData.KELEMENTERow> ret = new List<ABKData.KELEMENTERow>();
            foreach (ABKData.KEVERSIONRow verRow in row.GetKEVERSIONRows())
            {
                ret.AddRange(
                    verRow.GetKELEMENTERows()
                    .Where(e => !e.IsELE_MECALCNull() && e.ELE_MECALC.Contains("{" + id + "}"))
                    .ToList()
                    );
            }
            return ret;
        }
        #endregion

        #region Long Text Element Description commands
        #region Duplication of description rows

        /// <summary>
        /// Duplicate (or "clone") the given catalogue description.
        /// <para>
        /// If the description ID is already used in the target element a new ID is generated.
        /// </para>
        /// </summary>
        /// <param name="row">The element description (catalogue description) to use - an <see cref="ABKData.ELETBRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="newParentElement">The element which should be used as parent - an <see cref="ABKData.ELEMENTERow"/> object (defaults to <c>null</c>).</param>
        /// <returns>
        /// The added element description - an <see cref="ABKData.ELETBRow"/> object.
        /// </returns>
        /// <seealso cref="ABKDBExtensions.UpdateAll(ABKData.ELETBRow, ABKDBConnect, ABKData.ELEMENTEDataTable)"/>
        public static ABKData.ELETBRow Duplicate(this ABKData.ELETBRow row, ABKDBConnect connection, ABKData.ELEMENTERow newParentElement = null)
        {
            string tbnr = row.TBNR;
            if (newParentElement is null)
                newParentElement = row.ELEMENTERowParent;
            // Only a clash inside the target element triggers a new ID. Otherwise the TBNR is
            // kept, which UpdateAll relies on.
            if (newParentElement.GetELETBRows().FirstOrDefault(tb => tb.TBNR == row.TBNR) != null)   // check if there is already a description with our ID in the target table
                tbnr = Guid.NewGuid().ToString().Substring(0, 9);   // yes the ID is already found AND we don't want to overwrite the existing element description, so we create a new GUID
            ABKData.ELETBRow newDescription = ((ABKData)newParentElement.Table.DataSet).ELETB.NewELETBRow();
            newDescription.ItemArray = row.ItemArray;
            newDescription.TBNR = tbnr;
            newDescription.ELEKAT_ID = newParentElement.ELEKAT_ID;
            newDescription.ELE_TYP = newParentElement.ELE_TYP;
            newDescription.ELE_ID = newParentElement.ELE_ID;

            // save the new description (ELETBrow) to the corresponding tin DataSet
            ((ABKData)newParentElement.Table.DataSet).ELETB.AddELETBRow(newDescription);
            connection.ABKTableAdapters.ELETBTableAdapter.Update(newDescription);

            // Images get the same GRAFIKID in the new description, because a parent is given here.
            foreach (ABKData.ELETBBILDRow rowImage in row.GetELETBBILDRows())
            {
                // duplicate all needed images (although they can be shared)
                rowImage.Duplicate(connection, newDescription);
            }
            return newDescription;
        }

        /// <summary>
        /// Duplicate (or "clone") the given project element's description
        /// to another (or the same) project element.
        /// <para>
        /// If the description ID is already used in the target element a new ID is generated.
        /// </para>
        /// </summary>
        /// <param name="row">The element description (project element description) to use - an <see cref="ABKData.KELETBRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="newParentElement">The element which should be used as parent - an <see cref="ABKData.KELEMENTERow"/> object (defaults to <c>null</c>).</param>
        /// <returns>
        /// The added description - an <see cref="ABKData.KELETBRow"/> object.
        /// </returns>
        /// <seealso cref="ABKDBExtensions.UpdateAll(ABKData.KELETBRow, ABKDBConnect, ABKData.KELEMENTEDataTable)"/>
        public static ABKData.KELETBRow Duplicate(this ABKData.KELETBRow row, ABKDBConnect connection, ABKData.KELEMENTERow newParentElement = null)
        {
            string tbnr = row.TBNR;
            if (newParentElement is null)
                newParentElement = row.KELEMENTERowParent;
            if (newParentElement.GetKELETBRows().FirstOrDefault(tb => tb.TBNR == row.TBNR) != null)   // check if there is already a description with our ID in the target table
                tbnr = Guid.NewGuid().ToString().Substring(0, 9);   // yes the ID is already found AND we don't want to overwrite the existing element description, so we create a new GUID
            ABKData.KELETBRow newDescription = ((ABKData)newParentElement.Table.DataSet).KELETB.NewKELETBRow();
            newDescription.ItemArray = row.ItemArray;
            newDescription.TBNR = tbnr;
            newDescription.PROJNR = newParentElement.PROJNR;
            newDescription.AVANR = newParentElement.AVANR;
            newDescription.KEVERSION = newParentElement.KEVERSION;
            newDescription.ELE_TYP = newParentElement.ELE_TYP;
            newDescription.ELE_ID = newParentElement.ELE_ID;

            // save the new description (KELETBrow) to the corresponding tin DataSet
            ((ABKData)newParentElement.Table.DataSet).KELETB.AddKELETBRow(newDescription);
            connection.ABKTableAdapters.KELETBTableAdapter.Update(newDescription);

            foreach (ABKData.KELETBBILDRow rowImage in row.GetKELETBBILDRows())
            {
                // duplicate all needed images (although they can be shared)
                rowImage.Duplicate(connection, newDescription);
            }
            return newDescription;
        }

        /// <summary>
        /// Update all other element description rows of a catalogue element
        /// with the given element description (<see cref="ABKData.ELETBRow"/> row).
        /// </summary>
        /// <remarks>
        /// The column <c>TBNR</c> is used for identification.
        /// Only elements which already have a description with this ID are updated:
        /// the old description is deleted and replaced by a duplicate of the given one.
        /// </remarks>
        /// <param name="row">The element (catalogue) to use - an <see cref="ABKData.ELEMENTERow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="elementsToUpdate">The element table object - an <see cref="ABKData.ELEMENTEDataTable"/> object.</param>
        /// <seealso cref="ABKDBExtensions.Duplicate(ABKData.ELETBRow, ABKDBConnect, ABKData.ELEMENTERow)"/>
        public static void UpdateAll(this ABKData.ELETBRow row, ABKDBConnect connection, ABKData.ELEMENTEDataTable elementsToUpdate)
        {
            foreach (ABKData.ELEMENTERow eleRow in elementsToUpdate)
            {
                ABKData.ELETBRow desRow = eleRow.GetELETBRows().FirstOrDefault(tb => tb.TBNR == row.TBNR);
                if (!(desRow is null))
                {
                    // The old row is deleted and saved before duplicating, so the copy can reuse
                    // the same TBNR without a key clash.
                    desRow.Delete();    // otherwise the ID Column wouldn't be unique
                    connection.ABKTableAdapters.ELETBTableAdapter.Update(desRow);
                    // Duplicate finds no row with this TBNR any more after the deletion, so the
                    // copy keeps the TBNR.
                    row.Duplicate(connection, eleRow);
                }
            }
        }

        /// <summary>
        /// Update all other project element description rows of a project element
        /// with the given project element description (<see cref="ABKData.KELETBRow"/> row).
        /// </summary>
        /// <remarks>
        /// The column <c>TBNR</c> is used for identification.
        /// Only elements which already have a description with this ID are updated:
        /// the old description is deleted and replaced by a duplicate of the given one.
        /// </remarks>
        /// <param name="row">The element (project) to use - an <see cref="ABKData.KELEMENTERow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="elementsToUpdate">The element table object - an <see cref="ABKData.KELEMENTEDataTable"/> object.</param>
        /// <seealso cref="ABKDBExtensions.Duplicate(ABKData.KELETBRow, ABKDBConnect, ABKData.KELEMENTERow)"/>
        public static void UpdateAll(this ABKData.KELETBRow row, ABKDBConnect connection, ABKData.KELEMENTEDataTable elementsToUpdate)
        {
            foreach (ABKData.KELEMENTERow eleRow in elementsToUpdate)
            {
                ABKData.KELETBRow desRow = eleRow.GetKELETBRows().FirstOrDefault(tb => tb.TBNR == row.TBNR);
                if (!(desRow is null))
                {
                    desRow.Delete();    // otherwise the ID Column wouldn't be unique
                    connection.ABKTableAdapters.KELETBTableAdapter.Update(desRow);
                    row.Duplicate(connection, eleRow);
                }
            }
        }
        #endregion
        #region Variables in Long Text (catalogues & projects)

        /// <summary>
        /// Search and replace all text variables in the given catalogue element description's
        /// (<see cref="ABKData.ELETBRow"/> row) long text and return the modified text.
        /// </summary>
        /// <remarks>
        /// All text variables (strings contained in <c>{}</c> to replace. If a variable is
        /// not found in the given catalogue project then it will be left unchanged!
        /// </remarks>
        /// <param name="row">The catalogue element description to use - an <see cref="ABKData.ELETBRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="projectRow">The catalogue project <see cref="ABKData.VAPRRow"/> row to use.</param>
        /// <returns>
        /// The modified long text - a <see cref="string"/>.
        /// </returns>
        public static string LongTextVariablesReplaced(this ABKData.ELETBRow row, ABKDBConnect connection, ABKData.VAPRRow projectRow)
        {
            string ret = row.TBLANGTEXT;
            foreach (ABKData.VAPRKWRow varRow in projectRow.GetTextVariablesTable(connection))
            {
                // Text variables are replaced by exact, case-sensitive braces. For example, "{H}"
                // becomes the KWBEZ of H. Unknown names stay as they are.
                ret = ret.Replace("{" + varRow.KWID + "}", varRow.KWBEZ);
            }
            return ret;
        }

        /// <summary>
        /// Search and replace all text variables in the given project element description's
        /// (<see cref="ABKData.KELETBRow"/> row) long text and return the modified text.
        /// </summary>
        /// <remarks>
        /// All text variables (strings contained in <c>{}</c> to replace. If a variable is
        /// not found in the given catalogue project then it will be left unchanged!
        /// </remarks>
        /// <param name="row">The project element description to use - an <see cref="ABKData.KELETBRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="projectRow">The catalogue project <see cref="ABKData.VAPRRow"/> row to use.</param>
        /// <returns>
        /// The modified long text - a <see cref="string"/>.
        /// </returns>
        public static string LongTextVariablesReplaced(this ABKData.KELETBRow row, ABKDBConnect connection, ABKData.VAPRRow projectRow)
        {
            string ret = row.TBLANGTEXT;
            foreach (ABKData.VAPRKWRow varRow in projectRow.GetTextVariablesTable(connection))
            {
                ret = ret.Replace("{" + varRow.KWID + "}", varRow.KWBEZ);
            }
            return ret;
        }
        #endregion

        #region Description Duplication into different target parent (project <- catalogue)

        /// <summary>
        /// Duplicate (or "clone"/"copy") a catalogue element's (<see cref="ABKData.ELEMENTERow"/> row)
        /// description (<see cref="ABKData.ELETBRow"/> row) to a new project parent.
        /// <para>
        /// The duplication also switches the catalogue description to a project description.
        /// </para>
        /// </summary>
        /// <remarks>
        /// Text variables found in the description's long text are copied from the
        /// catalogue project into the target project if they are missing there.
        /// </remarks>
        /// <param name="row">The element description (catalogue description) to use - an <see cref="ABKData.ELETBRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="newParentElement">The target element which should be used as parent - an <see cref="ABKData.KELEMENTERow"/> object.</param>
        /// <param name="projectBaseElement">The project element - an <see cref="ABKData.KELEMENTERow"/> object.</param>
        /// <param name="catProject">The catalogue project <see cref="ABKData.VAPRRow"/> row to use.</param>
        /// <returns>
        /// The added description - an <see cref="ABKData.KELETBRow"/> object.
        /// </returns>
        /// <seealso cref="Duplicate(ABKData.KELETBRow, ABKDBConnect, ABKData.KELEMENTERow)"/>
        public static ABKData.KELETBRow DuplicateIntoProject(this ABKData.ELETBRow row, ABKDBConnect connection, ABKData.KELEMENTERow newParentElement, ABKData.KELEMENTERow projectBaseElement, ABKData.VAPRRow catProject)
        {
            // don't create a desc row for each element description if it has
            // already been brought over to the current project
            ABKData.KELETBRow newDescRow = projectBaseElement.GetKELETBRows().FirstOrDefault(tb => tb.TBNR == row.TBNR);
            // A description already brought into projectBaseElement is reused. Only the copy into
            // the new element is made again.
            if (newDescRow is null)
            {
                newDescRow = ((ABKData)projectBaseElement.Table.DataSet).KELETB.NewKELETBRow();

                // adjust the properties for the project (KEVERSION row)
                object[] newItemArray = SwitchCatalogueToProject(row.ItemArray, projectBaseElement.KEVERSIONRowParent, row, newDescRow);
                // The description takes the keys of the version of projectBaseElement.
                newDescRow.ItemArray = newItemArray;
                newDescRow.ELE_TYP = projectBaseElement.ELE_TYP;
                newDescRow.ELE_ID = projectBaseElement.ELE_ID;

                // save the new project description to the database
                ((ABKData)projectBaseElement.Table.DataSet).KELETB.AddKELETBRow(newDescRow);
                connection.ABKTableAdapters.KELETBTableAdapter.Update(newDescRow);

                // manage variables in long text of description
                if (!string.IsNullOrWhiteSpace(row.TBLANGTEXT))
                {
                    // All brace names are collected, for example "A {X} B {Y}" gives X and Y.
                    List<string> varsInText = Regex.Matches(row.TBLANGTEXT, @"\{([^}]*)\}").Cast<Match>().Select(x => x.Groups[1].Value).ToList();
                    foreach (string var in varsInText)
                    {
                        if (newParentElement.KEVERSIONRowParent.VAPRRowParent.GetTextVariableVAPRKWRow(connection, var) is null)
                        {
                            // A name missing from the catalogue project makes the call run on null
                            // and throw.
                            catProject.GetTextVariableVAPRKWRow(connection, var).Duplicate(connection, newParentElement.KEVERSIONRowParent.VAPRRowParent);
                        }
                    }
                }

                foreach (ABKData.ELETBBILDRow rowImage in row.GetELETBBILDRows())
                {
                    // duplicate all needed images (although they can be shared)
                    rowImage.DuplicateIntoProject(connection, newDescRow);
                }
            }

            // The final copy into the target element goes through Duplicate, which changes TBNR
            // only on a clash.
            return newDescRow.Duplicate(connection, newParentElement);
        }
        #endregion

        #region Image Duplication & New Image Rows (catalogues & projects)

        /// <summary>
        /// Duplicate (or "clone"/"copy") a catalogue element description image row
        /// (<see cref="ABKData.ELETBBILDRow"/> row) to a new target parent (another catalogue element description image row).
        /// </summary>
        /// <param name="row">The element description image row to use - an <see cref="ABKData.ELETBBILDRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="newParentDescription">The target element description which should be used as parent - an <see cref="ABKData.ELETBRow"/> object.</param>
        /// <returns>
        /// The duplicated element description image row - an <see cref="ABKData.ELETBBILDRow"/> object.
        /// </returns>
        public static ABKData.ELETBBILDRow Duplicate(this ABKData.ELETBBILDRow row, ABKDBConnect connection, ABKData.ELETBRow newParentDescription = null)
        {
            string guid = row.GRAFIKID;
            // Without a new parent the image is copied into its own description. It then needs a
            // new GRAFIKID, since the old one is still in use there.
            if (newParentDescription is null)
            {
                newParentDescription = row.ELETBRowParent;
                guid = Guid.NewGuid().ToString();
            }
            ABKData.ELETBBILDRow newRow = ((ABKData)newParentDescription.Table.DataSet).ELETBBILD.NewELETBBILDRow();
            newRow.ItemArray = row.ItemArray;
            newRow.GRAFIKID = guid;
            newRow.ELEKAT_ID = newParentDescription.ELEKAT_ID;
            newRow.ELE_TYP = newParentDescription.ELE_TYP;
            newRow.ELE_ID = newParentDescription.ELE_ID;
            newRow.TBNR = newParentDescription.TBNR;
            ((ABKData)newParentDescription.Table.DataSet).ELETBBILD.AddELETBBILDRow(newRow);
            connection.ABKTableAdapters.ELETBBILDTableAdapter.Update(newRow);
            return newRow;
        }

        /// <summary>
        /// Duplicate (or "clone"/"copy") a project element description image row
        /// (<see cref="ABKData.KELETBBILDRow"/> row) to a new target parent (another project element description image row).
        /// </summary>
        /// <param name="row">The element description image row to use - an <see cref="ABKData.KELETBBILDRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="newParentDescription">The target element description which should be used as parent - an <see cref="ABKData.KELETBRow"/> object.</param>
        /// <returns>
        /// The duplicated project element description image row - a <see cref="ABKData.KELETBBILDRow"/>.
        /// </returns>
        public static ABKData.KELETBBILDRow Duplicate(this ABKData.KELETBBILDRow row, ABKDBConnect connection, ABKData.KELETBRow newParentDescription = null)
        {
            string guid = row.GRAFIKID;
            if (newParentDescription is null)
            {
                newParentDescription = row.KELETBRowParent;
                guid = Guid.NewGuid().ToString();
            }
            ABKData.KELETBBILDRow newRow = ((ABKData)newParentDescription.Table.DataSet).KELETBBILD.NewKELETBBILDRow();
            newRow.ItemArray = row.ItemArray;
            newRow.GRAFIKID = guid;
            newRow.PROJNR = newParentDescription.PROJNR;
            newRow.AVANR = newParentDescription.AVANR;
            newRow.KEVERSION = newParentDescription.KEVERSION;
            newRow.ELE_TYP = newParentDescription.ELE_TYP;
            newRow.ELE_ID = newParentDescription.ELE_ID;
            newRow.TBNR = newParentDescription.TBNR;
            ((ABKData)newParentDescription.Table.DataSet).KELETBBILD.AddKELETBBILDRow(newRow);
            connection.ABKTableAdapters.KELETBBILDTableAdapter.Update(newRow);
            return newRow;
        }

        /// <summary>
        /// Duplicate (or "clone"/"copy") a catalogue element description image row
        /// (<see cref="ABKData.ELETBBILDRow"/> row) to a new parent (another project element description image row).
        /// <para>
        /// The duplication also switches the catalogue description image to a project
        /// description image.
        /// </para>
        /// </summary>
        /// <param name="row">The element description image row to use - an <see cref="ABKData.ELETBBILDRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="newParentDescription">The target element description which should be used as parent - an <see cref="ABKData.KELETBRow"/> object.</param>
        /// <returns>
        /// The duplicated project element description image row - a <see cref="ABKData.KELETBBILDRow"/>.
        /// </returns>
        public static ABKData.KELETBBILDRow DuplicateIntoProject(this ABKData.ELETBBILDRow row, ABKDBConnect connection, ABKData.KELETBRow newParentDescription)
        {
            // duplicate row here so we can switch values for project (e.g. AVANR, PROJNR, KEVERSION, etc.)
            ABKData.KELETBBILDRow newImageRow = ((ABKData)newParentDescription.Table.DataSet).KELETBBILD.NewKELETBBILDRow();

            // adjust the properties for the project (KEVERSION row)
            object[] newItemArray = SwitchCatalogueToProject(row.ItemArray, newParentDescription.KELEMENTERowParent.KEVERSIONRowParent, row, newImageRow);
            // The project keys come from the version of the target description's element.
            newImageRow.ItemArray = newItemArray;
            // Images brought into a project always get a new GRAFIKID.
            newImageRow.GRAFIKID = Guid.NewGuid().ToString();
            newImageRow.ELE_TYP = newParentDescription.ELE_TYP;
            newImageRow.ELE_ID = newParentDescription.ELE_ID;
            newImageRow.TBNR = newParentDescription.TBNR;

            // save the new description (ELETBBILDrow) to the corresponding tin DataSet
            ((ABKData)newParentDescription.Table.DataSet).KELETBBILD.AddKELETBBILDRow(newImageRow);
            connection.ABKTableAdapters.KELETBBILDTableAdapter.Update(newImageRow);
            return newImageRow;
        }

        /// <summary>
        /// Add a new element description image row (<see cref="ABKData.ELETBBILDRow"/> row)
        /// to an element description (<see cref="ABKData.ELETBRow"/> row).
        /// </summary>
        /// <param name="row">The element description to use - an <see cref="ABKData.ELETBRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <returns>
        /// A new element description image row - an <see cref="ABKData.ELETBBILDRow"/>.
        /// </returns>
        public static ABKData.ELETBBILDRow AddNewImageRow(this ABKData.ELETBRow row, ABKDBConnect connection)
        {
            ABKData.ELETBBILDRow newImageRow = ((ABKData)row.Table.DataSet).ELETBBILD.NewELETBBILDRow();
            newImageRow.ELEKAT_ID = row.ELEKAT_ID;
            newImageRow.ELE_TYP = row.ELE_TYP;
            newImageRow.ELE_ID = row.ELE_ID;
            newImageRow.TBNR = row.TBNR;
            newImageRow.GRAFIKID = Guid.NewGuid().ToString();
            ((ABKData)row.Table.DataSet).ELETBBILD.AddELETBBILDRow(newImageRow);
            connection.ABKTableAdapters.ELETBBILDTableAdapter.Update(newImageRow);
            return newImageRow;
        }

        /// <summary>
        /// Add a new project element description image row (<see cref="ABKData.KELETBBILDRow"/> row)
        /// to a project element description (<see cref="ABKData.KELETBRow"/> row).
        /// </summary>
        /// <param name="row">The element description to use - an <see cref="ABKData.KELETBRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <returns>
        /// A new project element description image row - an <see cref="ABKData.KELETBBILDRow"/>.
        /// </returns>
        public static ABKData.KELETBBILDRow AddNewImageRow(this ABKData.KELETBRow row, ABKDBConnect connection)
        {
            ABKData.KELETBBILDRow newImageRow = ((ABKData)row.Table.DataSet).KELETBBILD.NewKELETBBILDRow();
            newImageRow.AVANR = row.AVANR;
            newImageRow.PROJNR = row.PROJNR;
            newImageRow.KEVERSION = row.KEVERSION;
            newImageRow.ELE_TYP = row.ELE_TYP;
            newImageRow.ELE_ID = row.ELE_ID;
            newImageRow.TBNR = row.TBNR;
            newImageRow.GRAFIKID = Guid.NewGuid().ToString();
            ((ABKData)row.Table.DataSet).KELETBBILD.AddKELETBBILDRow(newImageRow);
            connection.ABKTableAdapters.KELETBBILDTableAdapter.Update(newImageRow);
            return newImageRow;
        }
        #endregion

        #region Get values from foreign keys

        /// <summary>
        /// Get the name of a building step which belongs to an element description (<see cref="ABKData.KELETBRow"/> row).
        /// </summary>
        /// <param name="row">The project element description to use - an <see cref="ABKData.KELETBRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <returns>
        /// The building step name - a <see cref="string"/>.
        /// </returns>
        public static string GetBuildingStepName(this ABKData.KELETBRow row, ABKDBConnect connection)
        {
            return row.KELEMENTERowParent.KEVERSIONRowParent.VAPRRowParent.GetBuildingStepsName(connection, row.TBBAUSTUFE);
        }

        /// <summary>
        /// Get the name of a building step which belongs to an element description (<see cref="ABKData.ELETBRow"/> row).
        /// </summary>
        /// <param name="row">The element description to use - an <see cref="ABKData.ELETBRow"/> object. </param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="catProject">The catalogue project <see cref="ABKData.VAPRRow"/> row to use.</param>
        /// <returns>
        /// The building step name - a <see cref="string"/>.
        /// </returns>
        public static string GetBuildingStepName(this ABKData.ELETBRow row, ABKDBConnect connection, ABKData.VAPRRow catProject)
        {
            return catProject.GetBuildingStepsName(connection, row.TBBAUSTUFE);
        }
        #endregion
        #endregion

        #region Project Commands

        /// <summary>
        /// Duplicate (or "clone") the given project under a new project number.
        /// </summary>
        /// <param name="row">The project to use - a <see cref="ABKData.VAPRRow"/> object.</param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="newProjectNumber">The project number of the new project.</param>
        /// <param name="dupVersions">Duplicate the project versions, too (defaults to <c>true</c>).</param>
        /// <param name="dupElements">Duplicate the project elements of the versions, too (defaults to <c>true</c>).</param>
        /// <param name="dupVAPRKW">Duplicate the project details (variables, groups, etc.), too (defaults to <c>true</c>).</param>
        /// <param name="targetData">The target DataSet (defaults to the DataSet of the given project).</param>
        /// <returns>
        /// The new project - a <see cref="ABKData.VAPRRow"/> object.
        /// </returns>
        public static ABKData.VAPRRow Duplicate(this ABKData.VAPRRow row, ABKDBConnect connection, string newProjectNumber, bool dupVersions = true, bool dupElements = true, bool dupVAPRKW = true, ABKData targetData = null)
        {
            if (targetData is null)
                targetData = (ABKData)row.Table.DataSet;

            ABKData.VAPRRow newProject = targetData.VAPR.NewVAPRRow();
            // Everything is copied, and then only PROJNR is replaced.
            newProject.ItemArray = row.ItemArray;
            newProject.PROJNR = newProjectNumber;
            targetData.VAPR.AddVAPRRow(newProject);
            connection.ABKTableAdapters.VAPRTableAdapter.Update(newProject);

            if (dupVAPRKW)
            {
                // Details are copied before versions, so the new project has its surcharges and
                // groups when elements are recalculated.
                foreach (ABKData.VAPRKWRow detailRow in row.GetVAPRKWRows())
                    detailRow.Duplicate(connection, newProject);
            }

            if (dupVersions)
            {
                foreach (ABKData.KEVERSIONRow verRow in row.GetKEVERSIONRows())
                    verRow.Duplicate(connection, dupElements, newProject);
            }
            return newProject;
        }

        /// <summary>
        /// Save the given project as the preset project (replacing an existing preset).
        /// </summary>
        /// <param name="row">The project to use - a <see cref="ABKData.VAPRRow"/> object.</param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="dupElements">Duplicate the project elements, too.</param>
        /// <param name="targetData">The DataSet holding the current preset project.</param>
        public static void SaveAsPresetProject(this ABKData.VAPRRow row, ABKDBConnect connection, bool dupElements, ABKData targetData)
        {
            // Only the first project of targetData is taken as the preset and deleted.
            ABKData.VAPRRow presetRow = targetData.VAPR.Count > 0 ? targetData.VAPR[0] : null;
            if (presetRow != null)
            {
                // The deletion is saved before the new preset is written, so the fixed number is
                // free again.
                presetRow.Delete();
                connection.ABKTableAdapters.VAPRTableAdapter.Update(presetRow);
            }

            // The copy goes into a new, empty DataSet, so the deleted preset row no longer stands
            // in the way.
            targetData = new ABKData();
            // "VORLAGEN\\QuickCalc" is the fixed project number of the preset. Versions and
            // details are always copied, elements only if asked.
            presetRow = row.Duplicate(connection, "VORLAGEN\\QuickCalc", true, dupElements, true, targetData);
            presetRow.TYP = "V";
            connection.ABKTableAdapters.VAPRTableAdapter.Update(presetRow);
        }

        /// <summary>
        /// Make sure the project has building steps and LB groups; missing ones are copied from the preset project.
        /// </summary>
        /// <param name="row">The project to use - a <see cref="ABKData.VAPRRow"/> object.</param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="presetData">The DataSet holding the preset project.</param>
        public static void CheckProjectValues(this ABKData.VAPRRow row, ABKDBConnect connection, ABKData presetData)
        {
            if (row.GetBuildingStepsTable(connection).Count == 0)
            {
                // presetData must hold at least one project. Its first project is the source.
                foreach (ABKData.VAPRKWRow stepRow in presetData.VAPR[0].GetBuildingStepsTable(connection))
                    stepRow.Duplicate(connection, row);
            }

            if (row.GetLBGroupsTable(connection).Count == 0)
            {
                foreach (ABKData.VAPRKWRow groupRow in presetData.VAPR[0].GetLBGroupsTable(connection))
                    groupRow.Duplicate(connection, row);
            }
        }

        /// <summary>
        /// Add the default variables to the project (if not already defined).
        /// </summary>
        /// <param name="row">The project to use - a <see cref="ABKData.VAPRRow"/> object.</param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        public static void AddDefaultVariables(this ABKData.VAPRRow row, ABKDBConnect connection)
        {
            row.AddVariable(connection, "NFL", "Wohnnutzfläche", "m²");
            row.AddVariable(connection, "BGFL", "Bruttogeschoßfläche", "m²");
            row.AddVariable(connection, "UBR", "Umb. Raum Gesamt", "m²");
            row.AddVariable(connection, "WHG", "Anzahl Wohnungen", "ST");
            row.AddVariable(connection, "STPL", "Anzahl Stellplätze", "ST");
            row.AddVariable(connection, "GS", "Anzahl Geschoße", "ST");
            row.AddVariable(connection, "STG", "Anzahl Hauptstiegen", "ST");
            row.AddVariable(connection, "GRST", "Grundstücksfläche", "m²");
            row.AddVariable(connection, "GARAG", "Garagenfläche", "m²");
            row.AddVariable(connection, "KGFL", "Garage/Keller Nebenräume", "m²");
            row.AddVariable(connection, "BEBFL", "Bebaute Fläche", "m²");
            row.AddVariable(connection, "AWFL", "Außenwandfläche", "m²");
            row.AddVariable(connection, "FLDACH", "Begrünte Dachflächen", "m²");
        }

        /// <summary>
        /// Add a variable with description and unit if it doesn't exist yet.
        /// </summary>
        /// <param name="row">The project to use - a <see cref="ABKData.VAPRRow"/> object.</param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="id">The variable ID.</param>
        /// <param name="desc">The variable description.</param>
        /// <param name="unit">The variable unit.</param>
        private static void AddVariable(this ABKData.VAPRRow row, ABKDBConnect connection, string id, string desc, string unit)
        {
            // An existing ID is left as it is, so the call can be repeated.
            if (row.GetVAPRKWTableByType(connection, LegacyGlobals.DetailType.Variable).FirstOrDefault(kw => kw.KWID == id) != null)
                return;

            ABKData.VAPRKWRow varRow = row.AddVAPRKWRow(connection, LegacyGlobals.DetailType.Variable, id);
            // A null row means the ID is already taken, so nothing more is set.
            if (varRow is null)
                return;
            varRow.EH = unit;
            varRow.FEHLSTAT = "L";
            varRow.KWBEZ = desc;
            // The unit, status and name are written after the row exists.
            connection.ABKTableAdapters.VAPRKWTableAdapter.Update(varRow);
        }
        #endregion

        #region Project Detail Commands

        /// <summary>
        /// Load all project detail rows (<see cref="ABKData.VAPRKWRow"/>) of the given type from the database.
        /// </summary>
        /// <param name="row">The project to use - a <see cref="ABKData.VAPRRow"/> object.</param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="typ">The detail type.</param>
        /// <returns>
        /// A new table containing the found rows - a <see cref="ABKData.VAPRKWDataTable"/>.
        /// </returns>
        public static ABKData.VAPRKWDataTable GetVAPRKWTableByType(this ABKData.VAPRRow row, ABKDBConnect connection, LegacyGlobals.DetailType typ)
        {
            ABKData.VAPRKWDataTable table = new ABKData.VAPRKWDataTable();
            // The type is stored as its number in text form in ART.
            connection.ABKTableAdapters.VAPRKWTableAdapter.FillByProjectAndArt(table, row.PROJNR, row.AVANR, ((int)typ).ToString());
            return table;
        }

        /// <summary>
        /// Add a new project detail row of the given type.
        /// </summary>
        /// <remarks>
        /// The ID is truncated to the maximum length of the <c>KWID</c> column.
        /// </remarks>
        /// <param name="row">The project to use - a <see cref="ABKData.VAPRRow"/> object.</param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="typ">The detail type.</param>
        /// <param name="id">The new ID.</param>
        /// <returns>
        /// The new row or <c>null</c> if a row with this ID and type already exists - a <see cref="ABKData.VAPRKWRow"/>.
        /// </returns>
        public static ABKData.VAPRKWRow AddVAPRKWRow(this ABKData.VAPRRow row, ABKDBConnect connection, LegacyGlobals.DetailType typ, string id)
        {
            // The duplicate check looks at the in-memory VAPRKW rows of this project only.
            if (((ABKData)row.Table.DataSet).VAPRKW.FirstOrDefault(r => r.PROJNR == row.PROJNR && r.AVANR == row.AVANR && r.KWID == id && r.ART == ((int)typ).ToString()) != null)
                return null;

            // Long IDs are cut to the column length. For example, a 36-character Guid becomes its
            // first MaxLength characters.
            if (id.Length > ((ABKData)row.Table.DataSet).VAPRKW.KWIDColumn.MaxLength)
                id = id.Substring(0, ((ABKData)row.Table.DataSet).VAPRKW.KWIDColumn.MaxLength);

            ABKData.VAPRKWRow newRow = ((ABKData)row.Table.DataSet).VAPRKW.NewVAPRKWRow();
            newRow.ART = ((int)typ).ToString();
            newRow.KWID = id;
            newRow.KWGRUPPE = typ.ToString();
            newRow.AVANR = row.AVANR;
            newRow.PROJNR = row.PROJNR;
            ((ABKData)row.Table.DataSet).VAPRKW.AddVAPRKWRow(newRow);
            connection.ABKTableAdapters.VAPRKWTableAdapter.Update(newRow);
            return newRow;
        }

        /// <summary>
        /// Duplicate (or "clone") a project detail row into another (or the same) project.
        /// </summary>
        /// <param name="row">The detail row to use - a <see cref="ABKData.VAPRKWRow"/> object.</param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="newParent">The target project (defaults to <c>null</c>).</param>
        /// <returns>
        /// The new row - a <see cref="ABKData.VAPRKWRow"/>.
        /// </returns>
        public static ABKData.VAPRKWRow Duplicate(this ABKData.VAPRKWRow row, ABKDBConnect connection, ABKData.VAPRRow newParent = null)
        {
            if (newParent is null)
                newParent = row.VAPRRowParent;

            ABKData.VAPRKWRow newRow = ((ABKData)newParent.Table.DataSet).VAPRKW.NewVAPRKWRow();
            newRow.ItemArray = row.ItemArray;
            newRow.PROJNR = newParent.PROJNR;
            newRow.AVANR = newParent.AVANR;
            ((ABKData)newParent.Table.DataSet).VAPRKW.AddVAPRKWRow(newRow);
            connection.ABKTableAdapters.VAPRKWTableAdapter.Update(newRow);
            return newRow;
        }

        /// <summary>
        /// Get a project detail row by type and ID (case insensitive).
        /// </summary>
        /// <param name="row">The project to use - a <see cref="ABKData.VAPRRow"/> object.</param>
        /// <param name="typ">The detail type.</param>
        /// <param name="kwid">The ID.</param>
        /// <returns>
        /// The found row or <c>null</c> - a <see cref="ABKData.VAPRKWRow"/>.
        /// </returns>
        public static ABKData.VAPRKWRow GetVAPRKWRow(this ABKData.VAPRRow row, LegacyGlobals.DetailType typ, string kwid)
        {
            // The search is case-insensitive, unlike the KWID lookups that go through
            // GetVAPRKWTableByType.
            return row.GetVAPRKWRows().FirstOrDefault(v => v.ART == ((int)typ).ToString() && v.KWID.ToUpper() == kwid.ToUpper());
        }

        /// <summary>
        /// Delete a project detail row by type and ID.
        /// </summary>
        /// <param name="row">The project to use - a <see cref="ABKData.VAPRRow"/> object.</param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="typ">The detail type.</param>
        /// <param name="id">The ID.</param>
        public static void DeleteVAPRKWRow(this ABKData.VAPRRow row, ABKDBConnect connection, LegacyGlobals.DetailType typ, string id)
        {
            ABKData.VAPRKWRow detailRow = row.GetVAPRKWRow(typ, id);
            if (detailRow != null)
            {
                detailRow.Delete();
                // The deletion is sent to the database at once.
                connection.ABKTableAdapters.VAPRKWTableAdapter.Update(detailRow);
            }
        }

        /// <summary>
        /// Get the detail type of a project detail row.
        /// </summary>
        /// <param name="row">The detail row to use - a <see cref="ABKData.VAPRKWRow"/> object.</param>
        /// <returns>
        /// The detail type.
        /// </returns>
        public static LegacyGlobals.DetailType GetDetailType(this ABKData.VAPRKWRow row)
        {
            // ART holds the number, and Enum.Parse accepts numeric strings.
            return (LegacyGlobals.DetailType)Enum.Parse(typeof(LegacyGlobals.DetailType), row.ART);
        }

        /// <summary>
        /// Export all project detail rows of the given type into an XML file.
        /// </summary>
        /// <param name="row">The project to use - a <see cref="ABKData.VAPRRow"/> object.</param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="typ">The detail type.</param>
        /// <param name="fileName">The target file.</param>
        /// <returns>
        /// <c>true</c> if successful.
        /// </returns>
        public static bool ExportVAPRKWRows(this ABKData.VAPRRow row, ABKDBConnect connection, LegacyGlobals.DetailType typ, string fileName)
        {
            try
            {
                row.GetVAPRKWTableByType(connection, typ).WriteXml(fileName);
                // Any write failure returns false instead of throwing.
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Import project detail rows of the given type from an XML file.
        /// </summary>
        /// <remarks>
        /// Every imported row gets a newly generated ID. Values in <paramref name="overWriteValues"/>
        /// (column name => value) overwrite the imported values.
        /// </remarks>
        /// <param name="row">The project to use - a <see cref="ABKData.VAPRRow"/> object.</param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="typ">The detail type.</param>
        /// <param name="fileName">The source file.</param>
        /// <param name="clearBefore">Delete all existing rows of the type first (defaults to <c>false</c>).</param>
        /// <param name="overWriteValues">Column values to overwrite (defaults to <c>null</c>).</param>
        /// <returns>
        /// <c>true</c> if successful.
        /// </returns>
        public static bool ImportVAPRKWRows(this ABKData.VAPRRow row, ABKDBConnect connection, LegacyGlobals.DetailType typ, string fileName, bool clearBefore = false, QuickCalc.SimpleDictionary overWriteValues = null)
        {
            try
            {
                ABKData.VAPRKWDataTable importTable = new ABKData.VAPRKWDataTable();
                // DTDs are prohibited and no resolver is used, so the file cannot pull in outside
                // content.
                using (XmlReader reader = XmlReader.Create(fileName, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                    importTable.ReadXml(reader);

                if (clearBefore)
                {
                    foreach (ABKData.VAPRKWRow oldRow in row.GetVAPRKWTableByType(connection, typ))
                        row.DeleteVAPRKWRow(connection, typ, oldRow.KWID);
                }

                foreach (ABKData.VAPRKWRow importRow in importTable)
                {
                    // Each imported row gets a new Guid ID, shortened by AddVAPRKWRow. This avoids
                    // clashes with existing IDs.
                    string newID = Guid.NewGuid().ToString();
                    ABKData.VAPRKWRow newRow = row.AddVAPRKWRow(connection, typ, newID);
                    if (newRow != null)
                    {
                        // The keys of the import row are replaced, so rows from another project
                        // land in this one.
                        importRow.PROJNR = row.PROJNR;
                        importRow.AVANR = row.AVANR;
                        importRow.KWID = newRow.KWID;
                        // The import row takes the new keys first, so the ItemArray copy keeps
                        // them.
                        newRow.ItemArray = importRow.ItemArray;
                        if (!(overWriteValues is null))
                        {
                            foreach (KeyValuePair<string, string> value in (Dictionary<string, string>)overWriteValues)
                            {
                                try
                                {
                                    // Unknown columns or values of the wrong type are skipped one
                                    // by one.
                                    newRow[value.Key] = value.Value;
                                }
                                catch { }
                            }
                        }
                        connection.ABKTableAdapters.VAPRKWTableAdapter.Update(newRow);
                    }
                }
                return true;
            }
            catch
            {
                // Any failure, including a missing file, only returns false. Rows saved before the
                // error stay saved.
                return false;
            }
        }
        #endregion

        #region Project Additions

        /// <summary>
        /// Get the table having the "Additions" of the given project.
        /// </summary>
        /// <param name="row">The project to use - a <see cref="ABKData.VAPRRow"/> object.</param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <returns>
        /// The additions table - a <see cref="ABKData.VAPRKWDataTable"/>.
        /// </returns>
        public static ABKData.VAPRKWDataTable GetAdditionsTable(this ABKData.VAPRRow row, ABKDBConnect connection)
        {
            return row.GetVAPRKWTableByType(connection, LegacyGlobals.DetailType.Addition);
        }

        /// <summary>
        /// Get the multiplier value (<c>1 + percentage / 100</c>) for the given "Addition" of a project.
        /// </summary>
        /// <param name="row">The project to use - a <see cref="ABKData.VAPRRow"/> object.</param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="additionID">The addition ID.</param>
        /// <returns>
        /// The multiplier value (<c>1</c> if not found) - a <see cref="double"/>.
        /// </returns>
        public static double GetAdditionMultiplier(this ABKData.VAPRRow row, ABKDBConnect connection, string additionID)
        {
            // An empty or missing surcharge ID means factor 1.
            if (string.IsNullOrEmpty(additionID))
                return 1.0;

            ABKData.VAPRKWRow additionRow = row.GetAdditionsTable(connection).FirstOrDefault(a => a.KWID == additionID);
            if (additionRow is null)
                return 1.0;
            if (additionRow.IsMENGEISTNull())
                return 1.0;
            // MENGEIST is a percentage. For example, 15 gives 1.15.
            return 1.0 + additionRow.MENGEIST / 100.0;
        }

        /// <summary>
        /// Get the multiplier value (<c>1 + percentage / 100</c>) of an "Addition" row.
        /// </summary>
        /// <param name="row">The addition row to use - a <see cref="ABKData.VAPRKWRow"/> object.</param>
        /// <returns>
        /// The multiplier value - a <see cref="double"/>.
        /// </returns>
        public static double GetAdditionMultiplier(this ABKData.VAPRKWRow row)
        {
            if (row.IsMENGEISTNull())
                return 1.0;
            return 1.0 + row.MENGEIST / 100.0;
        }

        /// <summary>
        /// Get the value (percentage) of the given "Addition" of a project.
        /// </summary>
        /// <param name="row">The project to use - a <see cref="ABKData.VAPRRow"/> object.</param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="additionID">The addition ID.</param>
        /// <returns>
        /// The addition value (<c>0</c> if not found) - a <see cref="double"/>.
        /// </returns>
        public static double GetAdditionValue(this ABKData.VAPRRow row, ABKDBConnect connection, string additionID)
        {
            if (string.IsNullOrEmpty(additionID))
                return 0.0;

            ABKData.VAPRKWRow additionRow = row.GetAdditionsTable(connection).FirstOrDefault(a => a.KWID == additionID);
            if (additionRow is null || additionRow.IsMENGEISTNull())
                return 0.0;
            return additionRow.MENGEIST;
        }

        /// <summary>
        /// Get the name of the given "Addition" of a project.
        /// </summary>
        /// <param name="row">The project to use - a <see cref="ABKData.VAPRRow"/> object.</param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="additionID">The addition ID.</param>
        /// <returns>
        /// The addition name (empty if not found) - a <see cref="string"/>.
        /// </returns>
        public static string GetAdditionName(this ABKData.VAPRRow row, ABKDBConnect connection, string additionID)
        {
            if (string.IsNullOrEmpty(additionID))
                return "";

            ABKData.VAPRKWRow additionRow = row.GetAdditionsTable(connection).FirstOrDefault(a => a.KWID == additionID);
            if (additionRow is null)
                return "";
            return additionRow.KWBEZ;
        }

        /// <summary>
        /// Get all catalogue positions which use the given "Addition" in any price group column.
        /// </summary>
        /// <param name="table">The positions table - an <see cref="ABKData.ELEPOSDataTable"/>.</param>
        /// <param name="kwid">The addition ID.</param>
        /// <returns>
        /// The found positions.
        /// </returns>
        public static List<ABKData.ELEPOSRow> GetPositionsWhichUseAddition(this ABKData.ELEPOSDataTable table, string kwid)
        {
            return table.Where(p => p.POS_KGRP_FLO == kwid || p.POS_KGRP_FLO1 == kwid || p.POS_KGRP_FLO2 == kwid || p.POS_KGRP_LO == kwid || p.POS_KGRP_SO == kwid || p.POS_KGRP_SO1 == kwid || p.POS_KGRP_SO2 == kwid || p.POS_KGRP_SO3 == kwid || p.POS_KGRP_SO4 == kwid).ToList();
        }

        /// <summary>
        /// Get all project positions which use the given "Addition" in any price group column.
        /// </summary>
        /// <param name="table">The positions table - a <see cref="ABKData.KELEPOSDataTable"/>.</param>
        /// <param name="kwid">The addition ID.</param>
        /// <returns>
        /// The found positions.
        /// </returns>
        public static List<ABKData.KELEPOSRow> GetPositionsWhichUseAddition(this ABKData.KELEPOSDataTable table, string kwid)
        {
            return table.Where(p => p.POS_KGRP_FLO == kwid || p.POS_KGRP_FLO1 == kwid || p.POS_KGRP_FLO2 == kwid || p.POS_KGRP_LO == kwid || p.POS_KGRP_SO == kwid || p.POS_KGRP_SO1 == kwid || p.POS_KGRP_SO2 == kwid || p.POS_KGRP_SO3 == kwid || p.POS_KGRP_SO4 == kwid).ToList();
        }
        #endregion

        #region Project Groups, Building Steps, Categories, Text Variables and Units

        /// <summary>
        /// Get the table having the element groups of the given project.
        /// </summary>
        public static ABKData.VAPRKWDataTable GetElementTopGroupsTable(this ABKData.VAPRRow row, ABKDBConnect connection)
        {
            return row.GetVAPRKWTableByType(connection, LegacyGlobals.DetailType.ElementGroup);
        }

        /// <summary>
        /// Get the name of an element group (empty if not found).
        /// </summary>
        public static string GetElementTopGroupName(this ABKData.VAPRRow row, ABKDBConnect connection, string groupID)
        {
            if (string.IsNullOrEmpty(groupID))
                return "";

            ABKData.VAPRKWRow groupRow = row.GetElementTopGroupsTable(connection).FirstOrDefault(a => a.KWID == groupID);
            if (groupRow is null)
                return "";
            return groupRow.KWBEZ;
        }

        /// <summary>
        /// Get the row of an element group.
        /// </summary>
        public static ABKData.VAPRKWRow GetElementTopGroupVAPRKWRow(this ABKData.VAPRRow row, ABKDBConnect connection, string groupID)
        {
            return row.GetElementTopGroupsTable(connection).FirstOrDefault(g => g.KWID == groupID);
        }

        /// <summary>
        /// Get the table having the building steps of the given project.
        /// </summary>
        public static ABKData.VAPRKWDataTable GetBuildingStepsTable(this ABKData.VAPRRow row, ABKDBConnect connection)
        {
            return row.GetVAPRKWTableByType(connection, LegacyGlobals.DetailType.BuildingStep);
        }

        /// <summary>
        /// Get the name of a building step (empty if not found).
        /// </summary>
        public static string GetBuildingStepsName(this ABKData.VAPRRow row, ABKDBConnect connection, string buildingStepID)
        {
            if (string.IsNullOrEmpty(buildingStepID))
                return "";

            ABKData.VAPRKWRow stepRow = row.GetBuildingStepsTable(connection).FirstOrDefault(a => a.KWID == buildingStepID);
            if (stepRow is null)
                return "";
            return stepRow.KWBEZ;
        }

        /// <summary>
        /// Get the row of a building step.
        /// </summary>
        public static ABKData.VAPRKWRow GetBuildingStepsVAPRKWRow(this ABKData.VAPRRow row, ABKDBConnect connection, string buildingStepID)
        {
            return row.GetBuildingStepsTable(connection).FirstOrDefault(g => g.KWID == buildingStepID);
        }

        /// <summary>
        /// Get the table having the LB groups of the given project.
        /// </summary>
        public static ABKData.VAPRKWDataTable GetLBGroupsTable(this ABKData.VAPRRow row, ABKDBConnect connection)
        {
            return row.GetVAPRKWTableByType(connection, LegacyGlobals.DetailType.LBGroup);
        }

        /// <summary>
        /// Get the name of an LB group (the first two characters of the given ID are used).
        /// </summary>
        /// <returns>
        /// The group name (optionally prefixed by the ID) or the group ID as fallback.
        /// </returns>
        public static string GetLBGroupsName(this ABKData.VAPRRow row, ABKDBConnect connection, string lbGroupID, bool includeID = true)
        {
            if (string.IsNullOrEmpty(lbGroupID))
                return "";
            // Only the first two characters are the group key. For example, "0123" looks up "01".
            if (lbGroupID.Length > 2)
                lbGroupID = lbGroupID.Substring(0, 2);

            ABKData.VAPRKWRow groupRow = row.GetLBGroupsTable(connection).FirstOrDefault(a => a.KWID == lbGroupID);
            if (groupRow is null)
                return lbGroupID;
            if (includeID)
                return lbGroupID + " " + groupRow.KWBEZ;
            return groupRow.KWBEZ;
        }

        /// <summary>
        /// Get the row of an LB group.
        /// </summary>
        public static ABKData.VAPRKWRow GetLBGroupsVAPRKWRow(this ABKData.VAPRRow row, ABKDBConnect connection, string lbGroupID)
        {
            return row.GetLBGroupsTable(connection).FirstOrDefault(g => g.KWID == lbGroupID);
        }

        /// <summary>
        /// Get the table having the element categories of the given project.
        /// </summary>
        public static ABKData.VAPRKWDataTable GetElementCategoryTable(this ABKData.VAPRRow row, ABKDBConnect connection)
        {
            return row.GetVAPRKWTableByType(connection, LegacyGlobals.DetailType.Category);
        }

        /// <summary>
        /// Get the name of an element category (empty if not found).
        /// </summary>
        public static string GetElementCategoryName(this ABKData.VAPRRow row, ABKDBConnect connection, string categoryID)
        {
            if (string.IsNullOrEmpty(categoryID))
                return "";

            ABKData.VAPRKWRow categoryRow = row.GetElementCategoryTable(connection).FirstOrDefault(a => a.KWID == categoryID);
            if (categoryRow is null)
                return "";
            return categoryRow.KWBEZ;
        }

        /// <summary>
        /// Get the row of an element category.
        /// </summary>
        public static ABKData.VAPRKWRow GetElementCategoryVAPRKWRow(this ABKData.VAPRRow row, ABKDBConnect connection, string categoryID)
        {
            return row.GetElementCategoryTable(connection).FirstOrDefault(g => g.KWID == categoryID);
        }

        /// <summary>
        /// Get the table having the text variables of the given project.
        /// </summary>
        public static ABKData.VAPRKWDataTable GetTextVariablesTable(this ABKData.VAPRRow row, ABKDBConnect connection)
        {
            return row.GetVAPRKWTableByType(connection, LegacyGlobals.DetailType.TextVariable);
        }

        /// <summary>
        /// Get the row of a text variable.
        /// </summary>
        public static ABKData.VAPRKWRow GetTextVariableVAPRKWRow(this ABKData.VAPRRow row, ABKDBConnect connection, string varID)
        {
            return row.GetTextVariablesTable(connection).FirstOrDefault(g => g.KWID == varID);
        }

        /// <summary>
        /// Get the table having the units of the given project.
        /// </summary>
        public static ABKData.VAPRKWDataTable GetUnitsTable(this ABKData.VAPRRow row, ABKDBConnect connection)
        {
            return row.GetVAPRKWTableByType(connection, LegacyGlobals.DetailType.Unit);
        }

        /// <summary>
        /// Get the name of a unit (empty if not found).
        /// </summary>
        public static string GetUnitName(this ABKData.VAPRRow row, ABKDBConnect connection, string unitID)
        {
            if (string.IsNullOrEmpty(unitID))
                return "";

            ABKData.VAPRKWRow unitRow = row.GetUnitsTable(connection).FirstOrDefault(a => a.KWID == unitID);
            if (unitRow is null)
                return "";
            return unitRow.KWBEZ;
        }

        /// <summary>
        /// Get the row of a unit.
        /// </summary>
        public static ABKData.VAPRKWRow GetUnitVAPRKWRow(this ABKData.VAPRRow row, ABKDBConnect connection, string unitID)
        {
            return row.GetUnitsTable(connection).FirstOrDefault(g => g.KWID == unitID);
        }
        #endregion

        #region Constraints

        /// <summary>
        /// Reload the constraint definitions from the given project.
        /// </summary>
        /// <remarks>
        /// The definitions are stored as <c>step:group,group|step:group|...</c>.
        /// </remarks>
        /// <param name="row">The project to use - a <see cref="ABKData.VAPRRow"/> object.</param>
        public static void UpdateConstraints(this ABKData.VAPRRow row)
        {
            // Constraints is static, so it holds the definitions of the last project passed here
            // for all callers. A switched-off project leaves it empty but not null.
            Constraints = new List<Constraint>();
            if (!row.EINSCHR_AKTIV)
                return;

            foreach (string definition in row.EINSCHR.Split('|'))
            {
                if (!string.IsNullOrWhiteSpace(definition))
                {
                    // A definition without a colon has no parts[1], and reading it throws.
                    string[] parts = definition.Split(':');
                    if (!string.IsNullOrWhiteSpace(parts[1]))
                    {
                        // One constraint per group. For example, "B1:G1,G2" gives (B1,G1) and
                        // (B1,G2).
                        foreach (string group in parts[1].Split(','))
                            Constraints.Add(new Constraint(parts[0], group));
                    }
                }
            }
        }
        #endregion

        #region Version Commands

        /// <summary>
        /// Update the sorting indices of all elements of the given project version.
        /// </summary>
        /// <param name="row">The project version to use - a <see cref="ABKData.KEVERSIONRow"/> object.</param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        public static void UpdateElementSorting(this ABKData.KEVERSIONRow row, ABKDBConnect connection)
        {
            // Elements of the version are renumbered 1..n in their current ELE_INDEX order.
            List<ABKData.KELEMENTERow> elements = row.GetKELEMENTERows().OrderBy(e => e.ELE_INDEX).ToList();
            for (int i = 0; i < elements.Count; i++)
            {
                if (elements[i].ELE_INDEX != i + 1)
                    elements[i].ELE_INDEX = i + 1;
                // Only rows that were modified, here or earlier, are saved.
                if (elements[i].RowState == DataRowState.Modified)
                    connection.ABKTableAdapters.KELEMENTETableAdapter.Update(elements[i]);
            }
        }

        /// <summary>
        /// Duplicate (or "clone") the given project version; the new version is named by the current time stamp.
        /// </summary>
        /// <param name="row">The project version to use - a <see cref="ABKData.KEVERSIONRow"/> object.</param>
        /// <param name="connection">The currently used <see cref="ABKDBConnect"/> object.</param>
        /// <param name="dupElements">Duplicate the project elements, too (defaults to <c>true</c>).</param>
        /// <param name="newParentRow">The target project (defaults to <c>null</c>).</param>
        /// <returns>
        /// The new project version - a <see cref="ABKData.KEVERSIONRow"/> object.
        /// </returns>
        public static ABKData.KEVERSIONRow Duplicate(this ABKData.KEVERSIONRow row, ABKDBConnect connection, bool dupElements = true, ABKData.VAPRRow newParentRow = null)
        {
            if (newParentRow is null)
                newParentRow = row.VAPRRowParent;

            ABKData.KEVERSIONRow newVersion = ((ABKData)newParentRow.Table.DataSet).KEVERSION.NewKEVERSIONRow();
            newVersion.ItemArray = row.ItemArray;
            newVersion.PROJNR = newParentRow.PROJNR;
            newVersion.AVANR = newParentRow.AVANR;
            // The new version is named by the sortable time stamp, for example
            // 2024-01-31T12:00:00. If that name is already taken in the target project, the
            // stamp moves on by one second.
            DateTime stamp = DateTime.Now;
            while (((ABKData)newParentRow.Table.DataSet).KEVERSION.Any(v => v.PROJNR == newParentRow.PROJNR && v.AVANR == newParentRow.AVANR && v.KEVERSION == stamp.ToString("s")))
                stamp = stamp.AddSeconds(1);
            newVersion.KEVERSION = stamp.ToString("s");
            ((ABKData)newParentRow.Table.DataSet).KEVERSION.AddKEVERSIONRow(newVersion);
            connection.ABKTableAdapters.KEVERSIONTableAdapter.Update(newVersion);

            if (dupElements)
            {
                foreach (ABKData.KELEMENTERow eleRow in row.GetKELEMENTERows())
                    eleRow.Duplicate(connection, newVersion);
            }
            return newVersion;
        }
        #endregion
    }
}
