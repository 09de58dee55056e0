/*
 * Loads Telerik report templates from the shared Templates folder and keeps their styles and
 * parameters in step with database records. RefreshTemplates fills a static list of QCReport
 * objects sorted by document name, and the project and catalogue subsets are derived from it
 * lazily and dropped on every refresh. The import methods match each template's style rules and
 * parameters to stored PrintStyle and PrintParameter entries by case-insensitive name. A missing
 * entry is created from the template, and an existing one either takes the template's value or
 * pushes its stored value back into the loaded report.
 */
using QCDatabase;
using QCDatabase.Entities;
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.XmlSerialization;
using static System.IO.Directory;
using static System.IO.Path;

namespace QuickCalc
    {
    public static class QCReportHelper
        {
        #region Report Loader
        /// <summary>
        /// Caches shared by every caller; a null field means the list is rebuilt on its next read.
        /// </summary>
        static List<QCReport> _AllTemplates;
        static List<QCReport> _ProjectTemplates;
        static List<QCReport> _CatalogueTemplates;

        /// <summary>
        /// The first read triggers a full scan. Later reads return the same list instance until
        /// RefreshTemplates runs again, so callers that modify the list change the cache.
        /// </summary>
        public static List<QCReport> AllTemplates
            {
            get
                {
                if(_AllTemplates == null)
                    {
                    RefreshTemplates();
                    }
                return _AllTemplates;
                }
            }

        /// <summary>
        /// Replaces the earlier list rather than merging into it, and every call reads and
        /// deserializes all templates again.
        /// </summary>
        public static void RefreshTemplates()
            {
            _AllTemplates = new List<QCReport>();

            String path = Globals.TheInstance.CommonAppDataDirectory + "\\Templates\\";
            // On first use the folder gets the templates shipped beside the program.
            if(!Exists(path))
                {
                // The shipped list is read before the target folder is created. Copying happens
                // only when the folder is missing, so an existing folder, even an empty one, never
                // receives shipped templates.
                String[] shipped = GetFiles(Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates"), "*.trdx");
                CreateDirectory(path);
                foreach(String f in shipped)
                    File.Copy(f, path + GetFileName(f));
                }
            List<String> TemplateFiles = new List<String>();
            TemplateFiles.AddRange(GetFiles(path, "*.trdx"));

            // AllTemplates resolves to the list created above because _AllTemplates is no longer
            // null, so no nested refresh starts. A file that fails to deserialize throws out of
            // this loop and leaves the list partly filled.
            foreach(String f in TemplateFiles)
                {
                QCReport Report = new QCReport(f);
                if(Report != null)
                    AllTemplates.Add(Report);
                }

            // Sorting produces a new list, and the subset getters sort again by the same key, so
            // their order matches this one.
            _AllTemplates = _AllTemplates.OrderBy(t => t.OriginalDocumentName).ToList();
            // The cached subsets are built again from the complete list on their next read.
            _ProjectTemplates = null;
            _CatalogueTemplates = null;
            }

        /// <summary>
        /// Built once from AllTemplates, which itself loads first if it was never read.
        /// </summary>
        public static List<QCReport> ProjectTemplates
            {
            get
                {
                if(_ProjectTemplates == null)
                    {
                    _ProjectTemplates = new List<QCReport>();
                    foreach(QCReport report in AllTemplates.Where(t => t.IsProjectReport).OrderBy(t => t.OriginalDocumentName))
                        {
                        _ProjectTemplates.Add(report);
                        }
                    }
                return _ProjectTemplates;
                }
            }

        /// <summary>
        /// The filter is the exact negation of the one in ProjectTemplates, so each loaded template
        /// appears in exactly one of the two subsets.
        /// </summary>
        public static List<QCReport> CatalogueTemplates
            {
            get
                {
                if(_CatalogueTemplates == null)
                    {
                    _CatalogueTemplates = new List<QCReport>();
                    foreach(QCReport report in AllTemplates.Where(t => !t.IsProjectReport).OrderBy(t => t.OriginalDocumentName))
                        {
                        _CatalogueTemplates.Add(report);
                        }
                    }
                return _CatalogueTemplates;
                }
            }

        /// <summary>
        /// Any extension other than .trdx returns an empty new Report; the comparison ignores case,
        /// so .TRDX also loads. For .trdx, insignificant whitespace is skipped and malformed XML
        /// surfaces as an exception from the reader or serializer.
        /// </summary>
        public static Telerik.Reporting.Report LoadReportFromFile(string fileName)
            {
            Telerik.Reporting.Report report = new Telerik.Reporting.Report();
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreWhitespace = true;

            if(GetExtension(fileName).ToLower() == ".trdx")
                {
                using(XmlReader xmlReader = XmlReader.Create(fileName, settings))
                    {
                    ReportXmlSerializer xmlSerializer = new ReportXmlSerializer();
                    report = (Telerik.Reporting.Report)xmlSerializer.Deserialize(xmlReader);
                    }
                }

            return report;
            }

        #endregion Report Loader

        #region Auxiliar Methods

        /// <summary>
        /// Handles each template parameter in one of three ways. A missing entry is created from
        /// the template. With overwrite, a present entry's value is replaced from the template. By
        /// default, the stored value is written back into the loaded report, so the next render
        /// uses it.
        /// </summary>
        public static void ImportReportParametersInDb(QCCurrentData curData, QCReport report, bool overwriteWhenPresent = false)
            {
            foreach(ReportParameter parameter in report.Report.ReportParameters)
                {
                // Matching ignores case on both sides and new entries store the lower-cased name,
                // so a template parameter "Title" and a stored "title" are the same entry.
                PrintParameter printPar = curData.CurrentProject.PrintParameters.FirstOrDefault(p => p.PrintParameterID.ToLower() == parameter.Name.ToLower());

                if(printPar == null)
                    {
                    printPar = new PrintParameter();
                    printPar.SetProject(curData.CurrentProject);
                    printPar.PrintParameterID = parameter.Name.ToLower();
                    printPar.Text = parameter.Text;
                    // A null template value leaves the new entry's Value unset rather than storing
                    // an empty string.
                    if(parameter.Value != null)
                        {
                        printPar.Value = parameter.Value.ToString();
                        }

                    // The report's Float type maps to the Double attribute type. Any other report
                    // type falls to default, and the entry keeps whatever ParameterType a new
                    // PrintParameter starts with.
                    switch(parameter.Type)
                        {
                        case ReportParameterType.Boolean:
                        printPar.ParameterType = ProjectAttributeType.Boolean;
                        break;
                        case ReportParameterType.DateTime:
                        printPar.ParameterType = ProjectAttributeType.DateTime;
                        break;
                        case ReportParameterType.Float:
                        printPar.ParameterType = ProjectAttributeType.Double;
                        break;
                        case ReportParameterType.Integer:
                        printPar.ParameterType = ProjectAttributeType.Integer;
                        break;
                        case ReportParameterType.String:
                        printPar.ParameterType = ProjectAttributeType.String;
                        break;
                        default:
                        break;
                        }

                    // The entry goes into both the in-memory project collection and the database,
                    // so later lookups in this loop and in GetReportParameters find it.
                    curData.CurrentProject.PrintParameters.Add(printPar);
                    curData.AddEntityToDb<PrintParameter>(printPar);
                    }
                else
                    {
                    // With overwrite on, only the value is replaced, and Text and ParameterType
                    // keep what the entry was created with. A null template value leaves the
                    // stored value untouched.
                    if(overwriteWhenPresent)
                        {
                        if(parameter.Value != null)
                            {
                            printPar.Value = parameter.Value.ToString();
                            }
                        }
                    else
                        {
                        // The stored string is parsed by the entry's own type, not the template's,
                        // and each failed parse falls back to a fixed value. For example, an
                        // Integer entry holding "abc" sets the report parameter to 0, and a bad
                        // date sets it to the current time.
                        switch(printPar.ParameterType)
                            {
                            case ProjectAttributeType.Boolean:
                            try
                                {
                                parameter.Value = Boolean.Parse(printPar.Value);
                                }
                            catch
                                {
                                parameter.Value = false;
                                }
                            break;
                            case ProjectAttributeType.DateTime:
                            try
                                {
                                parameter.Value = DateTime.Parse(printPar.Value);
                                }
                            catch
                                {
                                parameter.Value = DateTime.Now;
                                }
                            break;
                            case ProjectAttributeType.Double:
                            try
                                {
                                // Parsing uses the current culture's number format, so "1,5" gives
                                // 1.5 on some machines and 15 on others.
                                parameter.Value = float.Parse(printPar.Value);
                                }
                            catch
                                {
                                parameter.Value = 0;
                                }
                            break;
                            case ProjectAttributeType.Integer:
                            try
                                {
                                parameter.Value = int.Parse(printPar.Value);
                                }
                            catch
                                {
                                parameter.Value = 0;
                                }
                            break;
                            case ProjectAttributeType.String:
                            parameter.Value = printPar.Value;
                            break;
                            default:
                            break;
                            }
                        }
                    }
                }

            }

        /// <summary>
        /// The PrintStyles list, unlike parameters, is not tied to the current project; a null
        /// report is ignored.
        /// </summary>
        public static void ImportReportStylesInDb(QCCurrentData curData, QCReport report, bool overwriteWhenPresent = false)
            {
            if(report == null)
                return;

            foreach(StyleRule style in report.Report.StyleSheet)
                {
                // Styles are keyed by the StyleRule's ToString text, compared case-insensitively.
                PrintStyle printStyle = curData.PrintStyles.FirstOrDefault(p => p.PrintStyleID.ToLower() == style.ToString().ToLower());

                if(printStyle == null)
                    {
                    printStyle = new PrintStyle();
                    printStyle.PrintStyleID = style.ToString(); //must match the StyleRule name
                    printStyle.StyleString = ReportStyleToString(style.Style);

                    // A style that serializes to blank text is not stored, and so GetReportStyles
                    // never returns it.
                    if(!string.IsNullOrWhiteSpace(printStyle.StyleString))
                        {
                        curData.PrintStyles.Add(printStyle);
                        curData.AddEntityToDb<PrintStyle>(printStyle);
                        }
                    }
                else
                    {
                    // Overwrite replaces the stored XML with the template's and saves it
                    // immediately.
                    if(overwriteWhenPresent)
                        {
                        printStyle.StyleString = ReportStyleToString(style.Style);
                        curData.UpdateEntityInDb<PrintStyle>(printStyle);
                        }
                    else
                        {
                        //Reset Style
                        if(!string.IsNullOrWhiteSpace(printStyle.StyleString))
                            {
                            // Only the properties copied below come from the stored style;
                            // everything else keeps the value from the template file. A blank
                            // stored string leaves the template style unchanged.
                            Style importStyle = StringToReportStyle(printStyle.StyleString);
                            style.Style.Font.Name = importStyle.Font.Name;
                            style.Style.Font.Size = importStyle.Font.Size;
                            style.Style.Font.Style = importStyle.Font.Style;
                            style.Style.Color = importStyle.Color;
                            style.Style.BackgroundColor = importStyle.BackgroundColor;

                            style.Style.BorderStyle.Default = importStyle.BorderStyle.Default;
                            style.Style.BorderStyle.Bottom = importStyle.BorderStyle.Bottom;
                            style.Style.BorderStyle.Left = importStyle.BorderStyle.Left;
                            style.Style.BorderStyle.Right = importStyle.BorderStyle.Right;
                            style.Style.BorderStyle.Top = importStyle.BorderStyle.Top;

                            style.Style.BorderWidth.Default = importStyle.BorderWidth.Default;
                            style.Style.BorderWidth.Bottom = importStyle.BorderWidth.Bottom;
                            style.Style.BorderWidth.Left = importStyle.BorderWidth.Left;
                            style.Style.BorderWidth.Right = importStyle.BorderWidth.Right;
                            style.Style.BorderWidth.Top = importStyle.BorderWidth.Top;

                            style.Style.BorderColor.Default = importStyle.BorderColor.Default;
                            style.Style.BorderColor.Bottom = importStyle.BorderColor.Bottom;
                            style.Style.BorderColor.Left = importStyle.BorderColor.Left;
                            style.Style.BorderColor.Right = importStyle.BorderColor.Right;
                            style.Style.BorderColor.Top = importStyle.BorderColor.Top;

                            style.Style.LineColor = importStyle.LineColor;
                            style.Style.LineStyle = importStyle.LineStyle;
                            style.Style.LineWidth = importStyle.LineWidth;

                            style.Style.Padding.Bottom = importStyle.Padding.Bottom;
                            style.Style.Padding.Left = importStyle.Padding.Left;
                            style.Style.Padding.Right = importStyle.Padding.Right;
                            style.Style.Padding.Top = importStyle.Padding.Top;

                            style.Style.TextAlign = importStyle.TextAlign;
                            style.Style.VerticalAlign = importStyle.VerticalAlign;
                            }
                        }
                    }
                }
            }

        /// <summary>
        /// The XmlWriter is disposed before the StringWriter is read, which flushes its buffered
        /// output; reading inside the inner using block could return incomplete text.
        /// </summary>
        public static string ReportStyleToString(Telerik.Reporting.Drawing.Style style)
            {
            using(StringWriter sw = new StringWriter())
                {
                using(XmlWriter writer = XmlWriter.Create(sw))
                    {
                    ReportXmlSerializer xmlSerializer = new ReportXmlSerializer();
                    xmlSerializer.Serialize(writer, style);
                    }
                return sw.ToString();
                }
            }

        /// <summary>
        /// The text must be XML that the serializer turns into a Style; otherwise the deserialize
        /// call or the cast throws.
        /// </summary>
        public static Telerik.Reporting.Drawing.Style StringToReportStyle(string style)
            {
            StringReader sr = new StringReader(style);
            ReportXmlSerializer xmlSerializer = new ReportXmlSerializer();
            return (Telerik.Reporting.Drawing.Style)xmlSerializer.Deserialize(XmlReader.Create(sr));
            }

        /// <summary>
        /// With reset, stored styles are wiped in memory and in the table, then every template is
        /// imported with overwrite on. The first template defining a style name creates it, and
        /// each later one in document-name order replaces its XML, so the last one wins. Without
        /// reset, stored styles are pushed into the loaded templates and only unknown names are
        /// added.
        /// </summary>
        public static void ImportAllReportStyles(QCCurrentData curData, bool reset)
            {
            if(reset)
                {
                curData.PrintStyles.Clear();
                curData.ExecuteSQL("DELETE FROM dbo.PrintStyles");
                }
            foreach(QCReport report in AllTemplates)
                {
                ImportReportStylesInDb(curData, report, reset);
                }
            }

        /// <summary>
        /// Follows the same pattern as the style import. Reset deletes only this project's rows,
        /// and a later template overwrites the value of a parameter an earlier one created, while
        /// its Text and type stay from the first.
        /// </summary>
        public static void ImportAllReportParameters(QCCurrentData curData, bool reset)
            {
            if(reset)
                {
                curData.CurrentProject.PrintParameters?.Clear();
                curData.ExecuteSQL($"DELETE FROM dbo.PrintParameters WHERE ProjectID='{curData.CurrentProject.ProjectID}'");
                }

            foreach(QCReport report in AllTemplates)
                {
                ImportReportParametersInDb(curData, report, reset);
                }
            }

        /// <summary>
        /// With reset, the report is reloaded from its file so in-memory style changes are dropped,
        /// and its styles overwrite the stored ones. The result lists stored entries in style-sheet
        /// order and skips rules that have no stored entry.
        /// </summary>
        public static List<PrintStyle> GetReportStyles(QCCurrentData curData, QCReport report, bool reset = false)
            {
            if(reset)
                {
                report.Report = QCReportHelper.LoadReportFromFile(report.FileName);
                ImportReportStylesInDb(curData, report, reset);
                }

            List<PrintStyle> reportStyles = new List<PrintStyle>();
            foreach(StyleRule style in report.Report.StyleSheet)
                {
                PrintStyle printStyle = curData.PrintStyles.FirstOrDefault(p => p.PrintStyleID.ToLower() == style.ToString().ToLower());

                if(printStyle != null)
                    reportStyles.Add(printStyle);
                }
            return reportStyles;
            }

        /// <summary>
        /// With reset, a fresh copy loaded from the file supplies the values, so the passed
        /// report's own parameters are not changed by the import. Returned entries follow the
        /// report's parameter order; parameters without a stored entry are left out.
        /// </summary>
        public static List<PrintParameter> GetReportParameters(QCCurrentData curData, QCReport report, bool reset = false)
            {
            if(reset)
                {
                ImportReportParametersInDb(curData, new QCReport(report.FileName), reset);
                }

            List<PrintParameter> reportParameters = new List<PrintParameter>();
            foreach(ReportParameter reportPar in report.Report.ReportParameters)
                {
                PrintParameter printPar = curData.CurrentProject.PrintParameters.FirstOrDefault(p => p.PrintParameterID.ToLower() == reportPar.Name.ToLower());

                if(printPar != null)
                    reportParameters.Add(printPar);
                }
            return reportParameters;
            }

        #endregion Auxiliar Methods


        }
    } //namespace
