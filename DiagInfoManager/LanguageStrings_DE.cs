/*
 * Supplies the German user-interface and report texts. Each parameterless method of
 * LanguageStrings_DE returns one fixed string literal, and the class has no fields or state, so an
 * instance gives the same result whatever order its methods are called in. The class implements
 * LanguageInterface and declares the same method names as the English and French classes, so a
 * caller switches language by choosing which of these objects it uses.
 */
namespace DiagInfoManager
{
    public class LanguageStrings_DE : LanguageInterface
    {
        public string STR_ConnectTester() { return "Verbinden Sie ihren Tester mit diesem Computer"; }
        public string STR_ConnectToPC() { return "Wählen Sie an ihrem tester 'Extra' > 'Verbinde mit PC'"; }
        public string STR_LicensePlate() { return "Kennzeichen"; }
        public string STR_VIN() { return "Fahrzeug-Id.-Nummer"; }
        public string STR_Customer() { return "Kunde"; }
        public string STR_JobNumber() { return "Arbeitsnummer"; }
        public string STR_Next() { return "Nächste"; }
        public string STR_Prev() { return "Letzte"; }
        public string STR_CreatePDF() { return "PDF erstellen"; }
        public string STR_DTCs() { return "Diagnosefehler-Codes"; }
        public string STR_FileName() { return "Dateiname"; }
        public string STR_CreationDate() { return "Erstellungsdatum"; }
        public string STR_ScreenshotPreview() { return "Bildschirmfoto-Vorschau"; }
        public string STR_DelPrintedFiles() { return "Gedruckte Datei vom Tester löschen"; }
        public string STR_CopyPrintedFiles() { return "Kopiere gedruckte Datei auf den Computer"; }
        public string STR_SaveCreatedPDF() { return "Sichere erstellten PDF Datei auf den Computer"; }
        public string STR_OK() { return "OK"; }
        public string STR_Settings() { return "Einstellungen"; }
        public string STR_CompanyInfo() { return "Firmen Information"; }
        public string STR_CompanyName() { return "Firmen Name"; }
        public string STR_CompanyStreet() { return "Strasse"; }
        public string STR_CompanyNumber() { return "Nummer"; }
        public string STR_CompanySuffix() { return "Zusatz"; }
        public string STR_CompanyPostalCode() { return "Postleitzahl"; }
        public string STR_CompanyCity() { return "Stadt"; }
        public string STR_Cancel() { return "annulieren"; }
        /// <summary>
        /// Ends with a colon, unlike the English text, so a file path a caller appends follows the
        /// colon directly.
        /// </summary>
        public string STR_EnsureFileExcists() { return "Stellen Sie sicher dass folgende Datei existiert:"; }
        public string STR_TemplateNotFound() { return "Druckdatei nicht gefunden !"; }
        public string STR_TesterConnected() { return "verbunden"; }
        /// <summary>
        /// The literal keeps a space after the full stop, and that space appears in any text built
        /// from it.
        /// </summary>
        public string STR_SelectFolderTesterFiles() { return "Wählen Sie einen Ordner um die Dateien vom Tester zu speichern. "; }
        public string STR_SavePDFDocument() { return "Speichere PDF Dokument"; }

        /// <summary>
        /// From here the texts are labels for the diagnostic report rather than for window
        /// controls. STR_DiagnosticReport gets its capitals from the literal itself.
        /// </summary>
        public string STR_Report() { return "Bericht"; }
        public string STR_DiagnosticReport() { return "DIAGNOSE-BERICHT"; }
        public string STR_Case() { return "Fall"; }
        public string STR_VehicleInfo() { return "Fahrzeug Information"; }
        public string STR_Make() { return "Marke"; }
        public string STR_Model() { return "Modell"; }
        public string STR_Engine() { return "Motor"; }
        public string STR_ModelYear() { return "Modelljahr"; }
        public string STR_Date() { return "Datum"; }
        public string STR_Page() { return "Seite"; }
        public string STR_Language() { return "Sprache"; }

    }
}
