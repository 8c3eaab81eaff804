/*
 * Supplies the French user-interface and report texts. Each member of LanguageStrings_FR is a
 * parameterless method that returns a fixed literal, and the class has no fields, so calls can
 * come in any order and always give the same text. It follows the same member list as the German
 * and English classes, so a LanguageInterface reference can switch the displayed language without
 * other changes.
 */
namespace DiagInfoManager
{
    public class LanguageStrings_FR : LanguageInterface
    {
        public string STR_ConnectTester() { return "Connectez votre appareil à l'ordinateur."; }
        /// <summary>
        /// The literal has two spaces after the comma and quotes the menu path with a &gt;
        /// separator.
        /// </summary>
        public string STR_ConnectToPC() { return "Sélectionner sur l'écran de votre appareil,  'Outils'> 'Connexion au PC'"; }
        public string STR_LicensePlate() { return "Plaque d'immatriculation"; }
        public string STR_VIN() { return "Numéro de châssis"; }
        public string STR_Customer() { return "Client"; }
        public string STR_JobNumber() { return "Numéro d'emploi"; }
        public string STR_Next() { return "Suivant"; }
        public string STR_Prev() { return "Précédent"; }
        public string STR_CreatePDF() { return "Créer un fichier PDF"; }
        public string STR_DTCs() { return "Codes d'erreur"; }
        /// <summary>
        /// Returns the same word as STR_Case, so the two labels cannot be told apart by their text
        /// alone.
        /// </summary>
        public string STR_FileName() { return "Dossier"; }
        public string STR_CreationDate() { return "Date"; }
        /// <summary>
        /// Returns the same literal as the English class.
        /// </summary>
        public string STR_ScreenshotPreview() { return "Screenshot Preview"; }
        /// <summary>
        /// The literal ends with two trailing spaces, and these stay in any text built from it.
        /// </summary>
        public string STR_DelPrintedFiles() { return "Supprimer des fichiers (imprimé)  "; }
        public string STR_CopyPrintedFiles() { return "Copier des fichiers imprimés à votre ordinateur"; }
        public string STR_SaveCreatedPDF() { return "Enregistrer le fichier PDF créé sur ordinateur"; }
        public string STR_OK() { return "OK"; }
        public string STR_Settings() { return "Reglage"; }
        public string STR_CompanyInfo() { return "Entreprise"; }
        public string STR_CompanyName() { return "Nom de l'entreprise"; }
        public string STR_CompanyStreet() { return "Rue"; }
        public string STR_CompanyNumber() { return "Numéro"; }
        public string STR_CompanySuffix() { return "addition"; }
        public string STR_CompanyPostalCode() { return "Code postal"; }
        public string STR_CompanyCity() { return "Domicile"; }
        public string STR_Cancel() { return "Annuler"; }
        public string STR_EnsureFileExcists() { return "Assurez-vous que le fichier suivant existe:"; }
        public string STR_TemplateNotFound() { return "Fichier  non trouvé!"; }
        public string STR_TesterConnected() { return "connecté"; }
        public string STR_SelectFolderTesterFiles() { return "Sélectionner un dossier "; }
        public string STR_SavePDFDocument() { return "Choisissez un emplacement pour enregistrer le rapport au format PDF"; }

        /// <summary>
        /// Report-section labels start here. STR_DiagnosticReport gets its capitals from the
        /// literal, and STR_Date returns the same text as STR_CreationDate.
        /// </summary>
        public string STR_Report() { return "Rapport"; }
        public string STR_DiagnosticReport() { return "RAPPORT DIAGNOSTIC"; }
        public string STR_Case() { return "Dossier"; }
        public string STR_VehicleInfo() { return "Données de véhicule"; }
        public string STR_Make() { return "Marque"; }
        public string STR_Model() { return "Modèle"; }
        public string STR_Engine() { return "Moteur"; }
        /// <summary>
        /// Ends with a trailing space, as STR_SelectFolderTesterFiles does.
        /// </summary>
        public string STR_ModelYear() { return "Date de fabrication "; }
        public string STR_Date() { return "Date"; }
        public string STR_Page() { return "Page"; }
        public string STR_Language() { return "Langue"; }


    }
}
