using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System.Drawing;
using System.Threading;
using System.IO;

namespace QuickCalc
{
    /// <summary>
    /// Tooltip texts live in one shared XML file, and each lookup that finds no entry adds a blank
    /// one to it, so translators can fill in text per form, control and language.
    /// </summary>
    public static class FormExtenstions
    {
        /// <summary>
        /// Stays null when the file cannot be read or parsed; every public entry point then returns
        /// early or hands back an empty tooltip.
        /// </summary>
        static XDocument _tooltipDocument;
        /// <summary>
        /// Two-letter ISO code of the UI culture, such as "en" or "de". It is used as an XML
        /// element name, so each language gets its own child element under a tooltip.
        /// </summary>
        static string _language;

        /// <summary>
        /// Walks every control on the form, filling tooltips and adding blank entries for missing
        /// ones. It then rewrites the file so those entries persist even when no single lookup
        /// saved them.
        /// </summary>
        public static void LoadToolTips(this Form form, bool reload = false)
        {
            //Load the tooltip XML Document
            InitializeToolTips(reload);

            // A null document means the file could not be loaded, so no controls are touched and
            // nothing is saved.
            if (_tooltipDocument == null)
                return;

            //Loop through the controls on the form adding the tooltips to each control
            foreach (Control c in form.Controls)
            {
                // The form's Name is the lookup key, so two forms with the same Name share tooltip
                // entries.
                SetToolTip(form.Name, c);
            }
            _tooltipDocument.Save(Globals.TheInstance.CommonAppDataDirectory + @"\" + "tooltips.xml");
        }

        /// <summary>
        /// Same as the Form overload, for a container such as a user control. The caller supplies
        /// the form name so entries match those of the hosting form.
        /// </summary>
        public static void LoadToolTips(this Control control, string formName, bool reload = false)
        {
            //Load the tooltip XML Document
            InitializeToolTips(reload);

            if (_tooltipDocument == null)
                return;

            //Loop through the controls on the form adding the tooltips to each control
            foreach (Control c in control.Controls)
            {
                SetToolTip(formName, c);
            }
            _tooltipDocument.Save(Globals.TheInstance.CommonAppDataDirectory + @"\" + "tooltips.xml");
        }

        /// <summary>
        /// Loads the language and document once and reuses them on later calls. Passing reload
        /// re-reads both, so a changed UI culture or an edited file takes effect.
        /// </summary>
        private static void InitializeToolTips(bool reload = false)
        {
            // Trace messages go through Globals; nothing here depends on whether tracing is
            // enabled.
            Globals.TheInstance.SendOptionalTraceMsg("Entering ToolTip Initialization");

            //If the language isn't set yet or we are reloading the tooltips
            if (string.IsNullOrWhiteSpace(_language) | reload)
            {
                //Read the language of the current UI culture
                _language = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            }
            // The non-short-circuit | still yields a plain OR here because both operands are
            // simple bools with no side effects.
            Globals.TheInstance.SendOptionalTraceMsg("Language: " + _language);

            // If the Tooltip Document is null it needs to be loaded or if we are reloading them
            if (_tooltipDocument == null | reload)
            {
                //Using a try/catch block here because the tooltips are optional
                try
                {
                    //Load the Tooltip XML Document from the Common App Data Directory (Shared by users of the OS)
                    if (!File.Exists(Globals.TheInstance.CommonAppDataDirectory + @"\" + "tooltips.xml"))
                    {
                        // With no file yet, the run starts from an empty root. The first Save then
                        // creates the file with entries for every control visited.
                        _tooltipDocument = XDocument.Parse("<ToolTips></ToolTips>");
                    }
                    else
                    {
                        // A malformed file throws here, and the catch below leaves
                        // _tooltipDocument as it was. On first load that is null, and tooltips are
                        // off.
                        _tooltipDocument = XDocument.Load(Globals.TheInstance.CommonAppDataDirectory + @"\" + "tooltips.xml");
                    }
                }
                catch
                {
                    //This means you can't read or locate the file
                }
            }
        }

        /// <summary>
        /// Recurses through the child controls first and then sets the tooltip on this control. A
        /// control can match more than one of the type checks below, for example a subclass, and
        /// each match writes its own entry.
        /// </summary>
        private static void SetToolTip(string formName, Control ctrl)
        {
            //If this is a custom calculator text box break out
            if(ctrl.GetType().Name == "CalcTextBox")
            {
                // This type is matched by name, so its children get no tooltips either.
                return;
            }

            // One failing control is logged and skipped, so the remaining siblings still get their
            // tooltips.
            try
            {
                //Check to see if it has child controls
                foreach (Control c in ctrl.Controls)
                {
                    SetToolTip(formName, c);
                }

                //Check here for a group box and set the tooltip
                if (ctrl is RadGroupBox)
                {
                    (ctrl as RadGroupBox).GroupBoxElement.ToolTipText = 
                        GetToolTip(formName, (ctrl as RadGroupBox).Name, (ctrl as RadGroupBox).Text, "GroupBox");
                }

                //Check here for a label box and set the tooltip
                if (ctrl is RadLabel)
                {
                    (ctrl as RadLabel).LabelElement.ToolTipText = GetToolTip(formName, (ctrl as RadLabel).Name, (ctrl as RadLabel).Text, "Label");
                }

                //Check here for a text box and set the tooltip
                if (ctrl is RadTextBox)
                {
                    (ctrl as RadTextBox).TextBoxElement.ToolTipText = GetToolTip(formName, (ctrl as RadTextBox).Name, "", "TextBox");
                }

                //Check here for a text box control and set the tooltip
                if (ctrl is RadTextBoxControl)
                {
                    (ctrl as RadTextBoxControl).TextBoxElement.ToolTipText = GetToolTip(formName, (ctrl as RadTextBoxControl).Name, "", "TextBox");
                }

                //Check here for a command button and set the tooltip
                if (ctrl is RadButton)
                {
                    (ctrl as RadButton).ButtonElement.ToolTipText = GetToolTip(formName, (ctrl as RadButton).Name, (ctrl as RadButton).Text, "Button");
                }

                //Check here for a check box and set the tooltip
                if (ctrl is RadCheckBox)
                {
                    (ctrl as RadCheckBox).ButtonElement.ToolTipText = GetToolTip(formName, (ctrl as RadCheckBox).Name, (ctrl as RadCheckBox).Text, "CheckBox");
                }

                //Check here for a radio button and set the tooltip
                if (ctrl is RadRadioButton)
                {
                    (ctrl as RadRadioButton).ButtonElement.ToolTipText = GetToolTip(formName, (ctrl as RadRadioButton).Name, (ctrl as RadRadioButton).Text, "RadioButton");
                }

                //Check here for a drop down list and set the tooltip
                if (ctrl is RadDropDownList)
                {
                    (ctrl as RadDropDownList).DropDownListElement.ToolTipText = GetToolTip(formName, (ctrl as RadDropDownList).Name, (ctrl as RadDropDownList).Text, "DropDwonList");
                }

                // The items of the drop-down are looked up under the same form, each by its own
                // item name.
                if (ctrl is RadDropDownButton)
                {
                    (ctrl as RadDropDownButton).DropDownButtonElement.ToolTipText = 
                        GetToolTip(formName, (ctrl as RadDropDownButton).Name, (ctrl as RadDropDownButton).Text, "DropDownButton");
                    foreach (RadItem item in (ctrl as RadDropDownButton).Items)
                    {
                        item.ToolTipText = GetToolTip(formName, item.Name, item.Text, "DropDownButtonItem");
                    }
                }

                // This repeats the lookup above for the same control, so it only re-reads the
                // entry already created.
                if (ctrl is RadDropDownButton)
                {
                    (ctrl as RadDropDownButton).DropDownButtonElement.ToolTipText = 
                        GetToolTip(formName, (ctrl as RadDropDownButton).Name, (ctrl as RadDropDownButton).Text, "DropDownButton");
                }

                // Only button groups inside ribbon groups are handled; other ribbon items get no
                // tooltip.
                if (ctrl is RadRibbonBar)
                {
                    foreach (RibbonTab tab in (ctrl as RadRibbonBar).CommandTabs)
                    {
                        foreach (RadRibbonBarGroup itemGrp in tab.Items)
                        {
                            foreach (RadItem item in itemGrp.Items)
                            {
                                // Button groups can nest, so the helper recurses into inner
                                // groups.
                                if (item is RadRibbonBarButtonGroup)
                                {
                                    SetRibbonBarButtonGroupToolTip(item as RadRibbonBarButtonGroup, formName);
                                }
                            }
                        }
                    }
                }

                // Only the label elements of a status strip get tooltips.
                if(ctrl is RadStatusStrip)
                {
                    foreach (RadItem item in (ctrl as RadStatusStrip).Items)
                    {
                        if(item is RadLabelElement)
                        {
                            (item as RadLabelElement).ToolTipText = 
                                GetToolTip(formName, (item as RadLabelElement).Name, (item as RadLabelElement).Text, "Label");
                        }
                    }
                }
            }
            catch (Exception Error)
            {
                Globals.TheInstance.LogException(Error, "Error Setting tooltip for " + ctrl.Name, true);
            }
        }

        /// <summary>
        /// Tests the element types in order and gives each item at most one tooltip. Put a subclass
        /// above its base type, or the base branch takes it first.
        /// </summary>
        private static void SetRibbonBarButtonGroupToolTip(RadRibbonBarButtonGroup btGrp, string formName)
        {
            //Loop through the items on the ribbon bar button group
            foreach (RadItem item in btGrp.Items)
            {
                //Check for Check Button and set the tooltip
                if (item is RadCheckBoxElement)
                {
                    (item as RadCheckBoxElement).ToolTipText = GetToolTip(formName, (item as RadCheckBoxElement).Name, (item as RadCheckBoxElement).Text, "CheckBox");
                }

                //Check for a regular button and set the tooltip
                else if (item is RadButtonElement)
                {
                    (item as RadButtonElement).ToolTipText = GetToolTip(formName, (item as RadButtonElement).Name, (item as RadButtonElement).Text, "Button");
                }

                //Check for a RadTextBoxElememnt and set the tooltip
                else if (item is RadTextBoxElement)
                {
                    (item as RadTextBoxElement).ToolTipText = GetToolTip(formName, (item as RadTextBoxElement).Name, (item as RadTextBoxElement).Text, "TextBox");
                }

                //Check for a RadLabelElement and set the tooltip
                else if (item is RadLabelElement)
                {
                    (item as RadLabelElement).ToolTipText = GetToolTip(formName, (item as RadLabelElement).Name, (item as RadLabelElement).Text, "Label");
                }

                //If theitem is a RadRibbonButtonGroup call the function recursively
                else if (item is RadRibbonBarButtonGroup)
                {
                    SetRibbonBarButtonGroupToolTip(item as RadRibbonBarButtonGroup, formName);
                }
            }
        }

        /// <summary>
        /// A null form returns an empty tooltip rather than throwing.
        /// </summary>
        public static string GetToolTip(this Form form, string ctrlName, string curText, string ctrlType, bool ignoreDisableTooltips = false)
        {
            if (form != null) return GetToolTip(form.Name, ctrlName, curText, ctrlType, ignoreDisableTooltips);

            return "";
        }

        /// <summary>
        /// Returns the text for the current language, or an empty string. A missing ToolTip entry
        /// or language child is created blank and saved at once. Type and Text are written only for
        /// a display hint when a new entry is made.
        /// </summary>
        public static string GetToolTip(string formName, string ctrlName, string curText, string ctrlType, bool ignoreDisableTooltips = false)
        {
            //If the App_DisableToolTips setting is true then exit and return empty string
            if(Properties.QuickCalcSettings.Default.App_DisableToolTips && !ignoreDisableTooltips)
                return "";

            // Any exception is swallowed, and the method returns an empty string. That covers a
            // null document, an entry without a Form or Name attribute, or a language code that is
            // not a valid XML name.
            XElement window;
            XElement element;
            XElement toolTips;
            XElement tip;

            //Using a try/catch block here because the tooltips are optional
            try
            {
                //Get the XElement that has the sub element
                window = _tooltipDocument.Descendants().FirstOrDefault(d =>
                    d.Name == "ToolTip" && d.Attribute("Form").Value == formName && d.Attribute("Name").Value == ctrlName);

                //If window doesn't exist yet
                if (window == null)
                {
                    //Find the main element
                    toolTips = _tooltipDocument.Descendants().FirstOrDefault(d => d.Name == "ToolTips");

                    //Create a new child element to the end of it.
                    window = new XElement("ToolTip");

                    //Set the attributes
                    window.Add(new XAttribute("Form", formName));
                    // Form and Name together identify the entry; FirstOrDefault takes the first
                    // match, so later duplicates are ignored.
                    window.Add(new XAttribute("Name", ctrlName));

                    //Create the type of control element with its child text element
                    element = new XElement("Type");
                    // Type and Text are informational only; lookups read only the language child.
                    element.Value = ctrlType;
                    window.Add(element);

                    //Create the original text element
                    element = new XElement("Text");
                    element.Value = curText;
                    window.Add(element);

                    //Create the default lang element with empty text
                    element = new XElement(_language);
                    // A blank language element marks an untranslated tip, and its empty value
                    // comes back as an empty tooltip.
                    element.Value = "";
                    window.Add(element);

                    //Add the new element
                    toolTips.Add(window);

                    //Save the tooltips
                    _tooltipDocument.Save(Globals.TheInstance.CommonAppDataDirectory + @"\" + "tooltips.xml");
                }
                else
                {
                    //Look through the child items trying to find the language specified
                    tip = window.Descendants().FirstOrDefault(d => d.Name == _language);

                    //If found return it
                    if (tip != null)
                        return tip.Value;

                    //Create a new element for the specified language with empty Text
                    element = new XElement(_language);
                    // An existing entry gains a blank child for a language seen for the first
                    // time.
                    element.Value = "";

                    //Add the element
                    window.Add(element);

                    //Save the tooltips
                    _tooltipDocument.Save(Globals.TheInstance.CommonAppDataDirectory + @"\" + "tooltips.xml");
                }
            }
            catch { }

            //Return empty string if it doesn't exist
            return "";
        }

        /// <summary>
        /// Copies any tooltip set on the root element down to the inner element and turns on item
        /// tooltips, so the text shows when the pointer is over the element.
        /// </summary>
        public static void FixToolTips(this RadForm form)
        {
            FixToolTips(form.Controls);
        }

        /// <summary>
        /// Depth first, so nested buttons and labels inside panels are handled too.
        /// </summary>
        private static void FixToolTips(this Control.ControlCollection cc)
        {
            foreach (Control c in cc)
            {
                if (c.Controls != null && c.Controls.Count > 0)
                {
                    FixToolTips(c.Controls);
                }

                if (c is RadButton)
                {
                    (c as RadButton).ButtonElement.ToolTipText = (c as RadButton).RootElement.ToolTipText;
                    (c as RadButton).ShowItemToolTips = true;
                }
                else if (c is RadToggleButton)
                {
                    (c as RadToggleButton).ButtonElement.ToolTipText = (c as RadToggleButton).RootElement.ToolTipText;
                    (c as RadToggleButton).ShowItemToolTips = true;
                }
                else if (c is RadLabel)
                {
                    (c as RadLabel).LabelElement.ToolTipText = (c as RadLabel).RootElement.ToolTipText;
                    (c as RadLabel).ShowItemToolTips = true;
                }
            }
        }

        /// <summary>
        /// Converts a client point to coordinates relative to the screen holding the control. For
        /// example, a screen point of (2000, 100) on a monitor at X 1920 gives (80, 100).
        /// </summary>
        public static Point PointToCurrentScreen(this Control self, Point location)
        {
            var bounds = Screen.FromControl(self).Bounds;
            var point = self.PointToScreen(location);

            return new Point(point.X - bounds.X, point.Y - bounds.Y);
        }

        /// <summary>
        /// Searches nested controls. When zero or several controls carry that name, the result is
        /// an empty string. An item name on a non-split button also gives an empty string, and an
        /// item not found gives null.
        /// </summary>
        public static string GetControlText(this Form form, string ctrlName, string itemName = "")
        {
            var controls = form.Controls.Find(ctrlName, true);

            if (controls.Length == 1)
            {
                if (string.IsNullOrWhiteSpace(itemName))
                    return controls[0].Text;

                if (controls[0] is RadSplitButton tSbtn)
                {
                    //Get the button
                    var btn = tSbtn.Items.FirstOrDefault(i => i.Name == itemName);
                    return btn?.Text;
                }
            }

            return "";
        }

        /// <summary>
        /// Returns the tooltip of the first matching type. The split-button branch runs only when
        /// an item name is given, and an empty string means the name was not unique or the type is
        /// unsupported.
        /// </summary>
        public static string GetControlToolTipText(this Form form, string ctrlName, string itemName = "")
        {
            var controls = form.Controls.Find(ctrlName, true);

            if (controls.Length == 1)
            {
                if (controls[0] is RadCheckBox tCheckBox)
                {
                    return tCheckBox.ButtonElement.ToolTipText;
                }

                if (!string.IsNullOrWhiteSpace(itemName) && controls[0] is RadSplitButton tSbtn)
                {
                    //Get the button
                    var btn = tSbtn.Items.FirstOrDefault(i => i.Name == itemName);
                    return btn?.ToolTipText;
                }

                if (controls[0] is RadDropDownList tDdl)
                {
                    return tDdl.DropDownListElement.ToolTipText;
                }

                if (controls[0] is RadButton tBtn)
                {
                    return tBtn.ButtonElement.ToolTipText;
                }
            }

            return "";
        }
    }
}
