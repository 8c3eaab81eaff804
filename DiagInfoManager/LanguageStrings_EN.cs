/*
 * Supplies the English user-interface and report texts for LanguageInterface. Every method takes
 * no arguments and returns a constant literal, and the class keeps no state, so results never
 * change between calls. The method set matches the German and French classes name for name, so
 * code written against the interface shows the same prompts in another language when it is given a
 * different instance.
 */
using System.Linq;

namespace DiagInfoManager
{
    public class LanguageStrings_EN : LanguageInterface
    {
        public string STR_ConnectTester() { return "Connect your tester to this computer"; }
        /// <summary>
        /// The quotes around the menu names and the &gt; separator between them are part of the
        /// literal.
        /// </summary>
        public string STR_ConnectToPC() { return "On your tester go to 'Extra' > 'Connect To PC'"; }
        public string STR_LicensePlate() { return "License plate"; }
        public string STR_VIN() { return "VIN"; }
        public string STR_Customer() { return "Customer"; }
        public string STR_JobNumber() { return "Job number"; }
        public string STR_Next() { return "Next"; }
        public string STR_Prev() { return "Previous"; }
        public string STR_CreatePDF() { return "Create PDF"; }
        public string STR_DTCs() { return "Trouble codes"; }
        public string STR_FileName() { return "Filename"; }
        public string STR_CreationDate() { return "Creation date"; }
        public string STR_ScreenshotPreview() { return "Screenshot preview"; }
        public string STR_DelPrintedFiles() { return "Delete printed files from tester"; }
        public string STR_CopyPrintedFiles() { return "Copy printed files to the computer"; }
        public string STR_SaveCreatedPDF() { return "Save created PDF file to the computer"; }
        public string STR_OK() { return "OK"; }
        public string STR_Settings() { return "Settings"; }
        public string STR_CompanyInfo() { return "Company Information"; }
        public string STR_CompanyName() { return "Company Name"; }
        public string STR_CompanyStreet() { return "Street"; }
        public string STR_CompanyNumber() { return "Number"; }
        public string STR_CompanySuffix() { return "Suffix"; }
        public string STR_CompanyPostalCode() { return "Postal Code"; }
        public string STR_CompanyCity() { return "City"; }
        public string STR_Cancel() { return "Cancel"; }
        /// <summary>
        /// Unlike the German and French versions, this text has no trailing colon, so a caller that
        /// appends a file name gets no separator from here.
        /// </summary>
        public string STR_EnsureFileExcists() { return "Make sure the following file excists"; }
        public string STR_TemplateNotFound() { return "Template file not found!"; }
        public string STR_TesterConnected() { return "Connected"; }
        public string STR_SelectFolderTesterFiles() { return "Select a folder to store the files from the tester"; }
        public string STR_SavePDFDocument() { return "Save PDF document"; }

        /// <summary>
        /// Report-section labels start here. STR_DiagnosticReport gets its capitals from the
        /// literal, while the other labels are in title or sentence case.
        /// </summary>
        public string STR_Report() { return "Report"; }
        public string STR_DiagnosticReport() { return "DIAGNOSTIC REPORT"; }
        public string STR_Case() { return "Case"; }
        public string STR_VehicleInfo() { return "Vehicle Information"; }
        public string STR_Make() { return "Make"; }
        public string STR_Model() { return "Model"; }
        public string STR_Engine() { return "Engine"; }
        public string STR_ModelYear() { return "Model Year"; }
        public string STR_Date() { return "Date"; }
        public string STR_Page() { return "Page"; }
        /// <summary>
        /// Returns the English name for the language-selection setting itself.
        /// </summary>
        public string STR_Language() { return "Language"; }
    }
}
