/*
 * Declares the set of texts that each language class returns, with one parameterless method per
 * text. Callers hold a LanguageInterface and pick the class once, as the DiagInfo example does
 * from its first argument, then ask it for every label. The report example also uses these texts
 * as header column names and as values for the substitute fields.
 */
namespace DiagInfoManager
{
    /// <summary>
    /// The screen and report texts of one language; LanguageStrings_EN, _DE and _FR implement it.
    /// </summary>
    public interface LanguageInterface
    {
        string STR_ConnectTester();
        string STR_ConnectToPC();
        string STR_LicensePlate();
        string STR_VIN();
        string STR_Customer();
        string STR_JobNumber();
        string STR_Next();
        string STR_Prev();
        string STR_CreatePDF();
        string STR_DTCs();
        string STR_FileName();
        string STR_CreationDate();
        string STR_ScreenshotPreview();
        string STR_DelPrintedFiles();
        string STR_CopyPrintedFiles();
        string STR_SaveCreatedPDF();
        string STR_OK();
        string STR_Settings();
        string STR_CompanyInfo();
        string STR_CompanyName();
        string STR_CompanyStreet();
        string STR_CompanyNumber();
        string STR_CompanySuffix();
        string STR_CompanyPostalCode();
        string STR_CompanyCity();
        string STR_Cancel();
        string STR_EnsureFileExcists();
        string STR_TemplateNotFound();
        string STR_TesterConnected();
        /// <summary>
        /// The tests compare each language's text exactly, so the trailing spaces in the German and
        /// French texts count.
        /// </summary>
        string STR_SelectFolderTesterFiles();
        string STR_SavePDFDocument();
        string STR_Report();
        string STR_DiagnosticReport();
        string STR_Case();
        string STR_VehicleInfo();
        string STR_Make();
        string STR_Model();
        string STR_Engine();
        string STR_ModelYear();
        string STR_Date();
        string STR_Page();
        string STR_Language();
    }
}
