/*
 * Wraps one report template file. The constructor stores the path and loads the report through
 * QCReportHelper, keeping the document name read at that moment, which is not updated if Report is
 * replaced later. ReportSource wraps the current report in a new instance source on every read.
 */
using QCDatabase;
using System;
using Telerik.Reporting;

namespace QuickCalc
    {
    public class QCReport
        {
        public QCReport(string fileName)
            {
            FileName = fileName;
            LoadReport();
            }

        public bool LoadReport()
            {
            Report = QCReportHelper.LoadReportFromFile(FileName);
            OriginalDocumentName = Report.DocumentName;

            return Report != null;
            }

        public string FileName { get; set; }

        public string OriginalDocumentName { get; private set; }

        public Telerik.Reporting.InstanceReportSource ReportSource
            {
            get
                {
                return new Telerik.Reporting.InstanceReportSource() { ReportDocument = Report };
                }
            }

        public Telerik.Reporting.Report Report { get; set; }

        /// <summary>
        /// A missing report counts as a project report, so ToString then shows "Project".
        /// </summary>
        public bool IsProjectReport => Report == null || Report.Name.ToLower().Contains("project") || Report.Name.ToLower().Contains("projekt");

        #region Auxiliar Methods

        public override string ToString()
            {
            return OriginalDocumentName + " - " + (IsProjectReport ? "Project" : "Catalogue");
            }

        #endregion Auxiliar Methods


        }
    } //namespace
