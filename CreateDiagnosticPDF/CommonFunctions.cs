/*
 * Helpers shared by the PDF report code. They fill an AcroForm text field either at a <Name>
 * marker or by appending, look up dictionary values with an empty-string fallback, and prepare the
 * output path. ReportCreator calls TryToInsertString once per substitution key on each stamped
 * template copy. It calls CreateDirForFilePath before DoesFileExists, so the directory exists even
 * when saving is then refused.
 */
using System.Collections.Generic;
using System.IO;
using iTextSharp.text.pdf;

namespace CreateDiagnosticPDF
{
    static class CommonFunctions
    {
        /// <summary>
        /// Returns true when the named field was found and written, and false when no field has
        /// that name or its item lookup fails. If the text already in the field contains
        /// &lt;NameOfField&gt;, only that marker is replaced: field Serial holding "No.
        /// &lt;Serial&gt;" with value 42 becomes "No. 42". Otherwise the value is appended to the
        /// existing text.
        /// </summary>
        static public bool TryToInsertString(ref AcroFields FormFields, string NameOfField, string ValueToInsert)
        {
            List<string> NamesOfFields = new List<string>(); //first find all the fields
            // Field names are dictionary keys, so at most one entry can match.
            foreach (KeyValuePair<string, AcroFields.Item> kvp in FormFields.Fields)
            {
                if (kvp.Key.Equals(NameOfField))
                {
                    NamesOfFields.Add(kvp.Key);
                }
            }

            foreach (string CurrentFieldName in NamesOfFields)
            {
                if (FormFields.GetFieldItem(CurrentFieldName) != null)
                {
                    string CurrentField = FormFields.GetField(CurrentFieldName);
                    if (CurrentField.Contains("<" + NameOfField + ">")) //special case to put PARAMETER ? anywhere you want
                    {
                        string NewField = CurrentField.Replace("<" + NameOfField + ">", ValueToInsert);
                        FormFields.SetField(CurrentFieldName, NewField);
                    }
                    else
                    {
                        FormFields.SetField(CurrentFieldName, CurrentField + ValueToInsert);
                    }
                }
                else
                {
                    return false;
                }
            }
            return NamesOfFields.Count > 0;
        }

        /// <summary>
        /// A missing key yields an empty string, so an absent substitution prints nothing.
        /// </summary>
        static public string GetValueForKey(Dictionary<string, string> Dict, string Key)
        {
            string ReturnString = "";
            if (Dict.TryGetValue(Key, out ReturnString))
            {
                return ReturnString;
            }
            return "";
        }

        static public void CreateDirForFilePath(string FilePath)
        {
            string CustomDir = Path.GetDirectoryName(FilePath);
            if (!Directory.Exists(CustomDir))
            {
                Directory.CreateDirectory(CustomDir);
            }
        }

        static public bool DoesFileExists(string FilePath)
        {
            return File.Exists(FilePath);
        }
    }
}
