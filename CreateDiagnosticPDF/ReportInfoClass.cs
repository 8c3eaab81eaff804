/*
 * Data for one report: text substitutions, the three-column header table, body rows, and the body
 * row format flag.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows;

namespace CreateDiagnosticPDF
{
    public class ReportInfoClass
    {
        public Dictionary<string, string> SubstituteFields;
        public DataTable HeaderTable;
        public DataTable TableItems;
        public bool isVersion2;
    }
}
