/*
 * Edits one or more database items of a single kind (elements, element-position links or
 * positions) in a property grid and writes each change straight to the database as an SQL UPDATE.
 * SetObjects loads the items, SetupProperties derives the edit mode and the project or catalogue
 * context from the first item, and UpdateProperties then decides which rows are visible and how
 * they are labelled and ordered, before tooltips are filled. pgElement_EditorRequired picks an
 * editor per row and pgElement_EditorInitialized tags it with the row name. The value, select,
 * delete and text-edit handlers read that tag to choose the entity setter or dialog, and
 * SaveChanges then builds the statement for the mode's table. The previous grid contents are kept
 * in the _last fields so RefreshList and the back button can reload them. A context menu copies,
 * pastes and deletes row values between items, and in position mode a price-group bar chooses
 * which price set the price rows edit.
 */
using Newtonsoft.Json;
using QCDatabase;
using QCDatabase.Dialogs;
using QCDatabase.Entities;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace QuickCalc
{
    public partial class ElementCtrl : UserControl
    {
        /// <summary>
        /// Caller's callback, run at the end of every completed SaveChanges and after the image and
        /// description dialogs so the caller can refresh its own views. Each SetObjects call
        /// replaces it and keeps the old one in _lastUpdateHandler.
        /// </summary>
        private EventHandler _updateHandler;
        /// <summary>
        /// Shared data context behind every database call here. It also holds PositionEditMode,
        /// which the price-group checkbox sets and SaveChanges reads to route price columns.
        /// </summary>
        private QCCurrentData _currData;
        /// <summary>
        /// True while UpdatePositionProperties refills ddlPriceGroup, so
        /// DdlPriceGroup_SelectedItemChanged ignores the selection changes that the refill itself
        /// causes.
        /// </summary>
        private bool _initializing;

        /// <summary>
        /// Snapshot of the grid's objects, data context and handler, taken at the start of every
        /// SetObjects call, including calls with null items. RefreshList, the back button and the
        /// price-group switch reload from these fields.
        /// </summary>
        private object[] _lastItems;
        private EventHandler _lastUpdateHandler;
        private QCCurrentData _lastCurrData;

        /// <summary>
        /// Set by SetupProperties from the first loaded item: true when its project has type
        /// Project, false for a catalogue. It picks CurrentProject or CurrentCatalogue as data
        /// source, as the context for dialogs and as the ProjectID filter of every SQL statement.
        /// </summary>
        private bool _isProjectMode;
        /// <summary>
        /// Kind of the loaded items, also set by SetupProperties. Nearly every handler switches on
        /// it to pick the entity cast, the table and the visible rows. It keeps its old value when
        /// an empty list is loaded.
        /// </summary>
        private ElementType _mode;
        /// <summary>
        /// Cache of resource tooltip texts keyed by the full prefixed key. GetTooltip fills it
        /// lazily and nothing clears it, so a text is fetched once per control.
        /// </summary>
        private Dictionary<string, string> _Tooltips;

        /// <summary>
        /// Raised to ask the host to select items elsewhere, e.g. the referenced element from
        /// TextEditButton_Click, or the base element after the referencing-elements dialog is
        /// cancelled.
        /// </summary>
        public delegate void SelectionRequest(object source, QCSelectionEventArgs e);
        public event SelectionRequest OnSelectionRequest;
        /// <summary>
        /// Raised after a text or variable dialog reports changes. It carries the changed items,
        /// the row name and, where they were captured, the values from before the dialog.
        /// </summary>
        public delegate void ItemsChanged(object source, QCItemsChangedEventArgs e);
        public event ItemsChanged OnItemsChanged;

        /// <summary>
        /// Suffix of the settings key under which RestoreInterface and SaveInterface keep the value
        /// column width, so each host form stores its own width, e.g. under
        /// ValueColumnWidth_MainForm.
        /// </summary>
        public string InterfaceParent { get; set; } = "MainForm";

        /// <summary>
        /// Grid row and source item remembered by CopyItem_Click. Only the row reference is stored,
        /// so PasteItem_Click reads the row's value at paste time, not at copy time.
        /// </summary>
        private PropertyGridItem _copyPasteItem = null;
        private QCDbItem _copyPasteSource = null;
        
        /// <summary>
        /// Fügt die zu editierenden Objekte in die Propertygrid ein. Die Objekte müssen den selben Typ haben: Element, ElementHasPosition oder Position.
        /// Die Methode setzt die entsprechenden Propertygridsettings.
        /// </summary>
        /// <param name="items">Collection der QCDbItems (Element, ElementHasPosition, Position).</param>
        /// <param name="currentData">Referenz auf das QCCurrentData-Objekt.</param>
        /// <param name="eventHandler">Handler für Updates durch den Aufrufer.</param>
        /// <returns>Bool, ob Items vorhanden waren, oder nicht.</returns>
        private bool SetObjects(object[] items, QCCurrentData currentData, EventHandler eventHandler = null, bool enableBackButton = true)
        {
            // The history is rotated before the null check, so even SetObjects(null) records the
            // current grid contents in _lastItems. RefreshList and
            // DdlPriceGroup_SelectedItemChanged depend on exactly this.
            _lastItems = pgElement.SelectedObjects;
            _lastCurrData = _currData;
            _lastUpdateHandler = _updateHandler;
            _updateHandler = eventHandler;
            _currData = currentData;

            // Null items leave the grid, mode and labels untouched and report false; only the
            // history fields above have changed.
            if (items == null)
            {
                return false;
            }

            // Mode and project context come from the first item alone. They must be set before the
            // grid is filled, because UpdateProperties and GetTooltip read them. An empty array
            // keeps the previous mode.
            if (items.Length != 0)
                SetupProperties(items[0] as QCDbItem);

            // The back button is offered only when the grid showed something before this call and
            // the caller allows it. The public overload and RefreshList pass false, while
            // PositionEditButton_Click and the price-group switch pass true.
            btBack.Enabled = _lastItems != null && _lastItems.Length != 0 && enableBackButton;

            // Clearing first makes the assignment below a real change, even when RefreshList hands
            // back the very array the grid already holds.
            pgElement.SelectedObjects = null;
            Globals.TheInstance.QCMainForm.Cursor = Cursors.WaitCursor;

            // A failing load is logged and not rethrown, so UpdateProperties still runs and the
            // wait cursor is reset.
            try
            {
                pgElement.SelectedObjects = items;
            }
            catch (Exception e)
            {
                Globals.TheInstance.LogException(e, "Error loading items into property grid", true);
            }

            // Runs even after a failed load and updates colours, header text and row layout for
            // the mode that SetupProperties chose.
            UpdateProperties();

            Globals.TheInstance.QCMainForm.Cursor = Cursors.Default;

            return true;
        }

        /// <summary>
        /// Public entry used by hosts: it converts the list and disables the back button. A null
        /// list becomes a null array, so the call returns false after rotating the history, which
        /// is how RefreshList clears the grid history.
        /// </summary>
        public bool SetObjects(List<QCDbItem> items, QCCurrentData currentData, EventHandler eventHandler = null)
        {
            object[] objects = items?.ToArray();
            return SetObjects(objects, currentData, eventHandler, false);
        }

        /// <summary>
        /// Objekte, die in der PropertyGrid als Objektliste gesetzt wurden.
        /// </summary>
        public List<QCDbItem> CurrentItems => pgElement.SelectedObjects.Cast<QCDbItem>().ToList();

        /// <summary>
        /// Hinweis, ob im Projektkontext.
        /// </summary>
        public bool IsProjectMode => _isProjectMode;

        /// <summary>
        /// Liefert den Tooltext aus der Resourcedatei.
        /// Die Texte sind folgendermaßen aufgebaut:
        /// PropertyDialog.Element."NameColumn"
        /// PropertyDialog.ElementPosition."IsActive"
        /// PropertyDialog.Position."Name"
        /// </summary>
        /// <param name="propName">Der Name des Property, wie er im QCDbItem zu finden ist.</param>
        /// <returns>Tooltext oder einen Leertext.</returns>
        private string GetTooltip(string propName)
        {
            // Created lazily. Keys include the mode prefix, so the same property name is looked up
            // separately in element, link and position mode.
            if (_Tooltips == null)
                _Tooltips = new Dictionary<string, string>();

            // Builds the resource key from the mode, e.g. property Name in position mode becomes
            // PropertyDialog.Position.Name. For any other mode value the bare name is used.
            switch (_mode)
            {
                case ElementType.Element:
                    propName = "PropertyDialog.Element." + propName;
                    break;

                case ElementType.ElementPosition:
                    propName = "PropertyDialog.ElementPosition." + propName;
                    break;

                case ElementType.Position:
                    propName = "PropertyDialog.Position." + propName;
                    break;
            }

            // Each key is fetched from the parent form once. Later calls, also for other items
            // with the same property, read the cache.
            if (!_Tooltips.ContainsKey(propName))
                 _Tooltips.Add(propName, this.ParentForm.GetToolTip(propName, "", "Property", true));

            return _Tooltips[propName];
        }

        /// <summary>
        /// Ruft die Texte in den Resourcedateien der Anwendung ab, je nach Kontext angpasst an den Aufbau der Strings.
        /// </summary>
        private void LoadTooltips()
        {
            // Only visible rows are filled, so this must run after the Update…Properties methods
            // have set visibility. Rows that already got a tooltip or description from the main
            // form's control texts keep it; the resource text fills only blank ones.
            foreach (var item in pgElement.Items.Where((i) => i.Visible))
            {
                if (String.IsNullOrWhiteSpace(item.ToolTipText))
                    item.ToolTipText = GetTooltip(item.Name);

                if (String.IsNullOrWhiteSpace(item.Description))
                    item.Description = GetTooltip(item.Name);
            }
        }

        private bool isFirstInit = true;

        /// <summary>
        /// Builds the fixed parts of the control. The price-group bar starts disabled and becomes
        /// usable only through cbEditPositionPriceGroups. The grid's double-click, tooltip,
        /// context-menu and value-change events are hooked, and the bar stays hidden until
        /// positions are loaded.
        /// </summary>
        public ElementCtrl()
        {
            InitializeComponent();

            InterfaceParent = "MainForm";

            //verstecken, da wird geprüft, ob überhaupt eine Preisgruppe zur Position angelegt wurde...
            ddlPriceGroup.Enabled = false;

            //selectionbutton
            btSelectPriceGroup.Text = "";
            // The select and remove buttons show only an icon and a tooltip. Both stay disabled
            // until CbEditPositionPriceGroups_ToggleStateChanged enables them together with the
            // drop-down.
            btSelectPriceGroup.ButtonElement.ToolTipText = Properties.Resources.String_Cmd_Selection;
            btSelectPriceGroup.Image = Properties.Resources.list_16x16;
            btSelectPriceGroup.Click += BtSelectPriceGroup_Click;
            btSelectPriceGroup.Enabled = false;

            // Ties the back button's visibility to its enabled state through
            // BtBack_EnabledChanged, so SetObjects only needs to set Enabled.
            btBack.EnabledChanged += BtBack_EnabledChanged;

            //removebutton
            btRemovePriceGroup.Text = "";
            btRemovePriceGroup.ButtonElement.ToolTipText = Properties.Resources.Title_Delete;
            btRemovePriceGroup.Image = Properties.Resources.delete_16x16;
            btRemovePriceGroup.Click += BtRemovePriceGroup_Click;
            btRemovePriceGroup.Enabled = false;

            cbEditPositionPriceGroups.ToggleStateChanged += CbEditPositionPriceGroups_ToggleStateChanged;

            // A double-click anywhere on the grid goes through PgElement_MouseDoubleClick, which
            // opens the active editor's default dialog.
            pgElement.ItemMouseDoubleClick += PgElement_ItemMouseDoubleClick;
            pgElement.MouseDoubleClick += PgElement_MouseDoubleClick;

            pgElement.ScreenTipNeeded += PgElement_ScreenTipNeeded;

            // Creates the four menu items once; PgElement_ContextMenuOpening assembles the menu
            // from them each time it opens.
            InitDefaultContextMenu();

            //lItemName einstellen
            lItemName.LabelElement.AngleTransform = 90;
            // Together with the 90 degree rotation above, flipping makes the item name run
            // vertically beside the grid; UpdateProperties sets its text and colour.
            lItemName.LabelElement.FlipText = true;
            lItemName.LabelElement.TextAlignment = ContentAlignment.MiddleLeft;

            pgElement.ContextMenuOpening += PgElement_ContextMenuOpening;

            // ValueChanged is the path by which a pick in a drop-down editor is applied at once,
            // without waiting for the edit to end.
            pgElement.ValueChanged += PgElement_ValueChanged;

            // Hides the price-group bar and gives its space to the grid; SetupProperties shows it
            // again when positions are loaded.
            SwitchPositionToolbar(false);
        }

        /// <summary>
        /// Applies a value picked in a drop-down editor to every selected item and saves it. The
        /// type of the picked data-bound object decides which setter runs, and the mode decides
        /// whether it applies at all. The editor's Tag, set to the row name in
        /// pgElement_EditorInitialized, becomes the name handed to SaveChanges.
        /// </summary>
        private void PgElement_ValueChanged(object sender, EventArgs e)
        {
            if (pgElement.ActiveEditor is PropertyGridDropDownListEditor editor)
            {
                RadElement element = editor.EditorElement;
                var editorElement = element as BaseDropDownListEditorElement;

                if (editorElement == null)
                    return;

                // Only entries that come from the bound data source carry an entity; anything else
                // is ignored and the editor stays as it is.
                if (editorElement.SelectedItem == null || !editorElement.SelectedItem.IsDataBound)
                    return;

                var selItem = editorElement.SelectedItem?.DataBoundItem;

                if (selItem == null)
                    return;

                // Targets are all selected grid objects. The casts below assume they match the
                // mode, which holds because SetObjects loads items of one type.
                var targets = pgElement.SelectedObjects.Cast<QCDbItem>().ToList();

                // Units are set on elements and positions; for element-position links the pick is
                // ignored and nothing is saved.
                if (selItem is Unit)
                {
                    switch (_mode)
                    {
                        case ElementType.Element:
                            targets.ForEach(i => (i as Element).SetUnit(selItem as Unit));
                            break;

                        case ElementType.ElementPosition:
                            return;

                        case ElementType.Position:
                            targets.ForEach(i => (i as Position).SetUnit(selItem as Unit));
                            break;
                    }
                }
                else if (selItem is ElementGroup)
                {
                    // Element groups and categories apply to elements only. In the other modes the
                    // method returns without saving or closing the editor.
                    switch (_mode)
                    {
                        case ElementType.Element:
                            targets.ForEach(i => (i as Element).SetElementGroup(selItem as ElementGroup));
                            break;

                        default:
                            return;
                    }
                }
                else if (selItem is ElementCategory)
                {
                    switch (_mode)
                    {
                        case ElementType.Element:
                            targets.ForEach(i => (i as Element).SetCategory(selItem as ElementCategory));
                            break;

                        default:
                            return;
                    }
                }
                else if (selItem is Flag)
                {
                    // Flags apply to elements and positions, but not to links.
                    switch (_mode)
                    {
                        case ElementType.Element:
                            targets.ForEach(i => (i as Element).SetFlag(selItem as Flag));
                            break;

                        case ElementType.ElementPosition:
                            return;

                        case ElementType.Position:
                            targets.ForEach(i => (i as Position).SetFlag(selItem as Flag));
                            break;
                    }
                }
                else if (selItem is BuildingStep)
                {
                    // Building steps apply to positions only.
                    switch (_mode)
                    {
                        case ElementType.Element:
                            return;

                        case ElementType.ElementPosition:
                            return;


                        case ElementType.Position:
                            targets.ForEach(i => (i as Position).SetBuildingStep(selItem as BuildingStep));
                            break;
                    }
                }
                else if (selItem is ProductGroup)
                {
                    // Product groups apply to positions only.
                    switch (_mode)
                    {
                        case ElementType.Position:
                            targets.ForEach(i => (i as Position).SetProductGroup(selItem as ProductGroup));
                            break;

                        default:
                            return;
                    }
                }
                else if (selItem is Element)
                {
                    switch (_mode)
                    {
                        case ElementType.Element:
                            // Picking an entry in the referencing-elements list changes nothing.
                            // targets becomes null, so no save happens below and the popup is just
                            // closed.
                            if ((((RadElement)editorElement).Tag).ToString() == "ReferencingElements")
                            {
                                targets = null;
                            }
                            break;

                        default:
                            return;
                    }
                }
                else if (selItem is Position)
                {
                    switch (_mode)
                    {
                        case ElementType.ElementPosition:
                            // Replacing a link's position asks first, naming the first target's
                            // current position and the new one. No leaves everything unchanged and
                            // the editor open.
                            if (RadMessageBox.Show(string.Format(Properties.Resources.Text_ReplaceQuestion, (targets[0] as ElementHasPosition).Position.ToString(), (selItem as Position).ToString()), Properties.Resources.Title_Replace, MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                targets.ForEach(i => (i as ElementHasPosition).SetPosition(selItem as Position));
                            }
                            else
                            {
                                return;
                            }
                            break;

                        default:
                            return;
                    }
                }
                else if (selItem is Addition)
                {
                    // Additions are applied without checking the mode. The row name in Tag, e.g.
                    // Add3Row, tells Position.SetAddition which addition slot to set.
                    targets.ForEach(i => (i as Position).SetAddition((((RadElement)editorElement).Tag).ToString(), selItem as Addition));
                }
                else if (selItem is PositionClassification)
                {
                    // Classifications apply to positions only.
                    switch (_mode)
                    {
                        case ElementType.Position:
                            targets.ForEach(i => (i as Position).SetClassification(selItem as PositionClassification));
                            break;

                        default:
                            return;
                    }
                }
                else
                {
                    // Any other entity type ends here without saving.
                    return;
                }

                // Saves with the row name and the picked entity; SaveChanges turns the entity into
                // its foreign-key assignment via GetForeignSQL.
                if (targets?.Count > 0)
                {
                    SaveChanges(null, (((RadElement) editorElement).Tag).ToString(), selItem, null, targets);
                }

                // Closes and commits the editor, then redraws the grid so the row shows the new
                // entity.
                editorElement?.ClosePopup();
                editorElement?.EndEdit();

                pgElement.EndEdit();
                pgElement.Refresh();
            }
        }

        /// <summary>
        /// For the Conditions row of a single selection the tooltip is blanked, matching the
        /// cleared tooltip on its drop-down editor in pgElement_EditorRequired.
        /// </summary>
        private void PgElement_ScreenTipNeeded(object sender, ScreenTipNeededEventArgs e)
        {
            if (e.Item is PropertyGridItemElement)
            {
                if ((e.Item as PropertyGridItemElement)?.Data?.Name == "Conditions")
                {
                    if (pgElement.SelectedObjects.Count() == 1)
                    {
                        e.Item.ToolTipText = "";
                    }
                }
            }
        }

        /// <summary>
        /// Creates the copy, paste, delete and copy-from-catalogue items and keeps them in fields
        /// so the opening handler can reassemble the menu. Their Name values are the keys that
        /// later look them up in the menu's item collection.
        /// </summary>
        private void InitDefaultContextMenu()
        {
            pgElement.ContextMenu = null;

            var cm = new RadContextMenu();

            copyItem = new RadMenuItem(Properties.Resources.String_Cmd_Copy);
            copyItem.Name = "mi_copy";
            copyItem.ToolTipText = Properties.Resources.String_Cmd_Copy_Tooltip;
            copyItem.Image = Properties.Resources.copy_16x16;
            copyItem.Click += CopyItem_Click;
            cm.Items.Add(copyItem);

            pasteItem = new RadMenuItem(Properties.Resources.String_Cmd_Paste);
            pasteItem.Name = "mi_paste";
            pasteItem.ToolTipText = Properties.Resources.String_Cmd_Paste;
            pasteItem.Image = Properties.Resources.paste_16x16;
            pasteItem.Click += PasteItem_Click;
            cm.Items.Add(pasteItem);

            deleteItem = new RadMenuItem(Properties.Resources.Title_Delete);
            deleteItem.Name = "mi_delete";
            deleteItem.ToolTipText = Properties.Resources.Title_Delete;
            deleteItem.Image = Properties.Resources.delete_16x16;
            deleteItem.Click += DeleteItem_Click;
            cm.Items.Add(deleteItem);

            pgElement.RadContextMenu = cm;

            copyfromCatalogueItem = new RadMenuItem(Properties.Resources.Text_CopyValuesFromCatalogue);
            copyfromCatalogueItem.Name = "mi_copyfromcatalogue";
            copyfromCatalogueItem.Image = Properties.Resources.arrow_left_16;
            copyfromCatalogueItem.Click += CopyfromCatalogueItem_Click;
            cm.Items.Add(copyfromCatalogueItem);

            pgElement.RadContextMenu = cm;
        }

        private RadMenuItem copyItem;
        private RadMenuItem pasteItem;
        private RadMenuItem deleteItem;
        private RadMenuItem copyfromCatalogueItem;

        /// <summary>
        /// Rebuilds the menu for the selected row each time it opens: copy and paste always, delete
        /// only for the variable and description rows, and copy-from-catalogue only for positions
        /// in a project. When the selected grid item is not a property row, the menu is left
        /// unchanged.
        /// </summary>
        private void PgElement_ContextMenuOpening(object sender, PropertyGridContextMenuOpeningEventArgs e)
        {
            if (!(pgElement.SelectedGridItem is PropertyGridItem item))
                return;

            // The menu items are the shared instances from InitDefaultContextMenu; they are
            // removed and added again, not recreated.
            e.Menu.Items.Clear();

            e.Menu.Items.Add(copyItem);
            e.Menu.Items.Add(pasteItem);

            // Copying a plain value needs exactly one selected item and a scalar value. Nulls,
            // entities, dictionaries and lists are excluded, so e.g. a Unit row holding an entity
            // cannot be copied this way.
            bool isEnabled = pgElement.SelectedObjects.Count() == 1 && item.Value != null && !(item.Value is QCDbItem || item.Value is System.Collections.IDictionary || item.Value is System.Collections.IList);

            e.Menu.Items[copyItem.Name].Enabled = isEnabled;

            // The variable list may be copied from a single element and always offers delete;
            // DeleteItem_Click acts on it only in element mode.
            if (item.Name == "VariableList")
            {
                e.Menu.Items[copyItem.Name].Enabled = pgElement.SelectedObjects.Count() == 1;
                e.Menu.Items.Add(deleteItem);
            }

            if (item.Name == "DescriptionNames")
            {
                e.Menu.Items[copyItem.Name].Enabled = pgElement.SelectedObjects.Count() == 1;
                switch (_mode)
                {
                    case ElementType.Element:
                        // Delete is offered only when at least one selected item has descriptions;
                        // e.g. three elements with 0, 2 and 0 descriptions sum to 2 and show it.
                        int deleteElementDescriptions = pgElement.SelectedObjects.Sum(i => (i as Element).DescriptionCount);
                        if (deleteElementDescriptions > 0)
                            e.Menu.Items.Add(deleteItem);
                        break;

                    case ElementType.Position:
                        int deletePositionDescriptions = pgElement.SelectedObjects.Sum(i => (i as Position).DescriptionCount);
                        if (deletePositionDescriptions > 0)
                            e.Menu.Items.Add(deleteItem);
                        break;
                }
            }


            // Paste is enabled only when the copied row has the same property name and type as
            // this one, so a value cannot land in another column. PasteItem_Click relies on
            // _copyPasteItem being set when it runs.
            if (_copyPasteItem != null && _copyPasteItem.PropertyType == item.PropertyType && _copyPasteItem.Name == item.Name)
            {
                e.Menu.Items[pasteItem.Name].Enabled = true;
            }
            else
            {
                e.Menu.Items[pasteItem.Name].Enabled = false;
            }

            // Copying values from the catalogue is offered only for project positions, which
            // CopyfromCatalogueItem_Click matches by position number.
            if (_mode == ElementType.Position && _isProjectMode)
            {
                e.Menu.Items.Add(copyfromCatalogueItem);
            }

            // Overrides the earlier paste rule for descriptions: with one item selected,
            // descriptions copied from any single element or position may be pasted, whatever the
            // property type.
            if (pgElement.SelectedObjects.Count() == 1 && item.Name == "DescriptionNames")
            {
                e.Menu.Items[copyItem.Name].Enabled = true;

                if (_copyPasteItem != null && _copyPasteItem.Name == "DescriptionNames")
                {
                    e.Menu.Items[pasteItem.Name].Enabled = true;
                }
            }
        }

        /// <summary>
        /// Pastes the copied row into the selected row. Scalar values are copied when the property
        /// types match. List values are handled only for descriptions, which replace the targets'
        /// descriptions, and for variables, which are added to each selected element.
        /// </summary>
        private void PasteItem_Click(object sender, EventArgs e)
        {
            if (!(pgElement.SelectedGridItem is PropertyGridItem item))
                return;

            //prüfen, ob kopiertes element vorhanden ist und ob das ausgewählte Element kompatibel ist?            
            if (!(_copyPasteItem.Value is QCDbItem || _copyPasteItem.Value is System.Collections.IDictionary || _copyPasteItem.Value is System.Collections.IList))
            {
                // A scalar value is pasted only into a row of the same property type. The paired
                // Tag row, e.g. the formula row behind Factor or a price, is copied first so the
                // formula travels with the number.
                if ((_copyPasteItem.PropertyType == item.PropertyType))
                {
                    //auf jeden Fall Tag einfügen und ersetzen
                    if (item.Tag is PropertyGridItem && _copyPasteItem.Tag is PropertyGridItem)
                    {
                        (item.Tag as PropertyGridItem).Value = (_copyPasteItem.Tag as PropertyGridItem).Value;
                    }

                    //Bedingungen speziell behandeln
                    if (item.Name == "Conditions")
                    {
                        // Conditions are pasted only in element-position mode, and only onto links
                        // whose element is the source's element; other selected links are skipped.
                        if (_mode == ElementType.ElementPosition)
                        {
                            if (_copyPasteSource is ElementHasPosition source)
                            {
                                foreach (ElementHasPosition target in pgElement.SelectedObjects)
                                {
                                    //nur innerhalb des richtigen Elements
                                    if (source.Element == target.Element)
                                    {
                                        // Each matching target gets the text, a rebuilt condition
                                        // list and UseConditions switched on exactly when the text
                                        // is not blank. It is written to the database directly,
                                        // not through SaveChanges.
                                        target.Conditions = _copyPasteItem.Value.ToString();
                                        target.UpdateConditionsList();
                                        target.UseConditions = !string.IsNullOrWhiteSpace(_copyPasteItem.Value.ToString());
                                        _currData.UpdateEntityInDb(target, target.Project);
                                    }
                                }
                                RefreshList();
                            }
                        }
                        // Conditions stop here in every mode, so the generic value copy below
                        // never handles them.
                        return;
                    }

                    //alle sonstigen Spalten einfach kopieren
                    item.Value = _copyPasteItem.Value;
                }

                //Sonderfall Bezeichnungen spalte
            }
            else 
            {
                // List values need the stored source item, and only description and variable rows
                // are supported.
                if (_copyPasteSource != null)
                {
                    if (_copyPasteItem.Name == "DescriptionNames" && item.Name == "DescriptionNames")
                    {
                        //soll bestehende einfach ersetzen : also erst alle löschen, dann kopieren

                        switch (_mode)
                        {
                            case ElementType.Element:
                                // Each target's existing description links are removed before
                                // cloning, so pasting replaces rather than merges. The source
                                // itself is skipped, and element descriptions may be cloned onto
                                // positions and vice versa.
                                Cursor = Globals.QCWaitCursor;
                                foreach (Element target in pgElement.SelectedObjects)
                                {
                                    if (target != _copyPasteSource)
                                    {
                                        target.Project.ItemDescriptions.RemoveRange(target.ElementDescriptions);
                                        var ch = _copyPasteSource as Element;
                                        if (ch != null)
                                        {
                                            foreach (var ni in ch.ElementDescriptions)
                                                ni.Clone(target, _currData, false);
                                        }
                                        else
                                        {
                                            var cp = _copyPasteSource as Position;
                                            if (cp != null)
                                            {
                                                foreach (var ni in cp.PositionDescriptions)
                                                    ni.Clone(target, _currData, false);
                                            }
                                        }
                                    }
                                }
                                // The wait cursor is reset once all targets are done.
                                Cursor = Cursors.Default;
                                break;

                            case ElementType.Position:
                                Cursor = Globals.QCWaitCursor;
                                foreach (Position target in pgElement.SelectedObjects)
                                {
                                    if (target != _copyPasteSource)
                                    {
                                        target.Project.ItemDescriptions.RemoveRange(target.PositionDescriptions);
                                        var ch = _copyPasteSource as Element;
                                        if (ch != null)
                                        {
                                            foreach (var ni in ch.ElementDescriptions)
                                                ni.Clone(target, _currData, false);
                                        }
                                        else
                                        {
                                            var cp = _copyPasteSource as Position;
                                            if (cp != null)
                                            {
                                                foreach (var ni in cp.PositionDescriptions)
                                                    ni.Clone(target, _currData, false);
                                            }
                                        }
                                    }
                                }
                                Cursor = Cursors.Default;
                                break;

                            default:
                                return;
                        }

                        // One change notification for the whole paste, for the project or
                        // catalogue that is being edited.
                        _currData.RaiseDataChanged(_isProjectMode ? _currData.CurrentProject : _currData.CurrentCatalogue);
                    }

                    if (_copyPasteItem.Name == "VariableList" && item.Name == "VariableList")
                    {
                        switch (_mode)
                        {
                            case ElementType.Element:
                                if (!(_copyPasteSource is Element srcElement))
                                {
                                    return;
                                }

                                // Every variable of the source element is added to each selected
                                // element, and position factors are recalculated after each
                                // addition.
                                foreach (var var in srcElement.GetVariables())
                                {
                                    (pgElement.SelectedObjects.Cast<object>().ToList()).ForEach(i => (i as Element).AddVariable(@var));
                                    (pgElement.SelectedObjects.Cast<object>().ToList()).ForEach(i => (i as Element).UpdatePositionFactorsFromFactorString(_currData));                                    
                                }
                                // Saves every variable of the first selected element's project in
                                // one call, then reloads the grid.
                                _currData.UpdateEntitiesInDb<Variable>((pgElement.SelectedObjects[0] as Element).Project.Variables.ToList(), (pgElement.SelectedObjects[0] as Element).Project);
                                RefreshList();
                                break;

                            default:
                                return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the list behind the row for every selected item: its description links, or
        /// the element variables that nothing uses.
        /// </summary>
        private void DeleteItem_Click(object sender, EventArgs e)
        {
            if (!(pgElement.SelectedGridItem is PropertyGridItem item))
                return;
            // Asks with the row's visible label; any answer but Yes cancels.
            if (RadMessageBox.Show(string.Format(Properties.Resources.Text_ReallyDelete, item.Label), Properties.Resources.Title_Delete, MessageBoxButtons.YesNo, RadMessageIcon.Question) != DialogResult.Yes)
                return;

            if (item.Name == "VariableList" && _mode == ElementType.Element)
            {
                // Each selected element drops its own variables that nothing uses; used ones
                // remain.
                foreach (Element ele in pgElement.SelectedObjects)
                    ele.RemoveUnusedVariables();
            }

            if (item.Name == "DescriptionNames" && (_mode == ElementType.Element || _mode == ElementType.Position))
            {
                // Description links of all selected elements or positions are collected first,
                // then removed from the project's collection and the database in one batch,
                // followed by one change notification.
                var prj = _isProjectMode ? _currData.CurrentProject : _currData.CurrentCatalogue;
                var links = pgElement.SelectedObjects.SelectMany(o => o is Element ele ? ele.ElementDescriptions : (o as Position).PositionDescriptions).ToList();
                prj.ItemDescriptions.RemoveRange(links);
                _currData.RemoveEntitiesFromDb(links);
                _currData.RaiseDataChanged(prj);
            }
            // Runs after any confirmed delete, also when neither branch applied.
            RefreshList();
        }

        /// <summary>
        /// Remembers the selected row and its item for a later paste, but only with exactly one
        /// database item selected; otherwise the clipboard is cleared, which disables paste.
        /// </summary>
        private void CopyItem_Click(object sender, EventArgs e)
        {
            if (pgElement.SelectedObjects.Count() != 1 || !(pgElement.SelectedObjects[0] is QCDbItem))
            {
                _copyPasteItem = null;
                _copyPasteSource = null;
            }
            else
            {
                _copyPasteItem = pgElement.SelectedGridItem as PropertyGridItem;
                _copyPasteSource = pgElement.SelectedObjects[0] as QCDbItem;
            }
        }

        /// <summary>
        /// For each selected project position, finds the first catalogue position with the same
        /// position number and copies the selected row's value from it. Positions without a match
        /// are collected, and a single error message is shown when any are missing.
        /// </summary>
        private void CopyfromCatalogueItem_Click(object sender, EventArgs e)
        {
            if (_mode == ElementType.Position && _isProjectMode)
            {
                List<string> missing = new List<string>();
                foreach (Position pos in pgElement.SelectedObjects)
                {
                    Position catPos = (_currData.CurrentCatalogue.Positions.FirstOrDefault((p) => p.PositionNumber == pos.PositionNumber));
                    if (catPos == null)
                    {
                        missing.Add(pos.Name);
                    }
                    else
                    {
                        pos.CopyPropertyValueFromOtherPosition((pgElement.SelectedGridItem as PropertyGridItem).Name, catPos, true);
                    }
                }
                if (missing.Count > 0)
                {
                    RadMessageBox.Show(Properties.Resources.Text_CouldNotFindCataloguePosition + Environment.NewLine, Properties.Resources.Title_Error);
                }
                // Reloads the grid so the copied values appear.
                RefreshList();
            }
        }

        /// <summary>
        /// Starts editing the selected row and goes straight to its dialog: drop-down and text
        /// editors have their default button clicked, and CalcEditor opens its own editor. Rows
        /// whose editor has no such button only enter edit mode.
        /// </summary>
        private void PgElement_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            pgElement.BeginEdit();
            IValueEditor a = pgElement.ActiveEditor;
            if (a is PropertyGridDropDownListEditor ListEditor)
                ActivateDefaultButton(ListEditor.EditorElement);

            if (a is PropertyGridTextBoxEditor TextEditor)
                ActivateDefaultButton(TextEditor.EditorElement);

            if (a is CalcEditor)
                (a as CalcEditor).OpenEditor();
        }

        /// <summary>
        /// Clicks the editor's button named "defaultButton" (see AddSelectButton and
        /// AddTextEditButton), wherever it sits in the editor's element tree.
        /// </summary>
        private bool ActivateDefaultButton(RadElement element)
        {
            // Depth-first search; the first matching button is clicked and stops the search.
            // Delete buttons added by AddDeleteButton have no name and are never clicked this way.
            if (element is RadButtonElement button && button.Name == "defaultButton")
            {
                button.PerformClick();
                return true;
            }
            foreach (RadElement child in element.Children)
            {
                if (ActivateDefaultButton(child))
                    return true;
            }
            return false;
        }

        private void pgElement_ItemFormatting(object sender, PropertyGridItemFormattingEventArgs e)
        {
            // Like the grids, the rows follow the global grid font size.
            e.VisualElement.Font = new Font(e.VisualElement.Font.Name, Globals.TheInstance.GridView_FontSize);
        }

        private void PgElement_ItemMouseDoubleClick(object sender, RadPropertyGridEventArgs e)
        {
        }

        /// <summary>
        /// Restores the saved width once the control loads, so a host can set InterfaceParent after
        /// construction and before loading.
        /// </summary>
        private void ElementCtrl_Load(object sender, EventArgs e)
        {
            RestoreInterface();
        }

        /// <summary>
        /// Reads the JSON dictionary of grid settings and applies the width stored under
        /// ValueColumnWidth_ plus InterfaceParent, e.g. "ValueColumnWidth_MainForm": "180" sets
        /// 180. It returns false only when the grid did not keep the width; a missing dictionary,
        /// key or number returns true and changes nothing.
        /// </summary>
        public bool RestoreInterface()
        {
            var pgSettings = JsonConvert.DeserializeObject<Dictionary<string, string>>(Properties.QuickCalcSettings.Default.PropertyGridSettings);

            if (pgSettings != null && pgSettings.ContainsKey("ValueColumnWidth_" + InterfaceParent) && int.TryParse((pgSettings["ValueColumnWidth_" + InterfaceParent]), out int pw))
            {
                pgElement.PropertyGridElement.PropertyTableElement.ValueColumnWidth = pw;
                return pgElement.PropertyGridElement.PropertyTableElement.ValueColumnWidth == pw;
            }

            return true;
        }

        /// <summary>
        /// Read-modify-write of the same dictionary, so widths stored by other hosts under their
        /// own keys survive. A setting that deserializes to null starts a new dictionary.
        /// </summary>
        public void SaveInterface()
        {
            var pgSettings = JsonConvert.DeserializeObject<Dictionary<string, string>>(Properties.QuickCalcSettings.Default.PropertyGridSettings);

            if (pgSettings == null)
            {
                pgSettings = new Dictionary<string, string>();
            }

            pgSettings["ValueColumnWidth_" + InterfaceParent] = pgElement.PropertyGridElement.PropertyTableElement.ValueColumnWidth.ToString();

            Properties.QuickCalcSettings.Default.PropertyGridSettings = JsonConvert.SerializeObject(pgSettings);
            // Persists the user settings at once.
            Properties.QuickCalcSettings.Default.Save();
        }

        private void BtBack_EnabledChanged(object sender, EventArgs e)
        {
            btBack.Visible = btBack.Enabled;
        }

        /// <summary>
        /// Reloads the current items. The null call records the grid contents as _lastItems, and
        /// the second call loads them again, which rebuilds rows, labels and the price-group list.
        /// Afterwards the back button is disabled, the history holds the reloaded items, and the
        /// project or catalogue raises its data-changed notification.
        /// </summary>
        public void RefreshList()
        {
            SetObjects((List<QCDbItem>)null, _currData, _updateHandler);
            SetObjects(_lastItems, _lastCurrData, _lastUpdateHandler, false);
            _currData.RaiseDataChanged(_isProjectMode ? _currData.CurrentProject : _currData.CurrentCatalogue);
        }

        /// <summary>
        /// Stellt den Bearbeitungsmodus und den Projektkontext anhand des Objekttyps ein.
        /// </summary>
        /// <param name="item"></param>
        private void SetupProperties(QCDbItem item)
        {
            // A null item, e.g. a first array element that is not a QCDbItem, leaves mode and
            // context as they were.
            if (item == null)
                return;

            // Each kind sets the mode and reads the project type of its own project; only
            // positions show the price-group bar.
            if (item is Element element)
            {
                _mode = ElementType.Element;
                _isProjectMode = (item as Element).Project.ProjectType == ProjectTypes.Project;

                SwitchPositionToolbar(false);
                return;
            }

            if (item is ElementHasPosition elementHasPosition)
            {
                _mode = ElementType.ElementPosition;
                _isProjectMode = (item as ElementHasPosition).Project.ProjectType == ProjectTypes.Project;

                SwitchPositionToolbar(false);
                return;
            }

            if (item is Position position)
            {
                _mode = ElementType.Position;
                _isProjectMode = (item as Position).Project.ProjectType == ProjectTypes.Project;

                SwitchPositionToolbar(true);
                return;
            }
        }

        /// <summary>
        /// Editor-Grid benutzerfreundlich gestalten. Achtung: für den Anwender sichtbare Propertyname = item.Label, Nach aussen sichtbare Name = item.Name
        /// </summary>
        private void UpdateProperties()
        {
            // Project items use the project theme colour and catalogue items the root theme
            // colour, both for the fill of the colour strip and for the item name label.
            if (_isProjectMode)
            {
                (ssPropertiesColorStrip.StatusBarElement.Children[1] as FillPrimitive).BackColor =
                    lItemName.ForeColor = Globals.TheInstance.ProjectThemeColor;
            }
            else
            {
                (ssPropertiesColorStrip.StatusBarElement.Children[1] as FillPrimitive).BackColor =
                    lItemName.ForeColor = Globals.TheInstance.RootThemeColor;
            }

            // An empty selection shows a placeholder name and leaves the rows as they were,
            // without loading tooltips.
            if ((pgElement.SelectedObjects as object[]).Length < 1)
            {
                lItemName.Text = " - ";
                return;
            }

            // The header shows the single item's name (for a link, its position's name) or a
            // count; e.g. three positions give the multiple-selection text, " - 3 " and the
            // positions title.
            switch (_mode)
            {
                case ElementType.Element:
                    if (pgElement.SelectedObjects.Count() > 1)
                    {
                        lItemName.Text = Properties.Resources.Text_MultipleSelection + " - " + pgElement.SelectedObjects.Count().ToString() + " " + Properties.Resources.Title_Elements;
                    }
                    else
                    {
                        lItemName.Text = ((pgElement.SelectedObjects as object[])[0] as Element)?.Name;
                    }
                    UpdateElementProperties();
                    break;

                case ElementType.ElementPosition:
                    if (pgElement.SelectedObjects.Count() > 1)
                    {
                        lItemName.Text = Properties.Resources.Text_MultipleSelection + " - " + pgElement.SelectedObjects.Count().ToString() + " " + Properties.Resources.Title_ElementPositions;
                    }
                    else
                    {
                        lItemName.Text = ((pgElement.SelectedObjects as object[])[0] as ElementHasPosition)?.Position.Name;
                    }
                    UpdateElementPositionProperties();
                    break;

                case ElementType.Position:
                    if (pgElement.SelectedObjects.Count() > 1)
                    {
                        lItemName.Text = Properties.Resources.Text_MultipleSelection + " - " + pgElement.SelectedObjects.Count().ToString() + " " + Properties.Resources.Title_Positions;
                    }
                    else
                    {
                        lItemName.Text = ((pgElement.SelectedObjects as object[])[0] as Position)?.Name;
                    }
                    UpdatePositionProperties();
                    break;
            }

            // Tooltips come last, because LoadTooltips fills only the rows made visible above.
            LoadTooltips();
        }

        /// <summary>
        /// Shows the element rows. Every row is hidden first, then a fixed set is shown with labels
        /// and icons, several taken from the main form's control texts so the grid uses the same
        /// wording as its buttons. BeginUpdate and EndUpdate batch the changes into one redraw.
        /// </summary>
        private void UpdateElementProperties()
        {
            if (pgElement.Items.Count <= 0)
                return;

            pgElement.PropertyGridElement.PropertyTableElement.BeginUpdate();

            foreach (var item in pgElement.Items)
            {
                item.Visible = false;
            }

            pgElement.Items["NameColumn"].Visible = true;
            pgElement.Items["NameColumn"].Label = Properties.Resources.Title_Name;
            pgElement.Items["NameColumn"].Image = Properties.Resources.rename_16;

            pgElement.Items["UnitRow"].Visible = true;
            pgElement.Items["UnitRow"].Label = Properties.Resources.Title_Unit;
            pgElement.Items["UnitRow"].Image = Properties.Resources.tape_measure_16;

            pgElement.Items["NoteColumn"].Visible = true;
            pgElement.Items["NoteColumn"].Label = Properties.Resources.Title_LongText;
            pgElement.Items["NoteColumn"].Image = Properties.Resources.note_2_16;

            // Factor, optional flag, group and the reference rows are project-only; lock and
            // category further down are catalogue-only.
            pgElement.Items["Factor"].Visible = _isProjectMode;

            // Tagging Factor with the FactorString row makes pgElement_EditorRequired give it a
            // CalcEditor and lets a paste carry the formula along. The tooltip shows that formula
            // text.
            pgElement.Items["Factor"].Tag = pgElement.Items["FactorString"];
            pgElement.Items["Factor"].Label = Globals.TheInstance.QCMainForm.GetControlText("btProjectElementEdit", "miProjectElementValue");
            pgElement.Items["Factor"].ToolTipText = pgElement.Items["FactorString"].Value?.ToString();
            pgElement.Items["Factor"].Description = Globals.TheInstance.QCMainForm.GetControlToolTipText("btProjectElementEdit", "miProjectElementValue");
            pgElement.Items["Factor"].Image = Properties.Resources.calculator_4_16;

            // The reference row appears only in a project and only when a reference element is
            // set.
            pgElement.Items["ReferenceElementRow"].Visible = _isProjectMode && pgElement.Items["ReferenceElementRow"].Value != null;
            pgElement.Items["ReferenceElementRow"].Label = Properties.Resources.Text_ReferenceElement;


            pgElement.Items["FactorFromReference"].Image = pgElement.Items["ReferenceElementRow"].Image = Properties.Resources.refresh_16;

            // Referencing elements are listed only for one project element, matching the
            // single-item drop-down in pgElement_EditorRequired.
            pgElement.Items["ReferencingElements"].Visible = _isProjectMode && (pgElement.SelectedObjects as object[]).Length == 1;
            pgElement.Items["ReferencingElements"].Label = Properties.Resources.Text_ReferencingElements;
            pgElement.Items["ReferencingElements"].Image = pgElement.Items["ReferenceElementRow"].Image = Properties.Resources.refresh_16;

            // Images are shown only for a single element, since their editor works on one item.
            pgElement.Items["ImageNames"].Visible = (pgElement.SelectedObjects as object[]).Length == 1;
            pgElement.Items["ImageNames"].Label = Globals.TheInstance.QCMainForm.GetControlText("btRootElementPhoto");
            pgElement.Items["ImageNames"].ToolTipText = pgElement.Items["ImageNames"].Description = Globals.TheInstance.QCMainForm.GetControlToolTipText("btRootElementPhoto");
            pgElement.Items["ImageNames"].Image = Properties.Resources.photo_16;

            pgElement.Items["DescriptionNames"].Visible = true;
            pgElement.Items["DescriptionNames"].Label = Globals.TheInstance.QCMainForm.GetControlText("btRootElementDescriptions");
            pgElement.Items["DescriptionNames"].ToolTipText = pgElement.Items["DescriptionNames"].Description = Globals.TheInstance.QCMainForm.GetControlToolTipText("btRootElementDescriptions");
            pgElement.Items["DescriptionNames"].Image = Properties.Resources.list_rich_16;

            pgElement.Items["IsOptional"].Visible = _isProjectMode;
            pgElement.Items["IsOptional"].Label = Globals.TheInstance.QCMainForm.GetControlText("cbProjectElementIsOptional");
            pgElement.Items["IsOptional"].ToolTipText = pgElement.Items["IsOptional"].Description = Globals.TheInstance.QCMainForm.GetControlToolTipText("cbProjectElementIsOptional");
            pgElement.Items["IsOptional"].Image = Properties.Resources.question_mark_16;

            pgElement.Items["IsLocked"].Visible = !_isProjectMode;
            pgElement.Items["IsLocked"].Label = Globals.TheInstance.QCMainForm.GetControlText("btRootElementAttributes", "miRootElementLock");
            pgElement.Items["IsLocked"].ToolTipText = pgElement.Items["IsLocked"].Description = Globals.TheInstance.QCMainForm.GetControlToolTipText("btRootElementAttributes", "miRootElementLock");
            pgElement.Items["IsLocked"].Image = Properties.Resources.padlock_12_16;

            pgElement.Items["CategoryRow"].Visible = !_isProjectMode;
            pgElement.Items["CategoryRow"].Label = Globals.TheInstance.QCMainForm.GetControlText("lRootElementPositionCategory");
            pgElement.Items["CategoryRow"].ToolTipText = pgElement.Items["CategoryRow"].Description = Globals.TheInstance.QCMainForm.GetControlToolTipText("ddRootElementCategory");
            pgElement.Items["CategoryRow"].Image = Properties.Resources.home_6_16;

            pgElement.Items["GroupRow"].Visible = _isProjectMode;
            pgElement.Items["GroupRow"].Label = Globals.TheInstance.QCMainForm.GetControlText("btProjectElementEdit", "miProjectElementChangeGroup");
            pgElement.Items["GroupRow"].ToolTipText = pgElement.Items["GroupRow"].Description = Globals.TheInstance.QCMainForm.GetControlToolTipText("btProjectElementEdit", "miProjectElementChangeGroup");
            pgElement.Items["GroupRow"].Image = Properties.Resources.home_3_16;

            // The documentation-needs-update row shows only when the setting enables it.
            pgElement.Items["DocumentationNeedsUpdate"].Visible = Properties.QuickCalcSettings.Default.MainFormElementDocumentationNeedsUpdateEnabled;
            pgElement.Items["DocumentationNeedsUpdate"].Label = Globals.TheInstance.QCMainForm.GetControlText("btProjectElementDescriptionUpdated");
            pgElement.Items["DocumentationNeedsUpdate"].ToolTipText = pgElement.Items["DocumentationNeedsUpdate"].Description = Globals.TheInstance.QCMainForm.GetControlToolTipText("btProjectElementDescriptionUpdated");
            pgElement.Items["DocumentationNeedsUpdate"].Image = Properties.Resources.warning_5_16;

            pgElement.Items["FlagRow"].Visible = true;
            pgElement.Items["FlagRow"].Label = Globals.TheInstance.QCMainForm.GetControlText("lFlagCatalogueElements");
            pgElement.Items["FlagRow"].ToolTipText = pgElement.Items["FlagRow"].Description = Globals.TheInstance.QCMainForm.GetControlToolTipText("ddCatalogueElementFlag");
            pgElement.Items["FlagRow"].Image = Properties.Resources.empty_flag_16;

            pgElement.Items["VariableList"].Visible = true;
            pgElement.Items["VariableList"].Label = Properties.Resources.Title_Variable;
            pgElement.Items["VariableList"].Image = Properties.Resources.variable_16;

            pgElement.PropertyGridElement.PropertyTableElement.EndUpdate();
        }

        /// <summary>
        /// Shows the rows of element-position links: factor with its formula row as Tag, the active
        /// flag, the linked position and the condition rows. The Position row keeps its default
        /// label.
        /// </summary>
        private void UpdateElementPositionProperties()
        {
            if (pgElement.Items.Count <= 0)
                return;

            pgElement.PropertyGridElement.PropertyTableElement.BeginUpdate();

            foreach (var item in pgElement.Items)
            {
                item.Visible = false;
            }

            // The factor row is visible for links in both project and catalogue, unlike in element
            // mode.
            pgElement.Items["Factor"].Visible = true;
            pgElement.Items["Factor"].Tag = pgElement.Items["FactorString"];
            pgElement.Items["Factor"].Label = Globals.TheInstance.QCMainForm.GetControlText("btProjectElementEdit", "miProjectElementValue");
            pgElement.Items["Factor"].ToolTipText = pgElement.Items["Factor"].Description = Globals.TheInstance.QCMainForm.GetControlToolTipText("btProjectElementEdit", "miProjectElementValue");
            pgElement.Items["Factor"].Image = Properties.Resources.calculator_4_16;

            pgElement.Items["IsActive"].Visible = true;
            pgElement.Items["IsActive"].Label = Globals.TheInstance.QCMainForm.GetControlText("cbCatalogueElementPositionActive");
            pgElement.Items["IsActive"].ToolTipText = pgElement.Items["IsActive"].Description = Globals.TheInstance.QCMainForm.GetControlToolTipText("cbCatalogueElementPositionActive");
            pgElement.Items["IsActive"].Image = Properties.Resources.check_mark_2_16;

            pgElement.Items["Position"].Visible = true;
            pgElement.Items["Position"].Image = Properties.Resources.gear_2_16;

            pgElement.Items["UseConditions"].Visible = true;
            pgElement.Items["UseConditions"].Label = Properties.Resources.Title_UseConditions;
            pgElement.Items["UseConditions"].Image = Properties.Resources.check_mark_2_16;

            pgElement.Items["Conditions"].Visible = true;
            pgElement.Items["Conditions"].Label = Properties.Resources.Title_Conditions;
            pgElement.Items["Conditions"].Image = Properties.Resources.variable_16;

            pgElement.PropertyGridElement.PropertyTableElement.EndUpdate();
        }

        /// <summary>
        /// Shows the position rows in a fixed order, after first refilling the price-group list.
        /// _initializing is held for the whole method so filling and selecting in ddlPriceGroup
        /// does not trigger a reload.
        /// </summary>
        private void UpdatePositionProperties()
        {
            if (pgElement.Items.Count <= 0)
                return;

            _initializing = true;
            ddlPriceGroup.Items.Clear();
            // The first entry has a null value and stands for editing without a price group.
            RadListDataItem defaultItem = new RadListDataItem(Properties.Resources.Title_Default) { Value = null };
            ddlPriceGroup.Items.Add(defaultItem);

            // Lists only price groups used by every selected position. Starting from the first
            // position, the set is intersected with each other one, from last to second, and the
            // loop stops once it is empty; positions using {G1, G2}, {G2, G3} and {G2} leave {G2}.
            IEnumerable<PriceGroup> pgs = (pgElement.SelectedObjects[0] as Position).GetAllUsedPriceGroups();
            for (int i = pgElement.SelectedObjects.Length; i > 1; i--)
            {
                pgs = pgs.Intersect((pgElement.SelectedObjects[i - 1] as Position).GetAllUsedPriceGroups());
                if (pgs.Count() == 0) //ab hier können wir aufhören...
                    break;
            }

            foreach (PriceGroup item in pgs.OrderBy((p) => p.Name))
            {
                RadListDataItem it = new RadListDataItem(item.Name) { Value = item };
                ddlPriceGroup.Items.Add(it);
            }
            // Preselects the price group of the first position's current price set, where null
            // matches the default entry. Each selected position then gets the price set of that
            // group as its EditPriceSet.
            ddlPriceGroup.SelectedValue = (pgElement.SelectedObjects[0] as Position).CurrentPriceSet?.PriceGroup;

            //EditPriceSet checken
            (pgElement.SelectedObjects.Cast<object>().ToList()).ForEach(i => (i as Position).EditPriceSet = 
                                                                            (i as Position).GetPriceSet(ddlPriceGroup.SelectedValue as PriceGroup));

            // The shown text follows the selection, with the default entry's text when no group is
            // selected.
            if (ddlPriceGroup.SelectedValue == null)
            {
                ddlPriceGroup.Text = ddlPriceGroup.Items[0].Text;
            }
            else
            {
                ddlPriceGroup.Text = ddlPriceGroup.SelectedValue.ToString();
            }
            // Mirrors the stored edit mode. If this changes the box's state,
            // CbEditPositionPriceGroups_ToggleStateChanged runs and reloads the list.
            cbEditPositionPriceGroups.Checked = _currData.PositionEditMode;

            pgElement.PropertyGridElement.PropertyTableElement.BeginUpdate();

            foreach (var item in pgElement.Items)
            {
                item.Visible = false;
                item.DefaultSortOrder = true;
            }

            var ss = pgElement.SortDescriptors;
            // Sorting and custom grouping are switched off while SortOrder values are assigned;
            // sorting is turned back on at the end so the rows follow these numbers.
            pgElement.PropertySort = PropertySort.NoSort;
            pgElement.EnableSorting = false;
            pgElement.EnableCustomGrouping = false;

            //Sortierung
            pgElement.Items["Name"].Visible = true;
            // The general rows step by 10, from Name at 0 to ImageNames at 110, with
            // DocumentationNeedsUpdate squeezed in at 101.
            pgElement.Items["Name"].Label = Properties.Resources.Title_ShortName;
            pgElement.Items["Name"].Image = Properties.Resources.rename_16;
            pgElement.Items["Name"].SortOrder = 0;
            
            pgElement.Items["Description"].Visible = true;
            pgElement.Items["Description"].Label = Properties.Resources.Title_LongText;
            pgElement.Items["Description"].Image = Properties.Resources.note_2_16;
            pgElement.Items["Description"].SortOrder = 10;

            pgElement.Items["AdditionalText"].Visible = true;
            pgElement.Items["AdditionalText"].Label = Properties.Resources.Title_AdditionalText;
            pgElement.Items["AdditionalText"].Image = Properties.Resources.note_2_16;
            pgElement.Items["AdditionalText"].SortOrder = 20;
            pgElement.Items["AdditionalText"].DefaultSortOrder = true;

            pgElement.Items["UnitRow"].Visible = true;
            pgElement.Items["UnitRow"].Label = Properties.Resources.Title_Unit;
            pgElement.Items["UnitRow"].Image = Properties.Resources.tape_measure_16;
            pgElement.Items["UnitRow"].SortOrder = 30;

            pgElement.Items["ProductGroup"].Visible = true;
            pgElement.Items["ProductGroup"].Label = Globals.TheInstance.QCMainForm.GetControlText("lProductGroupCataloguePositions");
            pgElement.Items["ProductGroup"].ToolTipText = pgElement.Items["ProductGroup"].Description = Globals.TheInstance.QCMainForm.GetControlToolTipText("ddCataloguePositionProductGroup");
            pgElement.Items["ProductGroup"].Image = Properties.Resources.list_ingredients_16;
            pgElement.Items["ProductGroup"].SortOrder = 40;
            
            pgElement.Items["FlagRow"].Visible = true;
            pgElement.Items["FlagRow"].Label = Globals.TheInstance.QCMainForm.GetControlText("lFlagCatalogueElements");
            pgElement.Items["FlagRow"].ToolTipText = pgElement.Items["FlagRow"].Description = Globals.TheInstance.QCMainForm.GetControlToolTipText("ddCatalogueElementFlag");
            pgElement.Items["FlagRow"].Image = Properties.Resources.empty_flag_16;
            pgElement.Items["FlagRow"].SortOrder = 50;

            pgElement.Items["ClassificationRow"].Visible = true;
            pgElement.Items["ClassificationRow"].Label = Properties.Resources.Title_Classification;
            pgElement.Items["ClassificationRow"].Image = Properties.Resources.categorize_16;
            pgElement.Items["ClassificationRow"].SortOrder = 60;

            pgElement.Items["BuildingStepRow"].Visible = true;
            pgElement.Items["BuildingStepRow"].Label = Properties.Resources.Title_BuildingStep;
            pgElement.Items["BuildingStepRow"].Image = Properties.Resources.arrow_up_6_16;
            pgElement.Items["BuildingStepRow"].SortOrder = 70;

            pgElement.Items["FromCompany"].Visible = true;
            pgElement.Items["FromCompany"].Label = Properties.Resources.Title_FromCompany;
            pgElement.Items["FromCompany"].Image = Properties.Resources.organization_16;
            pgElement.Items["FromCompany"].SortOrder = 80;

            pgElement.Items["Note"].Visible = true;
            pgElement.Items["Note"].Label = Properties.Resources.Title_FromWorksite;
            pgElement.Items["Note"].Image = Properties.Resources.hammer_16;
            pgElement.Items["Note"].SortOrder = 90;

            pgElement.Items["DescriptionNames"].Visible = true;
            pgElement.Items["DescriptionNames"].Label = Globals.TheInstance.QCMainForm.GetControlText("btRootElementDescriptions");
            pgElement.Items["DescriptionNames"].ToolTipText = pgElement.Items["DescriptionNames"].Description = Globals.TheInstance.QCMainForm.GetControlToolTipText("btRootElementDescriptions");
            pgElement.Items["DescriptionNames"].Image = Properties.Resources.list_rich_16;
            pgElement.Items["DescriptionNames"].SortOrder = 100;

            pgElement.Items["DocumentationNeedsUpdate"].Visible = Properties.QuickCalcSettings.Default.MainFormElementDocumentationNeedsUpdateEnabled;
            pgElement.Items["DocumentationNeedsUpdate"].Label = Globals.TheInstance.QCMainForm.GetControlText("btProjectElementDescriptionUpdated");
            pgElement.Items["DocumentationNeedsUpdate"].ToolTipText = pgElement.Items["DocumentationNeedsUpdate"].Description = Globals.TheInstance.QCMainForm.GetControlToolTipText("btProjectElementDescriptionUpdated");
            pgElement.Items["DocumentationNeedsUpdate"].Image = Properties.Resources.warning_5_16;
            pgElement.Items["DocumentationNeedsUpdate"].SortOrder = 101;
            
            pgElement.Items["ImageNames"].Visible = (pgElement.SelectedObjects as object[]).Length == 1;
            pgElement.Items["ImageNames"].Label = Globals.TheInstance.QCMainForm.GetControlText("btRootElementPhoto");
            pgElement.Items["ImageNames"].ToolTipText = pgElement.Items["ImageNames"].Description = Globals.TheInstance.QCMainForm.GetControlToolTipText("btRootElementPhoto");
            pgElement.Items["ImageNames"].Image = Properties.Resources.photo_16x16;
            pgElement.Items["ImageNames"].SortOrder = 110;

            //Einzelpreise
            pgElement.Items["WageAvarage"].Visible = true;
            // Each price block takes a hundred: the price itself, its addition at +1 and its text
            // at +2, e.g. Price3 700, Add3Row 701, Text3 702. Every price row is tagged with its
            // FactorString row, which makes it a CalcEditor row.
            pgElement.Items["WageAvarage"].Label = Properties.Resources.Title_Col_WageAverage;
            pgElement.Items["WageAvarage"].SortOrder = 200;
            pgElement.Items["WageAvarage"].Tag = pgElement.Items["WageAvarageFactorString"];
            pgElement.Items["WageAvarage"].Image = Properties.Resources.watch_16;

            pgElement.Items["AddWageAvarageRow"].Visible = true;
            pgElement.Items["AddWageAvarageRow"].Label = Properties.Resources.Title_Addition + " " + Properties.Resources.Title_Col_WageAverage;
            pgElement.Items["AddWageAvarageRow"].SortOrder = 201;
            pgElement.Items["AddWageAvarageRow"].Image = Properties.Resources.plus_5_16;

            pgElement.Items["WageAvarageText"].Visible = true;
            pgElement.Items["WageAvarageText"].Label = Properties.Resources.Title_Text + " " + Properties.Resources.Title_Col_WageAverage;
            pgElement.Items["WageAvarageText"].SortOrder = 202;
            pgElement.Items["WageAvarageText"].Image = Properties.Resources.note_2_16;

            pgElement.Items["PriceWages"].Visible = true;
            pgElement.Items["PriceWages"].Label = Properties.Resources.Title_Col_PriceWages;
            pgElement.Items["PriceWages"].SortOrder = 300;
            pgElement.Items["PriceWages"].Tag = pgElement.Items["PriceWagesFactorString"];
            pgElement.Items["PriceWages"].Image = Properties.Resources.external_link_2_16;

            pgElement.Items["AddWagesRow"].Visible = true;
            pgElement.Items["AddWagesRow"].Label = Properties.Resources.Title_Addition + " " + Properties.Resources.Title_Col_PriceWages;
            pgElement.Items["AddWagesRow"].SortOrder = 301;
            pgElement.Items["AddWagesRow"].Image = Properties.Resources.plus_5_16;

            pgElement.Items["WagesText"].Visible = true;
            pgElement.Items["WagesText"].Label = Properties.Resources.Title_Text + " " + Properties.Resources.Title_Col_PriceWages;
            pgElement.Items["WagesText"].SortOrder = 302;
            pgElement.Items["WagesText"].Image = Properties.Resources.note_2_16;

            pgElement.Items["Price1"].Visible = true;
            pgElement.Items["Price1"].Label = Properties.Resources.Title_Col_Price1;
            pgElement.Items["Price1"].SortOrder = 400;
            pgElement.Items["Price1"].Tag = pgElement.Items["Price1FactorString"];
            pgElement.Items["Price1"].Image = Properties.Resources.external_link_2_16;

            pgElement.Items["Add1Row"].Visible = true;
            pgElement.Items["Add1Row"].Label = Properties.Resources.Title_Addition + " " + Properties.Resources.Title_Col_Price1;
            pgElement.Items["Add1Row"].SortOrder = 401;
            pgElement.Items["Add1Row"].Image = Properties.Resources.plus_5_16;

            pgElement.Items["Text1"].Visible = true;
            pgElement.Items["Text1"].Label = Properties.Resources.Title_Text + " " + Properties.Resources.Title_Col_Price1;
            pgElement.Items["Text1"].SortOrder = 402;
            pgElement.Items["Text1"].Image = Properties.Resources.note_2_16;

            pgElement.Items["Price2"].Visible = true;
            pgElement.Items["Price2"].Label = Properties.Resources.Title_Col_Price2;
            pgElement.Items["Price2"].SortOrder = 500;
            pgElement.Items["Price2"].Tag = pgElement.Items["Price2FactorString"];
            pgElement.Items["Price2"].Image = Properties.Resources.external_link_2_16;

            pgElement.Items["Add2Row"].Visible = true;
            pgElement.Items["Add2Row"].Label = Properties.Resources.Title_Addition + " " + Properties.Resources.Title_Col_Price2;
            pgElement.Items["Add2Row"].SortOrder = 501;
            pgElement.Items["Add2Row"].Image = Properties.Resources.plus_5_16;

            pgElement.Items["Text2"].Visible = true;
            pgElement.Items["Text2"].Label = Properties.Resources.Title_Text + " " + Properties.Resources.Title_Col_Price2;
            pgElement.Items["Text2"].SortOrder = 502;
            pgElement.Items["Text2"].Image = Properties.Resources.note_2_16;

            pgElement.Items["PriceOther"].Visible = true;
            pgElement.Items["PriceOther"].Label = Properties.Resources.Title_Col_PriceOther;
            pgElement.Items["PriceOther"].SortOrder = 600;
            pgElement.Items["PriceOther"].Tag = pgElement.Items["PriceOtherFactorString"];
            pgElement.Items["PriceOther"].Image = Properties.Resources.banknotes_16;

            pgElement.Items["AddOtherRow"].Visible = true;
            pgElement.Items["AddOtherRow"].Label = Properties.Resources.Title_Addition + " " + Properties.Resources.Title_Col_PriceOther;
            pgElement.Items["AddOtherRow"].SortOrder = 601;
            pgElement.Items["AddOtherRow"].Image = Properties.Resources.plus_5_16;

            pgElement.Items["OtherText"].Visible = true;
            pgElement.Items["OtherText"].Label = Properties.Resources.Title_Text + " " + Properties.Resources.Title_Col_PriceOther;
            pgElement.Items["OtherText"].SortOrder = 602;
            pgElement.Items["OtherText"].Image = Properties.Resources.note_2_16;

            pgElement.Items["Price3"].Visible = true;
            pgElement.Items["Price3"].Label = Properties.Resources.Title_Col_Price3;
            pgElement.Items["Price3"].SortOrder = 700;
            pgElement.Items["Price3"].Tag = pgElement.Items["Price3FactorString"];
            pgElement.Items["Price3"].Image = Properties.Resources.banknotes_16;

            pgElement.Items["Add3Row"].Visible = true;
            pgElement.Items["Add3Row"].Label = Properties.Resources.Title_Addition + " " + Properties.Resources.Title_Col_Price3;
            pgElement.Items["Add3Row"].SortOrder = 701;
            pgElement.Items["Add3Row"].Image = Properties.Resources.plus_5_16;

            pgElement.Items["Text3"].Visible = true;
            pgElement.Items["Text3"].Label = Properties.Resources.Title_Text + " " + Properties.Resources.Title_Col_Price3;
            pgElement.Items["Text3"].SortOrder = 702;
            pgElement.Items["Text3"].Image = Properties.Resources.note_2_16;

            pgElement.Items["Price4"].Visible = true;
            pgElement.Items["Price4"].Label = Properties.Resources.Title_Col_Price4;
            pgElement.Items["Price4"].SortOrder = 800;
            pgElement.Items["Price4"].Tag = pgElement.Items["Price4FactorString"];
            pgElement.Items["Price4"].Image = Properties.Resources.banknotes_16;

            pgElement.Items["Add4Row"].Visible = true;
            pgElement.Items["Add4Row"].Label = Properties.Resources.Title_Addition + " " + Properties.Resources.Title_Col_Price4;
            pgElement.Items["Add4Row"].SortOrder = 801;
            pgElement.Items["Add4Row"].Image = Properties.Resources.plus_5_16;

            pgElement.Items["Text4"].Visible = true;
            pgElement.Items["Text4"].Label = Properties.Resources.Title_Text + " " + Properties.Resources.Title_Col_Price4;
            pgElement.Items["Text4"].SortOrder = 802;
            pgElement.Items["Text4"].Image = Properties.Resources.note_2_16;

            pgElement.Items["Price5"].Visible = true;
            pgElement.Items["Price5"].Label = Properties.Resources.Title_Col_Price5;
            pgElement.Items["Price5"].SortOrder = 900;
            pgElement.Items["Price5"].Tag = pgElement.Items["Price5FactorString"];
            pgElement.Items["Price5"].Image = Properties.Resources.banknotes_16;

            pgElement.Items["Add5Row"].Visible = true;
            pgElement.Items["Add5Row"].Label = Properties.Resources.Title_Addition + " " + Properties.Resources.Title_Col_Price5;
            pgElement.Items["Add5Row"].SortOrder = 901;
            pgElement.Items["Add5Row"].Image = Properties.Resources.plus_5_16;

            pgElement.Items["Text5"].Visible = true;
            pgElement.Items["Text5"].Label = Properties.Resources.Title_Text + " " + Properties.Resources.Title_Col_Price5;
            pgElement.Items["Text5"].SortOrder = 902;
            pgElement.Items["Text5"].Image = Properties.Resources.note_2_16;

            pgElement.Items["Price6"].Visible = true;
            pgElement.Items["Price6"].Label = Properties.Resources.Title_Col_Price6;
            pgElement.Items["Price6"].SortOrder = 1000;
            pgElement.Items["Price6"].Tag = pgElement.Items["Price6FactorString"];
            pgElement.Items["Price6"].Image = Properties.Resources.banknotes_16;

            pgElement.Items["Add6Row"].Visible = true;
            pgElement.Items["Add6Row"].Label = Properties.Resources.Title_Addition + " " + Properties.Resources.Title_Col_Price6;
            pgElement.Items["Add6Row"].SortOrder = 1001;
            pgElement.Items["Add6Row"].Image = Properties.Resources.plus_5_16;

            pgElement.Items["Text6"].Visible = true;
            pgElement.Items["Text6"].Label = Properties.Resources.Title_Text + " " + Properties.Resources.Title_Col_Price6;
            pgElement.Items["Text6"].SortOrder = 1002;
            pgElement.Items["Text6"].Image = Properties.Resources.note_2_16;

            pgElement.PropertyGridElement.PropertyTableElement.EndUpdate();
            // Sorting resumes with the new SortOrder values, and price-group changes are handled
            // again.
            pgElement.EnableSorting = true;
            _initializing = false;
        }

        /// <summary>
        /// Vetoes grid edits that must not be stored directly, before the grid accepts them.
        /// </summary>
        private void pgElement_PropertyValueChanging(object sender, PropertyGridItemValueChangingEventArgs e)
        {
            if (e.Item.Name == "NameColumn")
            {
                // In the catalogue, renaming a single element first resolves its text variables.
                // The change is refused when any element of the project, the edited one included,
                // already has the resolved name.
                if (!_isProjectMode && _mode == ElementType.Element && (pgElement.SelectedObjects as object[]).Length == 1)
                {
                    Element el = ((pgElement.SelectedObjects as object[])[0] as Element);
                    el.TryTextVarReplacement(e.NewValue.ToString(), out string realname);

                    //gleicher Name checken
                    if (el.Project.Elements.Count((Element ele) => ele.Name == realname) > 0)
                    {
                        e.Cancel = true;
                    }
                }
            }

            // List rows change only through their dialogs or the context menu, so direct edits are
            // cancelled.
            if (e.Item.Name == "VariableList")
            {
                e.Cancel = true;
            }

            if (e.Item.Name == "ImageNames")
            {
                e.Cancel = true;
            }
            
            if (e.Item.Name == "ReferencingElements")
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Saves a finished grid edit through SaveChanges. Rows changed by dialogs or by the paste
        /// code, and the Conditions row, are skipped because those paths save on their own.
        /// </summary>
        private void pgElement_PropertyValueChanged(object sender, PropertyGridItemValueChangedEventArgs e)
        {
            if (e.Item.Name == "VariableList")
            {
                return;
            }

            if (e.Item.Name == "ImageNames")
            {
                return;
            }

            if (e.Item.Name == "ReferencingElements")
            {
                return;
            }

            if (e.Item.Name == "DescriptionNames")
            {
                return;
            }

            if (e.Item.Name == "Conditions")
            {
                return;
            }

            switch (_mode)
            {
                case ElementType.Element:
                    // Renaming an element also updates the calculation strings of the elements
                    // that reference it, before the name is saved.
                    if (e.Item.Name == "NameColumn")
                    {
                        foreach (var el in pgElement.SelectedObjects)
                        {
                            foreach (var osEl in (el as Element).ReferencingElements)
                            {
                                osEl.UpdateReferenceNameInCalcString(_currData);
                            }
                        }
                    }

                    SaveChanges(e.Item as PropertyGridItem);
                    break;

                case ElementType.ElementPosition:
                    // The grid shows IsActive, while the table stores the inverse under
                    // PosInActive. Unchecking therefore writes PosInActive = '1' through
                    // SaveChanges' bool branch.
                    if (e.Item.Name == "IsActive")
                    {
                        SaveChanges(null, "PosInActive", !(bool)((e.Item as PropertyGridItem).Value));
                    }
                    else
                    {
                        SaveChanges(e.Item as PropertyGridItem);
                    }
                    break;

                case ElementType.Position:
                    SaveChanges(e.Item as PropertyGridItem);
                    break;
            }
        }

        private void pgElement_CreateItemElement(object sender, CreatePropertyGridItemElementEventArgs e)
        {
        }

        /// <summary>
        /// Chooses the editor per row. The checks are independent, so a row matched by several of
        /// them gets the editor of the last match; a string-typed row that also has a named block
        /// below ends up with that block's editor. Drop-down sources come from the project or
        /// catalogue being edited.
        /// </summary>
        private void pgElement_EditorRequired(object sender, PropertyGridEditorRequiredEventArgs e)
        {
            // Any string row gets a text editor with an edit button that opens TextEditDlg through
            // TextEditButton_Click.
            if ((e.Item as PropertyGridItem).PropertyType.Equals(typeof(string)))
            {
                PropertyGridTextBoxEditor editor = new PropertyGridTextBoxEditor();
                AddTextEditButton(editor, e.Item.Name);
                e.Editor = editor;
            }

            if ((e.Item as PropertyGridItem).PropertyType == typeof(Addition))
            {
                PropertyGridDropDownListEditor editor = new PropertyGridDropDownListEditor();
                BaseDropDownListEditorElement element = (editor.EditorElement as BaseDropDownListEditorElement);
                element.DataSource = (_isProjectMode ? _currData.CurrentProject : _currData.CurrentCatalogue).Additions;
                AddSelectButton(element);
                e.Editor = editor;
            }

            // Numbers with a paired formula row in Tag, i.e. Factor and the price rows, are edited
            // with CalcEditor; setting EditorType instead of Editor lets the grid create it.
            if ((e.Item as PropertyGridItem).PropertyType.Equals(typeof(double)) && e.Item.Tag is PropertyGridItem)
            {
                e.EditorType = typeof(CalcEditor);
            }

            if (e.Item.Name == "UnitRow")
            {
                PropertyGridDropDownListEditor editor = new PropertyGridDropDownListEditor();
                BaseDropDownListEditorElement element = (editor.EditorElement as BaseDropDownListEditorElement);
                element.DataSource = (_isProjectMode ? _currData.CurrentProject : _currData.CurrentCatalogue).Units.OrderBy((Unit u) => u.UnitString);
                AddSelectButton(element);
                e.Editor = editor;
            }

            if (e.Item.Name == "GroupRow")
            {
                PropertyGridDropDownListEditor editor = new PropertyGridDropDownListEditor();
                BaseDropDownListEditorElement element = (editor.EditorElement as BaseDropDownListEditorElement);
                element.DataSource = (_isProjectMode ? _currData.CurrentProject : _currData.CurrentCatalogue).ElementGroups;
                AddSelectButton(element);
                e.Editor = editor;
            }

            if (e.Item.Name == "CategoryRow")
            {
                PropertyGridDropDownListEditor editor = new PropertyGridDropDownListEditor();
                BaseDropDownListEditorElement element = (editor.EditorElement as BaseDropDownListEditorElement);
                element.DataSource = (_isProjectMode ? _currData.CurrentProject : _currData.CurrentCatalogue).ElementCategories;
                AddSelectButton(element);
                e.Editor = editor;
            }

            if (e.Item.Name == "BuildingStepRow")
            {
                PropertyGridDropDownListEditor editor = new PropertyGridDropDownListEditor();
                BaseDropDownListEditorElement element = (editor.EditorElement as BaseDropDownListEditorElement);
                element.DataSource = (_isProjectMode ? _currData.CurrentProject : _currData.CurrentCatalogue).BuildingSteps;
                AddSelectButton(element);
                AddDeleteButton(element);
                e.Editor = editor;
            }

            if (e.Item.Name == "FlagRow")
            {
                PropertyGridDropDownListEditor editor = new PropertyGridDropDownListEditor();
                BaseDropDownListEditorElement element = (editor.EditorElement as BaseDropDownListEditorElement);
                AddSelectButton(element);
                AddDeleteButton(element);
                element.DataSource = (_isProjectMode ? _currData.CurrentProject : _currData.CurrentCatalogue).Flags;
                e.Editor = editor;
            }

            // Conditions get a drop-down of the link's condition list only for a single link;
            // several links share a read-only text box.
            if (e.Item.Name == "Conditions" && _mode == ElementType.ElementPosition)
            {
                if ((pgElement.SelectedObjects as object[]).Length == 1)
                {
                    PropertyGridDropDownListEditor editor = new PropertyGridDropDownListEditor();
                    editor.EditorElement.ToolTipText = "";
                    BaseDropDownListEditorElement element = (editor.EditorElement as BaseDropDownListEditorElement);
                    AddSelectButton(element);
                    element.DataSource = ((pgElement.SelectedObjects as object[])[0] as ElementHasPosition).ConditionsList;
                    e.Editor = editor;
                }
                else
                {
                    PropertyGridTextBoxEditor editor = new PropertyGridTextBoxEditor();
                    (editor.EditorElement as BaseTextBoxEditorElement).TextBoxItem.ReadOnly = true;
                    e.Editor = editor;
                }
            }

            // Referencing elements can be browsed only for one element, sorted by name; otherwise
            // the row gets no editor.
            if (e.Item.Name == "ReferencingElements")
            {
                if ((pgElement.SelectedObjects as object[]).Length == 1)
                {
                    PropertyGridDropDownListEditor editor = new PropertyGridDropDownListEditor();
                    BaseDropDownListEditorElement element = (editor.EditorElement as BaseDropDownListEditorElement);
                    AddSelectButton(element);
                    element.DataSource = ((pgElement.SelectedObjects as object[])[0] as Element).ReferencingElements.OrderBy(ele => ele.Name);
                    e.Editor = editor;
                }
                else
                {
                    e.Editor = null;
                }
            }

            // The reference row is a text editor whose button, present only when a reference
            // exists, navigates to the referenced element. The check reads the selected grid row,
            // not e.Item.
            if (e.Item.Name == "ReferenceElementRow")
            {
                PropertyGridTextBoxEditor editor = new PropertyGridTextBoxEditor();
                bool b = (pgElement.SelectedGridItem as PropertyGridItem).Value != null;
                if (b)
                {
                    AddTextEditButton(editor, e.Item.Name);
                }
                e.Editor = editor;
            }

            if (e.Item.Name == "VariableList")
            {
                PropertyGridDropDownListEditor editor = new PropertyGridDropDownListEditor();
                BaseDropDownListEditorElement element = (editor.EditorElement as BaseDropDownListEditorElement);

                // A single element lists its own variables. Several elements list only the
                // variables they share by name, and when no common list is returned the select
                // button is left out.
                switch (_mode)
                {
                    case ElementType.Element:
                        if (pgElement.SelectedObjects.Count() == 1)
                        {
                            element.DataSource = ((pgElement.SelectedObjects as object[])[0] as Element).GetVariables();
                            AddSelectButton(element);
                        }
                        else
                        {
                            var vars = (pgElement.SelectedObjects.Cast<Element>().ToList()).GetSameElementVariablesByName();
                            element.DataSource = vars;
                            if (vars != null)
                                AddSelectButton(element);
                        }
                        break;

                    // In the other modes the variable row gets no editor.
                    default:
                        editor = null;
                        break;
                }

                e.Editor = editor;
            }

            // Images can be browsed only for one element or position and are displayed by their
            // Image member; several items get no editor.
            if (e.Item.Name == "ImageNames")
            {
                switch (_mode)
                {
                    case ElementType.Element:
                        if ((pgElement.SelectedObjects as object[]).Length == 1)
                        {
                            PropertyGridDropDownListEditor element = new PropertyGridDropDownListEditor();
                            BaseDropDownListEditorElement editor = (element.EditorElement as BaseDropDownListEditorElement);
                            AddSelectButton(editor);
                            editor.DataSource = ((pgElement.SelectedObjects as object[])[0] as Element).ImageNames;
                            editor.DisplayMember = "Image";
                            e.Editor = element;
                        }
                        else
                        {
                            e.Editor = null;
                        }
                        break;

                    case ElementType.Position:
                        if ((pgElement.SelectedObjects as object[]).Length == 1)
                        {
                            PropertyGridDropDownListEditor element = new PropertyGridDropDownListEditor();
                            BaseDropDownListEditorElement editor = (element.EditorElement as BaseDropDownListEditorElement);
                            AddSelectButton(editor);
                            editor.DataSource = ((pgElement.SelectedObjects as object[])[0] as Position).ImageNames;
                            editor.DisplayMember = "Image";
                            e.Editor = element;
                        }
                        else
                        {
                            e.Editor = null;
                        }
                        break;
                }
            }

            // Descriptions open as a drop-down with a select button for one item and as a
            // read-only text box for several.
            if (e.Item.Name == "DescriptionNames")
            {
                switch (_mode)
                {
                    case ElementType.Element:
                        if ((pgElement.SelectedObjects as object[]).Length == 1)
                        {
                            PropertyGridDropDownListEditor element = new PropertyGridDropDownListEditor();
                            BaseDropDownListEditorElement editor = (element.EditorElement as BaseDropDownListEditorElement);
                            AddSelectButton(editor);
                            editor.DataSource = ((pgElement.SelectedObjects as object[])[0] as Element).DescriptionNames;
                            e.Editor = element;
                        }
                        else
                        {
                            PropertyGridTextBoxEditor editor = new PropertyGridTextBoxEditor();
                            (editor.EditorElement as BaseTextBoxEditorElement).TextBoxItem.ReadOnly = true;
                            e.Editor = editor;
                        }
                        break;

                    case ElementType.Position:
                        if ((pgElement.SelectedObjects as object[]).Length == 1)
                        {
                            PropertyGridDropDownListEditor element = new PropertyGridDropDownListEditor();
                            BaseDropDownListEditorElement editor = (element.EditorElement as BaseDropDownListEditorElement);
                            AddSelectButton(editor);
                            editor.DataSource = ((pgElement.SelectedObjects as object[])[0] as Position).DescriptionNames;
                            e.Editor = element;
                        }
                        else
                        {
                            PropertyGridTextBoxEditor editor = new PropertyGridTextBoxEditor();
                            (editor.EditorElement as BaseTextBoxEditorElement).TextBoxItem.ReadOnly = true;
                            e.Editor = editor;
                        }
                        break;
                }
            }

            if (e.Item.Name == "ProductGroup")
            {
                PropertyGridDropDownListEditor editor = new PropertyGridDropDownListEditor();
                BaseDropDownListEditorElement element = (editor.EditorElement as BaseDropDownListEditorElement);
                AddSelectButton(element);
                AddDeleteButton(element);
                element.DataSource = (_isProjectMode ? _currData.CurrentProject : _currData.CurrentCatalogue).ProductGroups;
                e.Editor = editor;
            }

            if (e.Item.Name == "ClassificationRow")
            {
                PropertyGridDropDownListEditor editor = new PropertyGridDropDownListEditor();
                BaseDropDownListEditorElement element = (editor.EditorElement as BaseDropDownListEditorElement);
                AddSelectButton(element);
                AddDeleteButton(element);
                // Classifications are listed by SortString, units above by UnitString and
                // positions below by position number.
                element.DataSource = (_isProjectMode ? _currData.CurrentProject : _currData.CurrentCatalogue).PositionClassifications.OrderBy((PositionClassification c) => c.SortString);
                e.Editor = editor;
            }

            // A link's position is picked from all positions. The button is named defaultButton so
            // a double-click clicks it, and PositionEditButton_Click then opens that position in
            // the grid.
            if (e.Item.Name == "Position" && _mode == ElementType.ElementPosition)
            {
                PropertyGridDropDownListEditor editor = new PropertyGridDropDownListEditor();
                BaseDropDownListEditorElement element = (editor.EditorElement as BaseDropDownListEditorElement);
                element.DataSource = (_isProjectMode ? _currData.CurrentProject : _currData.CurrentCatalogue).Positions.OrderBy((Position p) => p.PositionNumber);
                RadButtonElement defaultButton = new RadButtonElement();
                defaultButton.Name = "defaultButton";
                defaultButton.ShowBorder = false;
                defaultButton.Image = Properties.Resources.mode_edit_grey_18x18;
                defaultButton.StretchHorizontally = false;
                defaultButton.Click += PositionEditButton_Click;
                // It goes into the same child element as AddSelectButton uses, so
                // PositionEditButton_Click finds the editor as the button's grandparent.
                element.Children[2].Children.Add(defaultButton);
                e.Editor = editor;
            }

            if (e.Item.Name == "CurrentPriceSet")
            {
                PropertyGridDropDownListEditor editor = new PropertyGridDropDownListEditor();
                BaseDropDownListEditorElement element = (editor.EditorElement as BaseDropDownListEditorElement);
                element.DataSource = (_isProjectMode ? _currData.CurrentProject : _currData.CurrentCatalogue).PriceSets;
                AddSelectButton(element);
                e.Editor = editor;
            }
        }

        /// <summary>
        /// Stores the row name in the editor's Tag; every drop-down handler and SaveChanges read it
        /// back as the row or column name. Drop-downs are 300 wide.
        /// </summary>
        private void pgElement_EditorInitialized(object sender, PropertyGridItemEditorInitializedEventArgs e)
        {
            if (e.Editor is PropertyGridDropDownListEditor editor)
            {
                if (editor.EditorElement is BaseDropDownListEditorElement element)
                {
                    element.Tag = e.Item.Name;
                    element.DropDownWidth = 300;

                    // Lists of positions, as used by the link's Position row, open closed; every
                    // other non-empty list drops open at once.
                    if (element.Items.Count != 0)
                        if (!(element.Items.Count > 0 && element.Items[0].DataBoundItem is Position))
                            element.ShowPopup();
                }
            }

            // CalcEditor receives the data context and this control as its parent.
            if (e.Editor is CalcEditor calc)
            {
                calc.CurrentData = _currData;
                calc.ParentCtrl = this;
            }
        }

        /// <summary>
        /// Same dispatch as PgElement_ValueChanged for a drop-down's selection change, keyed on the
        /// selected entity's type and the mode, and saving with the editor's Tag as the name.
        /// Unlike that handler it only closes the popup and ends the grid edit, without ending the
        /// editor's edit or redrawing.
        /// </summary>
        private void EditorElement_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            var editorElement = sender as BaseDropDownListEditorElement;

            if (editorElement.SelectedItem == null || !editorElement.SelectedItem.IsDataBound)
                return;

            // All selected objects are targets; the entity's type below picks the setter.
            var targets = pgElement.SelectedObjects.Cast<QCDbItem>().ToList();
            object value = editorElement.SelectedItem.DataBoundItem;

            if (editorElement.SelectedItem.DataBoundItem is Unit)
            {
                switch (_mode)
                {
                    case ElementType.Element:
                        targets.ForEach(i => (i as Element).SetUnit(value as Unit));
                        break;

                    case ElementType.ElementPosition:
                        return;

                    case ElementType.Position:
                        targets.ForEach(i => (i as Position).SetUnit(value as Unit));
                        break;
                }
            }
            else if (editorElement.SelectedItem.DataBoundItem is ElementGroup)
            {
                switch (_mode)
                {
                    case ElementType.Element:
                        targets.ForEach(i => (i as Element).SetElementGroup(value as ElementGroup));
                        break;

                    default:
                        return;
                }
            }
            else if (editorElement.SelectedItem.DataBoundItem is ElementCategory)
            {
                switch (_mode)
                {
                    case ElementType.Element:
                        targets.ForEach(i => (i as Element).SetCategory(value as ElementCategory));
                        break;

                    default:
                        return;
                }
            }
            else if (editorElement.SelectedItem.DataBoundItem is Flag)
            {
                switch (_mode)
                {
                    case ElementType.Element:
                        targets.ForEach(i => (i as Element).SetFlag(value as Flag));
                        break;

                    case ElementType.ElementPosition:
                        return;

                    case ElementType.Position:
                        targets.ForEach(i => (i as Position).SetFlag(value as Flag));
                        break;
                }
            }
            else if (editorElement.SelectedItem.DataBoundItem is BuildingStep)
            {
                switch (_mode)
                {
                    case ElementType.Element:
                        return;

                    case ElementType.ElementPosition:
                        return;


                    case ElementType.Position:
                        targets.ForEach(i => (i as Position).SetBuildingStep(value as BuildingStep));
                        break;
                }
            }
            else if (editorElement.SelectedItem.DataBoundItem is ProductGroup)
            {
                switch (_mode)
                {
                    case ElementType.Position:
                        targets.ForEach(i => (i as Position).SetProductGroup(value as ProductGroup));
                        break;

                    default:
                        return;
                }
            }
            else if (editorElement.SelectedItem.DataBoundItem is Element)
            {
                switch (_mode)
                {
                    case ElementType.Element:
                        if ((((RadElement)editorElement).Tag).ToString() == "ReferencingElements")
                        {
                            targets = null;
                        }
                        break;

                    default:
                        return;
                }
            }
            else if (editorElement.SelectedItem.DataBoundItem is Position)
            {
                switch (_mode)
                {
                    case ElementType.ElementPosition:
                        if (RadMessageBox.Show(string.Format(Properties.Resources.Text_ReplaceQuestion, (targets[0] as ElementHasPosition).Position.ToString(), (value as Position).ToString()), Properties.Resources.Title_Replace, MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            targets.ForEach(i => (i as ElementHasPosition).SetPosition(value as Position));
                        }
                        else
                        {
                            return;
                        }
                        break;

                    default:
                        return;
                }
            }
            else if (editorElement.SelectedItem.DataBoundItem is Addition)
            {
                targets.ForEach(i => (i as Position).SetAddition((((RadElement)editorElement).Tag).ToString(), value as Addition));
            }
            else if (editorElement.SelectedItem.DataBoundItem is PositionClassification)
            {
                switch (_mode)
                {
                    case ElementType.Position:
                        targets.ForEach(i => (i as Position).SetClassification(value as PositionClassification));
                        break;

                    default:
                        return;
                }
            }
            else
            {
                return;
            }

            if (targets?.Count > 0)
            {
                // Saved with the editor's Tag as the name; targets is null for the
                // referencing-elements list, so nothing is saved for it.
                SaveChanges(null, (((RadElement)editorElement).Tag).ToString(), value, null, targets);
            }

            editorElement?.ClosePopup();
            pgElement.EndEdit();
        }

        /// <summary>
        /// Opens the position picked in a link's Position editor as the grid's only item, with the
        /// back button enabled to return to the link. With several links selected it does nothing.
        /// </summary>
        private void PositionEditButton_Click(object sender, EventArgs e)
        {
            if ((pgElement.SelectedObjects as object[]).Length > 1)
                return;

            // The button sits in a child of the editor element, so its grandparent is the
            // drop-down element.
            BaseDropDownListEditorElement element = (sender as RadButtonElement).Parent.Parent as BaseDropDownListEditorElement;
            List<QCDbItem> indexedItems = new List<QCDbItem>() { element.SelectedItem.DataBoundItem as Position };
            var ToArrayIndexedItems = indexedItems.ToArray();
            SetObjects(ToArrayIndexedItems, _currData, _updateHandler, true);
        }

        /// <summary>
        /// Adds an unnamed clear button next to a drop-down; having no name keeps
        /// ActivateDefaultButton from clicking it on a double-click.
        /// </summary>
        private void AddDeleteButton(PopupEditorElement element)
        {
            RadButtonElement defaultButton = new RadButtonElement() { ShowBorder = false };
            defaultButton.ToolTipText = Properties.Resources.Title_Delete;
            defaultButton.Image = Properties.Resources.delete_16x16;
            defaultButton.StretchHorizontally = false;
            defaultButton.Click += DelButton_Click;

            element.Children[2].Children.Add(defaultButton);
        }

        /// <summary>
        /// Clears the reference named by the editor's Tag on every selected item, then saves a raw
        /// SQL assignment that sets both key columns to null. SaveChanges appends such a string
        /// unchanged because it contains '=' and the name ends with Row or is ProductGroup; e.g.
        /// for elements FlagRow gives UPDATE Elements SET Flagrow_FlagID=null,
        /// FlagRow_ProjectID=null WHERE ….
        /// </summary>
        private void DelButton_Click(object sender, EventArgs e)
        {
            //element holen
            BaseDropDownListEditorElement element = (sender as RadButtonElement).Parent.Parent as BaseDropDownListEditorElement;

            if (element.Tag.ToString() == "ProductGroup")
            {
                switch (_mode)
                {
                    case ElementType.Position:
                        (pgElement.SelectedObjects.Cast<object>().ToList()).ForEach(i => (i as Position).SetProductGroup(null));
                        SaveChanges(null, element.Tag.ToString(), "ProductGroup_ProductGroupID=null, ProductGroup_ProjectID=null");
                        break;

                    default:
                        return;
                }
            }

            // Flags can be cleared on elements and positions, product group, classification and
            // building step only on positions, and the reference element only on elements. In
            // other modes the method returns before saving or reloading.
            if (element.Tag.ToString() == "FlagRow")
            {
                switch (_mode)
                {
                    case ElementType.Element:
                        (pgElement.SelectedObjects.Cast<object>().ToList()).ForEach(i => (i as Element).SetFlag(null));
                        break;

                    case ElementType.Position:
                        (pgElement.SelectedObjects.Cast<object>().ToList()).ForEach(i => (i as Position).SetFlag(null));
                        break;

                    default:
                        return;
                }

                SaveChanges(null, element.Tag.ToString(), "Flagrow_FlagID=null, FlagRow_ProjectID=null");
            }

            if (element.Tag.ToString() == "ReferenceElementRow")
            {
                switch (_mode)
                {
                    case ElementType.Element:
                        (pgElement.SelectedObjects.Cast<object>().ToList()).ForEach(i => (i as Element).SetReferenceElement(null));
                        break;

                    default:
                        return;
                }

                SaveChanges(null, element.Tag.ToString(), "ReferenceElementRow_ElementID=null, ReferenceElementRow_ProjectID=null");
            }

            if (element.Tag.ToString() == "ClassificationRow")
            {
                switch (_mode)
                {
                    case ElementType.Position:
                        (pgElement.SelectedObjects.Cast<object>().ToList()).ForEach(i => (i as Position).SetClassification(null));
                        break;

                    default:
                        return;
                }

                SaveChanges(null, element.Tag.ToString(), "ClassificationRow_PositionClassificationID=null, ClassificationRow_ProjectID=null");
            }

            if (element.Tag.ToString() == "BuildingStepRow")
            {
                switch (_mode)
                {
                    case ElementType.Position:
                        (pgElement.SelectedObjects.Cast<object>().ToList()).ForEach(i => (i as Position).SetBuildingStep(null));
                        break;

                    default:
                        return;
                }

                SaveChanges(null, element.Tag.ToString(), "BuildingStepRow_BuildingStepID=null, BuildingStepRow_ProjectID=null");
            }

            // Closes the popup and reloads, so the row shows the cleared value.
            element.ClosePopup();
            RefreshList();
        }

        /// <summary>
        /// Adds the select button into the drop-down's child element at index 2. Its name
        /// defaultButton lets a double-click open the same dialog through ActivateDefaultButton.
        /// </summary>
        private void AddSelectButton(PopupEditorElement element)
        {
            RadButtonElement defaultButton = new RadButtonElement() { ShowBorder = false };
            defaultButton.Name = "defaultButton";
            defaultButton.ToolTipText = Properties.Resources.String_Cmd_Selection;
            defaultButton.Image = Properties.Resources.list_16x16;
            defaultButton.StretchHorizontally = false;
            defaultButton.Click += SelButton_Click;

            element.Children[2].Children.Add(defaultButton);
        }

        /// <summary>
        /// Opens the dialog belonging to the row in the editor's Tag and applies its result to
        /// every selected item. Entity rows call the entity setter on each target, then SaveChanges
        /// with the chosen entity; image and description dialogs only notify _updateHandler
        /// afterwards. Cancelled dialogs change nothing, and a row without its own branch whose
        /// list holds additions falls through to the addition dialog at the end.
        /// </summary>
        private void SelButton_Click(object sender, EventArgs e)
        {
            //element holen
            BaseDropDownListEditorElement editorElement = (sender as RadButtonElement).Parent.Parent as BaseDropDownListEditorElement;
            // A separate list, so the reference branch can drop refused elements without touching
            // the selection.
            List<QCDbItem> targets = pgElement.SelectedObjects.Cast<QCDbItem>().ToList();

            if (targets.Count <= 0)
                return;

            if (((RadElement) editorElement).Tag.ToString() == "ReferenceElementRow")
            {
                // For one element the candidates exclude the element itself and every element that
                // already has a reference of its own; for several elements the whole project or
                // catalogue is offered.
                ElementListDlg ssDlg = new ElementListDlg { AllowMultiSelect = false };

                if ((pgElement.SelectedObjects as object[]).Length == 1)
                {
                    var rootEle = (pgElement.SelectedObjects as object[])[0] as Element;
                    var eles = rootEle.Project.Elements.ToList();
                    eles.Remove(rootEle);
                    eles.RemoveAll(ele => ele.ReferenceElementRow != null);
                    ssDlg.Elements = eles;
                }
                else
                {
                    ssDlg.Elements = _isProjectMode ? _currData.CurrentProject.Elements.ToList() : _currData.CurrentCatalogue.Elements.ToList();
                }
                // The dialog starts on the current reference and closes on a double-click.
                ssDlg.SelectedElement = editorElement.SelectedItem?.DataBoundItem as Element;
                ssDlg.CloseOnDoubleClick = true;
                ssDlg.ShowFactor = true;
                ssDlg.ShowGroup = true;
                ssDlg.SaveSearchString = true;

                if (ssDlg.ShowDialog() == DialogResult.OK && ssDlg.SelectedElement != null)
                {
                    foreach (Element singleEle in pgElement.SelectedObjects.ToList())
                    {
                        // SetReferenceElement reports false for elements it refuses. These are
                        // dropped from the save, a note is shown when any were dropped, and
                        // nothing is saved if none remain.
                        if (!singleEle.SetReferenceElement(ssDlg.SelectedElement))
                            targets.Remove(singleEle);
                    }
                    if ((pgElement.SelectedObjects as object[]).Length != targets.Count)
                    {
                        RadMessageBox.Show(Properties.Resources.Text_ElementIsAlreadyUsedAsReference, Properties.Resources.Title_Info, MessageBoxButtons.OK);
                    }
                    if (targets.Count <= 0)
                        return;

                    pgElement.Items["ReferenceElementRow"].BeginEdit();
                    pgElement.Items["Factor"].BeginEdit();
                    // Both the reference and the factor row are put into edit state before saving;
                    // then editing ends and the grid reloads.
                    SaveChanges(null, (((RadElement)editorElement).Tag).ToString(), ssDlg.SelectedElement, null, targets);

                    pgElement.EndEdit();
                    RefreshList();
                    return;
                }
            }

            // Shows the elements that reference this one. Selections made in that dialog are
            // passed on to the host, and cancelling asks the host to select the base element.
            if ((((RadElement)editorElement).Tag).ToString() == "ReferencingElements")
            {
                if (_mode == ElementType.Element && pgElement.SelectedObjects.Count() == 1 && ((pgElement.SelectedObjects as object[])[0] as Element).ReferencingElements.Count > 0)
                {
                    var baseEle = (pgElement.SelectedObjects as object[])[0] as Element;
                    ElementListDlg ssDlg = new ElementListDlg
                    {
                        AllowMultiSelect = false,
                        Elements = ((pgElement.SelectedObjects as object[])[0] as Element).ReferencingElements,
                        ShowFactor = true,
                        ShowGroup = true,
                        SelectedElement = null,
                        SaveSearchString = false
                    };
                    ssDlg.OnSelectionRequest += SsDlg_OnSelectionRequest;

                    if (ssDlg.ShowDialog() == DialogResult.Cancel)
                    {
                        // The base element is wrapped as a one-item list for the selection
                        // request.
                        OnSelectionRequest?.Invoke(this, new QCSelectionEventArgs(new List<QCDbItem>() { baseEle }));
                    }
                }
            }

            if ((((RadElement)editorElement).Tag).ToString() == "UnitRow")
            {
                // The unit dialog starts on the current unit. OK sets it on elements or positions,
                // saves and redraws; for links it returns without a change.
                EntityEditDlg_Unit uDlg = new EntityEditDlg_Unit(_currData, _isProjectMode ? _currData.CurrentProject : _currData.CurrentCatalogue)
                { ExitOnDoubleClick = true, SelectedEntity = editorElement.SelectedItem?.DataBoundItem as Unit };
                if (uDlg.ShowDialog() == DialogResult.OK)
                {
                    switch (_mode)
                    {
                        case ElementType.Element:
                            targets.ForEach(i => (i as Element).SetUnit(uDlg.SelectedEntity));
                            break;

                        case ElementType.Position:
                            targets.ForEach(i => (i as Position).SetUnit(uDlg.SelectedEntity));
                            break;

                        default:
                            return;
                    }

                    SaveChanges(null, (((RadElement)editorElement).Tag).ToString(), uDlg.SelectedEntity, null, targets);
                    pgElement.EndEdit();
                    pgElement.Refresh();
                    return;
                }
            }

            if ((((RadElement)editorElement).Tag).ToString() == "GroupRow")
            {
                EntityEditDlg_ElementGroup egDlg = new EntityEditDlg_ElementGroup(_currData, _isProjectMode ? _currData.CurrentProject : _currData.CurrentCatalogue)
                { ExitOnDoubleClick = true, SelectedEntity = editorElement.SelectedItem?.DataBoundItem as ElementGroup };
                if (egDlg.ShowDialog() == DialogResult.OK)
                {
                    // Group and category apply to elements only, and both reload the grid after
                    // saving.
                    targets.ForEach(i => (i as Element).SetElementGroup(egDlg.SelectedEntity));
                    SaveChanges(null, (((RadElement)editorElement).Tag).ToString(), egDlg.SelectedEntity, null, targets);
                    pgElement.EndEdit();
                    RefreshList();
                    return;
                }
            }

            if ((((RadElement)editorElement).Tag).ToString() == "CategoryRow")
            {
                CategorySearchDlg cDlg = new CategorySearchDlg(_isProjectMode ? _currData.CurrentProject : _currData.CurrentCatalogue);
                cDlg.SetSelection(editorElement.SelectedItem?.DataBoundItem as ElementCategory);
                if (cDlg.ShowDialog() == DialogResult.OK)
                {
                    targets.ForEach(i => (i as Element).SetCategory(cDlg.SelectedCategory));
                    SaveChanges(null, (((RadElement)editorElement).Tag).ToString(), cDlg.SelectedCategory, null, targets);
                    pgElement.EndEdit();
                    RefreshList();
                    return;
                }
            }

            if ((((RadElement)editorElement).Tag).ToString() == "VariableList")
            {
                switch (_mode)
                {
                    case ElementType.Element:
                        // Element names are taken before the dialog runs and passed with
                        // OnItemsChanged when the dialog reports changes; no SaveChanges follows
                        // here.
                        var eleNames = (pgElement.SelectedObjects).Cast<Element>().ToList().Select(el => el.Name).ToList();
                        string header = (pgElement.SelectedObjects as object[]).Length == 1 ? ((pgElement.SelectedObjects as object[])[0] as Element).Name : Properties.Resources.Text_Warning_EditMultipleElementVariables;
                        VariablesDlg valDDlg = new VariablesDlg(pgElement.SelectedObjects.Cast<QCDbItem>().ToList(), _currData, header);
                        valDDlg.ShowDialog();

                        if (valDDlg.SomethingChanged)
                        {
                            OnItemsChanged?.Invoke(this, new QCItemsChangedEventArgs((pgElement.SelectedObjects).Cast<QCDbItem>().ToList(), "VariableList", new List<object>(eleNames)));
                        }
                        break;

                    default:
                        return;
                }
            }

            if ((((RadElement)editorElement).Tag).ToString() == "FlagRow")
            {
                EntityEditDlg_Flag fDlg = new EntityEditDlg_Flag(_currData, _isProjectMode ? _currData.CurrentProject : _currData.CurrentCatalogue)
                { ExitOnDoubleClick = true, SelectedEntity = editorElement.SelectedItem?.DataBoundItem as Flag };
                if (fDlg.ShowDialog() == DialogResult.OK)
                {
                    switch (_mode)
                    {
                        case ElementType.Element:
                            targets.ForEach(i => (i as Element).SetFlag(fDlg.SelectedEntity));
                            break;

                        case ElementType.Position:
                            targets.ForEach(i => (i as Position).SetFlag(fDlg.SelectedEntity));
                            break;

                        default:
                            return;
                    }

                    SaveChanges(null, (((RadElement)editorElement).Tag).ToString(), fDlg.SelectedEntity, null, targets);
                    pgElement.EndEdit();
                    RefreshList();
                    return;
                }
            }

            if ((((RadElement)editorElement).Tag).ToString() == "ClassificationRow")
            {
                EntityEditDlg_PositionClassification pcDlg = new EntityEditDlg_PositionClassification(_currData, _isProjectMode ? _currData.CurrentProject : _currData.CurrentCatalogue)
                { ExitOnDoubleClick = true, SelectedEntity = editorElement.SelectedItem?.DataBoundItem as PositionClassification };
                if (pcDlg.ShowDialog() == DialogResult.OK)
                {
                    switch (_mode)
                    {
                        case ElementType.Position:
                            targets.ForEach(i => (i as Position).SetClassification(pcDlg.SelectedEntity));
                            break;

                        default:
                            return;
                    }

                    SaveChanges(null, (((RadElement)editorElement).Tag).ToString(), pcDlg.SelectedEntity, null, targets);
                    pgElement.EndEdit();
                    RefreshList();
                    return;
                }
            }

            if ((((RadElement)editorElement).Tag).ToString() == "ProductGroup")
            {
                EntityEditDlg_ProductGroup pgDlg = new EntityEditDlg_ProductGroup(_currData, _isProjectMode ? _currData.CurrentProject : _currData.CurrentCatalogue)
                { ExitOnDoubleClick = true, SelectedEntity = editorElement.SelectedItem?.DataBoundItem as ProductGroup };
                if (pgDlg.ShowDialog() == DialogResult.OK)
                {
                    switch (_mode)
                    {
                        case ElementType.Position:
                            targets.ForEach(i => (i as Position).SetProductGroup(pgDlg.SelectedEntity));
                            break;

                        default:
                            return;
                    }

                    SaveChanges(null, (((RadElement)editorElement).Tag).ToString(), pgDlg.SelectedEntity, null, targets);
                    pgElement.EndEdit();
                    RefreshList();
                    return;
                }
            }

            // The image and description dialogs work on a single item directly; afterwards the
            // edit is ended, the caller notified and the grid redrawn.
            if ((((RadElement)editorElement).Tag).ToString() == "ImageNames")
            {
                switch (_mode)
                {
                    case ElementType.Element:
                        if ((pgElement.SelectedObjects as object[]).Length != 1)
                            return;
                        Element ele = (pgElement.SelectedObjects as object[])[0] as Element;

                        ImageDlg eleDlg = new ImageDlg(_currData, ele, ele.ElementImages, false);
                        eleDlg.ShowDialog();

                        pgElement.EndEdit();
                        _updateHandler?.Invoke(this, new EventArgs());
                        pgElement.Refresh();
                        return;

                    case ElementType.Position:
                        if ((pgElement.SelectedObjects as object[]).Length != 1)
                            return;
                        Position pos = (pgElement.SelectedObjects as object[])[0] as Position;

                        ImageDlg posDlg = new ImageDlg(_currData, pos, pos.PositionImages, false);
                        posDlg.ShowDialog();

                        pgElement.EndEdit();
                        _updateHandler?.Invoke(this, new EventArgs());
                        pgElement.Refresh();
                        return;
                }
            }

            if ((((RadElement)editorElement).Tag).ToString() == "DescriptionNames")
            {
                switch (_mode)
                {
                    case ElementType.Element:
                        if ((pgElement.SelectedObjects as object[]).Length != 1)
                            return;
                        Element ele = (pgElement.SelectedObjects as object[])[0] as Element;

                        DescriptionEditDlg eleDlg = new DescriptionEditDlg(_currData);
                        eleDlg.CurrentElementRow = ele;
                        eleDlg.ShowDialog();

                        pgElement.EndEdit();
                        _updateHandler?.Invoke(this, new EventArgs());
                        pgElement.Refresh();
                        return;

                    case ElementType.Position:
                        if ((pgElement.SelectedObjects as object[]).Length != 1)
                            return;
                        Position pos = (pgElement.SelectedObjects as object[])[0] as Position;

                        DescriptionEditDlg posDlg = new DescriptionEditDlg(_currData);
                        posDlg.CurrentElementPositionRow = pos;
                        posDlg.ShowDialog();

                        pgElement.EndEdit();
                        _updateHandler?.Invoke(this, new EventArgs());
                        pgElement.Refresh();
                        return;
                }
            }

            if ((((RadElement)editorElement).Tag).ToString() == "BuildingStepRow")
            {
                EntityEditDlg_BuildingStep bDlg = new EntityEditDlg_BuildingStep(_currData, _isProjectMode ? _currData.CurrentProject : _currData.CurrentCatalogue)
                { ExitOnDoubleClick = true, SelectedEntity = editorElement.SelectedItem?.DataBoundItem as BuildingStep };
                if (bDlg.ShowDialog() == DialogResult.OK)
                {
                    switch (_mode)
                    {
                        // Building steps apply to positions only; for elements the dialog's result
                        // is discarded.
                        case ElementType.Element:
                            break;

                        case ElementType.Position:
                            targets.ForEach(i => (i as Position).SetBuildingStep(bDlg.SelectedEntity));
                            SaveChanges(null, (((RadElement)editorElement).Tag).ToString(), bDlg.SelectedEntity, null, targets);
                            pgElement.EndEdit();
                            pgElement.Refresh();
                            break;
                    }

                    return;
                }
            }

            // Conditions can be edited only when the link's element defines variables; otherwise a
            // message says so. In both cases editing ends and the grid reloads.
            if ((((RadElement)editorElement).Tag).ToString() == "Conditions")
            {
                if (_mode == ElementType.ElementPosition)
                {
                    ElementHasPosition ehp = (pgElement.SelectedObjects as object[])[0] as ElementHasPosition;
                    if (ehp != null)
                    {
                        if (ehp.Element.VariableList.Count == 0)
                        {
                            RadMessageBox.Show(Properties.Resources.Text_NoVariablesDefinedInElement);
                        }
                        else
                        {
                            VarConditionsDlg vcDlg = new VarConditionsDlg(ehp, _currData);
                            if (vcDlg.ShowDialog() == DialogResult.OK)
                            {
                                // The condition text goes through SaveChanges' plain string branch
                                // and is quoted even when it contains '=', because Conditions
                                // neither ends with Row nor is ProductGroup.
                                SaveChanges(null, "Conditions", ehp.Conditions);
                            }
                        }

                        pgElement.EndEdit();
                        pgElement.Refresh();
                        RefreshList();
                    }
                    return;
                }
            }

            // Addition rows are recognised by the data type of their list. The Tag, e.g. Add3Row,
            // tells SetAddition which addition to set and is the name saved.
            if (editorElement.Items.Count > 0 && editorElement.Items[0].DataBoundItem is Addition)
            {
                EntityEditDlg_Addition aDlg = new EntityEditDlg_Addition(_currData, _isProjectMode ? _currData.CurrentProject : _currData.CurrentCatalogue)
                { ExitOnDoubleClick = true, SelectedEntity = editorElement.SelectedItem?.DataBoundItem as Addition };
                if (aDlg.ShowDialog() == DialogResult.OK)
                {
                    switch (_mode)
                    {
                        case ElementType.Position:
                            targets.ForEach(i => (i as Position).SetAddition((((RadElement)editorElement).Tag).ToString(), aDlg.SelectedEntity));
                            break;

                        default:
                            return;
                    }

                    SaveChanges(null, (((RadElement)editorElement).Tag).ToString(), aDlg.SelectedEntity, null, targets);
                    pgElement.EndEdit();
                    RefreshList();
                    return;
                }
            }

            return;
        }

        /// <summary>
        /// Relays selection requests from the referencing-elements dialog to this control's own
        /// listeners.
        /// </summary>
        private void SsDlg_OnSelectionRequest(object source, QCSelectionEventArgs e)
        {
            OnSelectionRequest?.Invoke(this, e);
        }

        /// <summary>
        /// Adds an edit button named defaultButton to the text editor's child element at index 3,
        /// and stores the row name in the button's Tag, which TextEditButton_Click reads to choose
        /// the dialog.
        /// </summary>
        private void AddTextEditButton(PropertyGridTextBoxEditor element, string tag)
        {
            RadButtonElement defaultButton = new RadButtonElement();
            defaultButton.Name = "defaultButton";
            defaultButton.ShowBorder = false;
            defaultButton.ToolTipText = Properties.Resources.Title_Text;
            defaultButton.Image = Properties.Resources.mode_edit_grey_18x18;
            defaultButton.StretchHorizontally = false;
            defaultButton.Tag = tag;
            defaultButton.Click += TextEditButton_Click;

            element.EditorElement.Children[3].Children.Add(defaultButton);
        }

        /// <summary>
        /// Opens the text dialog for the row named in the button's Tag. For the reference row it
        /// ends the edit and asks the host to select the referenced element instead.
        /// </summary>
        private void TextEditButton_Click(object sender, EventArgs e)
        {
            //element holen
            BaseTextBoxEditorElement element = (sender as RadButtonElement).Parent.Parent as BaseTextBoxEditorElement;

            //welcher edit
            string tag = (sender as RadButtonElement).Tag.ToString();

            List<string> names = null;

            if (tag == "ReferenceElementRow")
            {
                pgElement.EndEdit();
                if ((pgElement.SelectedGridItem as PropertyGridItem).Value != null && (pgElement.SelectedGridItem as PropertyGridItem).Value is Element)
                    OnSelectionRequest?.Invoke(this, new QCSelectionEventArgs(new List<QCDbItem>() { (pgElement.SelectedGridItem as PropertyGridItem).Value as Element }));
                return;
            }

            QCDatabase.Dialogs.TextEditDlg tDlg = new QCDatabase.Dialogs.TextEditDlg(element.Text, _isProjectMode ? Globals.TheInstance.ProjectThemeColor : Globals.TheInstance.RootThemeColor);

            // For a single element, the name and note rows allow text variables and keep the old
            // values for OnItemsChanged. The name dialog also opens the variable view at start
            // and, in the catalogue, checks for names used by other elements.
            if (_mode == ElementType.Element && (pgElement.SelectedObjects as object[]).Length == 1)
            {
                if (tag == "NoteColumn")
                {
                    names = pgElement.SelectedObjects.Cast<Element>().ToList().Select(ele => ele.Note).ToList();
                    tDlg.EnableTextVariables(_currData, (pgElement.SelectedObjects as object[])[0] as Element);
                }

                if (tag == "NameColumn")
                {
                    names = pgElement.SelectedObjects.Cast<Element>().ToList().Select(ele => ele.Name).ToList();
                    tDlg.EnableTextVariables(_currData, (pgElement.SelectedObjects as object[])[0] as Element);

                    tDlg.ShowVarDialogOnStart = true;
                    if (!_isProjectMode)
                    {
                        tDlg.CheckForDuplicates(((pgElement.SelectedObjects as object[])[0] as Element).Project.Elements.Where(el => el != (pgElement.SelectedObjects as object[])[0] as Element).Select(el => el.Name).ToList());
                    }
                }
            }

            // Position short names get the length warning configured in the settings.
            if (_mode == ElementType.Position && tag == "Name")
            {
                tDlg.TextLengthWarning = Properties.QuickCalcSettings.Default.PositionNameLenghtWarn;
            }

            if (tDlg.ShowDialog() == DialogResult.OK)
            {
                // On OK the text goes both into the open editor and into the grid row's value.
                element.Text = tDlg.EditText;
                (pgElement.SelectedGridItem as PropertyGridItem).Value = tDlg.EditText;
            }

            // Listeners hear of a change whenever the dialog reports one, confirmed or not; the
            // old values go along only for element name and note.
            if (tDlg.SomethingChanged)
            {
                if (names != null)
                {
                    OnItemsChanged?.Invoke(this, new QCItemsChangedEventArgs(pgElement.SelectedObjects.Cast<QCDbItem>().ToList(), tag, new List<object>(names)));
                }
                else
                {
                    OnItemsChanged?.Invoke(this, new QCItemsChangedEventArgs(pgElement.SelectedObjects.Cast<QCDbItem>().ToList(), tag, null));
                }
            }

            pgElement.EndEdit();
        }

        /// <summary>
        /// Die änderungen werden in die entsprechende Tabelle geschrieben.
        /// </summary>
        /// <param name="change"></param>
        private void SaveChanges(PropertyGridItem change, string name = null, object newValue = null, string table = null, List<QCDbItem> targets = null)
        { 
            // With a grid row, name and value come from the row and the name is mapped to its
            // database column. Without one, the caller's name is used as is, and properties marked
            // NotMapped are not saved.
            if (change != null)
            {
                name = GetColumnName(change.Name);
                newValue = change.Value;
            }
            else
            {
                if (CheckForNotMapped(name))
                    return;
            }

            // A blank name saves nothing.
            if (string.IsNullOrWhiteSpace(name))
                return;

            //name der tabelle: 
            if (string.IsNullOrWhiteSpace(table))
            {
                // The table follows the mode. In position mode, with price-group editing on and a
                // group selected, price columns go to PriceSets instead: names starting with
                // Price, plus WageAvarage and WageAvarageFactorString. So Price3 goes to PriceSets
                // while Text3 stays in Positions.
                switch (_mode)
                {
                    case ElementType.Element:
                        table = "Elements";
                        break;


                    case ElementType.ElementPosition:
                        table = "ElementHasPositions";
                        break;

                    case ElementType.Position:
                        table = "Positions";

                        if (_currData.PositionEditMode && ddlPriceGroup.SelectedValue is PriceGroup)
                        {
                            if (name.StartsWith("Price") || name.Equals("WageAvarage") || name.Equals("WageAvarageFactorString"))
                            {
                                table = "PriceSets";
                            }
                        }
                        break;
                }
            }

            if (string.IsNullOrWhiteSpace(table))
                return;

            string SQLString = "UPDATE " + table + " SET ";

            // The SET clause is chosen by case. A plain grid value is formatted by GetStringValue
            // and quoted; a string with '=' for a Row or ProductGroup name is a ready assignment
            // from DelButton_Click; an entity gives its foreign-key assignment; a caller's string
            // or bool is quoted, a bool as '1' or '0'. Anything else, such as null, saves nothing.
            if (!name.EndsWith("Row") && !(newValue is QCDbItem) && change != null)
            {
                // Single quotes are doubled inside the literal, e.g. the name Wall's is written as
                // 'Wall''s'.
                SQLString = SQLString + name + " = '" + (GetStringValue(change) ?? "").Replace("'", "''") + "' ";
            }
            else if (newValue is string cv && cv.Contains("=") && (name.EndsWith("Row") || name == "ProductGroup"))
            {
                // The assignment string is appended as it stands, without a column name of its
                // own.
                SQLString += cv;
            }
            else if (newValue is QCDbItem)
            {
                // The entity builds the assignment for the given name itself.
                SQLString += (newValue as QCDbItem).GetForeignSQL(name);
            }
            else if (newValue is string sv)
            {
                SQLString = SQLString + name + " = '" + sv.Replace("'", "''") + "' ";
            }
            else if (newValue is bool bv)
            {
                SQLString = SQLString + name + " = '" + (bv ? "1" : "0") + "' ";
            }
            else
            {
                return;
            }

            // Every statement is limited to the project or catalogue being edited, then to the
            // target IDs.
            SQLString += " WHERE ProjectID = '" + (_isProjectMode ? _currData.CurrentProject.ProjectID : _currData.CurrentCatalogue.ProjectID).ToString() + "' ";
            // Targets default to the whole selection; callers pass a reduced list when some items
            // were refused.
            if (targets == null)
            {
                targets = pgElement.SelectedObjects.Cast<QCDbItem>().ToList();
            }

            // An empty target list saves nothing.
            if (targets.Count == 0)
                return;

            switch (_mode)
            {
                case ElementType.Element:
                    // Changing an element's factor also stores its referencing elements through
                    // UpdateEntitiesInDb before the UPDATE runs.
                    if (name == "Factor")
                    {
                        List<Element> eles = new List<Element>();
                        foreach (var ele in targets)
                        {
                            eles.AddRange((ele as Element).ReferencingElements);
                        }
                        _currData.UpdateEntitiesInDb(eles, _isProjectMode ? _currData.CurrentProject : _currData.CurrentCatalogue);
                    }

                    // IDs are quoted and joined, e.g. two elements give AND ElementID IN
                    // ('id1','id2').
                    SQLString = SQLString + " AND ElementID IN (" + string.Join(",", targets.Select(e => "'" + (e as Element).ElementID.ToString() + "'")) + ")";
                    break;


                case ElementType.Position:
                    // Price sets are matched by the selected group's ID and project and by the
                    // positions' project and IDs, so only that group's sets change.
                    if (table.Equals("PriceSets"))
                    {
                        SQLString = SQLString + " AND PriceGroup_PriceGroupID = '" + (ddlPriceGroup.SelectedValue as PriceGroup).PriceGroupID.ToString() + "' ";
                        SQLString = SQLString + " AND PriceGroup_ProjectID = '" + (ddlPriceGroup.SelectedValue as PriceGroup).ProjectID.ToString() + "' ";
                        SQLString = SQLString + " AND Position_ProjectID = '" + (ddlPriceGroup.SelectedValue as PriceGroup).ProjectID.ToString() + "' ";
                        SQLString = SQLString + " AND Position_PositionID IN (" + string.Join(",", targets.Select(e => "'" + (e as Position).PositionID.ToString() + "'")) + ")";
                    }
                    else
                    {
                        SQLString = SQLString + " AND PositionID IN (" + string.Join(",", targets.Select(e => "'" + (e as Position).PositionID.ToString() + "'")) + ")";
                    }
                    break;


                case ElementType.ElementPosition:
                    SQLString = SQLString + " AND ElementHasPositionID IN (" + string.Join(",", targets.Select(e => "'" + (e as ElementHasPosition).ElementHasPositionID.ToString() + "'")) + ")";
                    break;
            }

            // ExecuteSQL also receives the project and the targets; the caller is notified after
            // each completed save.
            _currData.ExecuteSQL(SQLString, _isProjectMode ? _currData.CurrentProject : _currData.CurrentCatalogue, targets);
            _updateHandler?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Formatiert den Wert gleichmäßig und richtig in den double englische Schreibweise.
        /// </summary>
        /// <param name="item">Property-Griditem</param>
        /// <returns>Double als String passend für die DB.</returns>
        private string GetStringValue(PropertyGridItem item)
        {
            // Bools become 1 or 0 (null counts as 0), dates use yyyy-MM-dd HH:mm:ss.fff, and
            // doubles use the current culture's text with commas turned into dots, so 12,5 becomes
            // 12.5. Other types use the grid's formatted value, and a null row gives an empty
            // string.
            var strValue = "";

            if (item == null)
                return strValue;

            if (item.PropertyType.Name == "Boolean")
            {
                strValue = (item.Value as bool?) == true ? "1" : "0";
            }
            else if (item.PropertyType.Name == "DateTime")
            {
                strValue = ((DateTime)item.Value).ToString("yyyy-MM-dd HH:mm:ss.fff");
            }
            else if (item.PropertyType == typeof(double))
            {
                strValue = ((double)item.Value).ToString().Replace(',', '.');
            }
            else
            {
                strValue = item.FormattedValue;
            }

            return strValue;
        }

        /// <summary>
        /// Maps a property name to its column name through the Column attribute on the mode's
        /// entity type. Properties without it, and unknown modes, keep their own name.
        /// </summary>
        private string GetColumnName(string propName)
        {
            Type t;

            switch (_mode)
            {
                case ElementType.Element:
                    t = typeof(Element);
                    break;

                case ElementType.Position:
                    t = typeof(Position);
                    break;

                case ElementType.ElementPosition:
                    t = typeof(ElementHasPosition);
                    break;

                default:
                    return propName;
            }

            // The attribute is found by its type name, then cast to the DataAnnotations
            // ColumnAttribute to read its Name.
            var columnAttr = t.GetProperty(propName).GetCustomAttributes(false).FirstOrDefault((a) => a?.GetType().Name == "ColumnAttribute");

            if (columnAttr != null && columnAttr is System.ComponentModel.DataAnnotations.Schema.ColumnAttribute attr)
            {                
                return attr.Name;
            }

            return propName;
        }

        /// <summary>
        /// Reports true when the property of the mode's entity type carries NotMapped, or when the
        /// mode is unknown; SaveChanges then skips the save.
        /// </summary>
        private bool CheckForNotMapped(string propName)
        {
            Type t;

            switch (_mode)
            {
                case ElementType.Element:
                    t = typeof(Element);
                    break;

                case ElementType.Position:
                    t = typeof(Position);
                    break;

                case ElementType.ElementPosition:
                    t = typeof(ElementHasPosition);
                    break;

                default:
                    return true;
            }

            var columnAttr = t.GetProperty(propName).GetCustomAttributes(false).FirstOrDefault((a) => a?.GetType().Name == "NotMappedAttribute");
            if (columnAttr != null && columnAttr is System.ComponentModel.DataAnnotations.Schema.NotMappedAttribute attr)
            {
                return true;
            }

            return false;
        }

        private void pgElement_Edited(object sender, PropertyGridItemEditedEventArgs e)
        {
        }

        /// <summary>
        /// Reloads the previous selection with the back button disabled. Because SetObjects rotates
        /// the history, the items just left become the new _lastItems.
        /// </summary>
        private void btBack_Click(object sender, EventArgs e)
        {
            if (_lastItems != null && _lastItems.Length != 0)
            {
                SetObjects(_lastItems, _lastCurrData, _lastUpdateHandler, false);
            }
        }

        private void cbEditPositionPriceGroups_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows or hides the price-group bar and moves the grid. With the bar shown the grid
        /// starts at 40 with height Height - 43, and hidden at 10 with Height - 13. In both cases
        /// its bottom ends 3 above the control's bottom, shifted down by 30 when the bar is shown.
        /// </summary>
        private void SwitchPositionToolbar(bool on)
        {
            // Nothing changes when the bar is already in the requested state, so repeated calls do
            // not move the grid again.
            if (panelPriceGroupSelector.Visible == on) //muss nichts geändert werden?
                return;

            panelPriceGroupSelector.Visible = on;
            pgElement.Top = on ? 40 : 10;
            pgElement.Height = on ? this.Height - 43 : this.Height - 13;
        }

        /// <summary>
        /// Switches which price set the price rows edit. It is ignored while
        /// UpdatePositionProperties fills the list and outside position mode.
        /// </summary>
        private void DdlPriceGroup_SelectedItemChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (_initializing || _mode != ElementType.Position)
                return;

            SetObjects((List<QCDbItem>)null, _currData, _updateHandler);
            // The null call just stored the shown positions in _lastItems. Each gets the price set
            // of the chosen group, or none for the default entry, and the positions are then
            // loaded again with back enabled.
            _lastItems.ToList().ForEach(i => (i as Position).EditPriceSet = ddlPriceGroup.SelectedValue is PriceGroup ? (i as Position).GetPriceSet(ddlPriceGroup.SelectedValue as PriceGroup) : null);
            SetObjects(_lastItems, _currData, _updateHandler, true);
        }

        /// <summary>
        /// Deletes the selected group's price sets for all selected positions after confirmation.
        /// Nothing happens without a selected group or without selected positions.
        /// </summary>
        private void BtRemovePriceGroup_Click(object sender, EventArgs e)
        {
            if (!(ddlPriceGroup.SelectedValue is PriceGroup) || (pgElement.SelectedObjects as object[]).Length == 0)
                return;

            if (RadMessageBox.Show(string.Format(Properties.Resources.Text_ReallyDelete, (ddlPriceGroup.SelectedValue as PriceGroup).Name), Properties.Resources.Title_Delete, MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            foreach (Position p in (pgElement.SelectedObjects as object[]))
            {
                // Each set is removed from the position, project and group collections, and the
                // position's EditPriceSet is cleared.
                PriceSet ps = p.GetPriceSet(ddlPriceGroup.SelectedValue as PriceGroup);
                p.PositionsPrices.Remove(ps);
                p.Project.PriceSets.Remove(ps);
                (ddlPriceGroup.SelectedValue as PriceGroup).PriceSets.Remove(ps);
                p.EditPriceSet = null;
            }

            // One DELETE then removes the sets in the database, filtered by project, group and
            // position IDs; ExecuteSQL gets no targets here.
            string SQLString = "DELETE FROM PriceSets WHERE ProjectID = '" + (_isProjectMode ? _currData.CurrentProject.ProjectID : _currData.CurrentCatalogue.ProjectID).ToString() + "' ";
            SQLString = SQLString + " AND PriceGroup_PriceGroupID = '" + (ddlPriceGroup.SelectedValue as PriceGroup).PriceGroupID.ToString() + "' ";
            SQLString = SQLString + " AND PriceGroup_ProjectID = '" + (_isProjectMode ? _currData.CurrentProject.ProjectID : _currData.CurrentCatalogue.ProjectID).ToString() + "' ";
            SQLString = SQLString + " AND Position_ProjectID = '" + (_isProjectMode ? _currData.CurrentProject.ProjectID : _currData.CurrentCatalogue.ProjectID).ToString() + "' ";
            SQLString = SQLString + " AND Position_PositionID IN (" + string.Join(",", (pgElement.SelectedObjects as object[]).Select(o => "'" + (o as Position).PositionID.ToString() + "'")) + ") ";
            _currData.ExecuteSQL(SQLString, _isProjectMode ? _currData.CurrentProject : _currData.CurrentCatalogue, null);
            RefreshList();
        }

        /// <summary>
        /// Lets the user pick a price group from the first selected position's project and gives
        /// each selected position a price set for it, which becomes its EditPriceSet.
        /// </summary>
        private void BtSelectPriceGroup_Click(object sender, EventArgs e)
        {
            EntityEditDlg_PriceGroup pgDlg = new EntityEditDlg_PriceGroup(_currData, ((pgElement.SelectedObjects as object[])[0] as Position)?.Project)
            { SelectedEntity = ddlPriceGroup.SelectedItem?.DataBoundItem as PriceGroup, ExitOnDoubleClick = true };
            if (pgDlg.ShowDialog() == DialogResult.OK)
            {
                foreach (Position p in (pgElement.SelectedObjects as object[]))
                {
                    // When the out flag comes back true, the set is added to the database; the
                    // grid reloads after all positions are done.
                    p.EditPriceSet = p.GetOrAddPriceSet(pgDlg.SelectedEntity, out bool fast);
                    if (fast)
                    {
                        _currData.AddEntityToDb<PriceSet>(p.EditPriceSet, p.Project);
                    }
                }
                RefreshList();
            }
        }

        /// <summary>
        /// One assignment copies the checkbox state to PositionEditMode and enables or disables the
        /// drop-down and both price-group buttons. The reload follows, and SaveChanges then routes
        /// price columns according to the new mode.
        /// </summary>
        private void CbEditPositionPriceGroups_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            _currData.PositionEditMode = ddlPriceGroup.Enabled = btRemovePriceGroup.Enabled = btSelectPriceGroup.Enabled = cbEditPositionPriceGroups.Checked;
            RefreshList();
        }
    }
}
