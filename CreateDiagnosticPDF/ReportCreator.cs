/*
 * Builds diagnostic report PDFs in two ways. OutputV2PDF draws everything itself: for each report
 * it renders a two-page layout template with the logo and header table, lays the body rows out
 * into pages sized for the space left on that template, and stacks each body page over template
 * page 1 (first) or 2 (later) with a title and page footer. OutputPDF instead fills an AcroForm
 * template file: body pages become the appearance of pushbutton fields, text fields receive
 * substitutions, and flattened pages are appended through PdfSmartCopy. CreateTable and
 * CreateV2Table render the body rows, and CreateHeaderPage renders the header table onto a page
 * exactly its height. Each helper writes into a MemoryStream that the caller rereads with
 * PdfReader.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Reflection;

using iTextSharp.text.pdf.codec;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Drawing.Imaging;

using Image = iTextSharp.text.Image;
using Font = iTextSharp.text.Font;
using Rectangle = iTextSharp.text.Rectangle;

namespace CreateDiagnosticPDF
{
    public class ReportCreator
    {
        /// <summary>
        /// _assembly and the stream fields are reassigned on every CreateV2TemplatePages and
        /// CreateV2Table call, so they hold only the resource streams opened most recently.
        /// </summary>
        private Assembly _assembly;
        private Stream Stream_Icon_Exclamation, Stream_Icon_Complete, Stream_Icon_NotComplete, Stream_Logo_DortaTro;
        /// <summary>
        /// Shared by CreateV2Table and CreateHeaderPage; CreateHeaderPage also measures text with
        /// these same fonts, so changing a font changes the computed header column widths.
        /// </summary>
        Font Font_MainTitle = FontFactory.GetFont("Helvetica", 12, Font.BOLD, new BaseColor(Color.DodgerBlue));
        Font Font_SubTitle = FontFactory.GetFont("Helvetica", 10, Font.BOLD, BaseColor.BLACK);
        Font Font_Default = FontFactory.GetFont("Helvetica", 10, Font.NORMAL, BaseColor.BLACK);

        /// <summary>
        /// Layout measures in PDF points on an A4 page of 595 by 842. The Y axis grows upward from
        /// the bottom edge, so positions near the top are computed as MU_DOC_HEIGHT minus offsets.
        /// </summary>
        private float MU_PAGE_TOP = 15;
        private float MU_PAGE_BOTTOM = 15;
        private float MU_PAGE_LEFT = 15;
        private float MU_PAGE_RIGHT = 15;

        /// <summary>
        /// Height of the top band holding the logo. The title baseline sits MU_TITLE_OFFSET above
        /// its lower edge.
        /// </summary>
        private float MU_LOGO_HEIGHT = 40;
        private float MU_TITLE_OFFSET = 10;

        private float MU_HEADERTABLE_TOP = 5;
        private float MU_HEADERTABLE_BOTTOM = 5;

        private float MU_REPORT_TOP = 10;
        private float MU_REPORT_BOTTOM = 15;

        /// <summary>
        /// Gap between the bottom margin and the footer separator line. The page footer text sits
        /// on the margin line below that separator.
        /// </summary>
        private float MU_SEPERATOR_BOTTOM = 10;

        private float MU_DOC_WIDTH = PageSize.A4.Width;
        private float MU_DOC_HEIGHT = PageSize.A4.Height;

        /// <summary>
        /// Form template read only by OutputPDF.
        /// </summary>
        private string _TemplatePDFPath = "";

        public ReportCreator(string TemplatePDFPath)
        {
            _TemplatePDFPath = TemplatePDFPath;
        }

        /// <summary>
        /// Returns false after showing a message box when the target file already exists or any
        /// step throws, and true once the document is closed. Reports follow each other in list
        /// order, and every report restarts its own page numbering.
        /// </summary>
        public bool OutputV2PDF(string OutputFilePath, List<ReportInfoClass> ReportInfoList)
        {
            CommonFunctions.CreateDirForFilePath(OutputFilePath); //create the filepath if it does not already exist
            // An existing file is never overwritten, although its directory may already have been
            // created by the call above.
            if (CommonFunctions.DoesFileExists(OutputFilePath))
            {
                string FileName = Path.GetFileName(OutputFilePath);
                System.Windows.Forms.MessageBox.Show(string.Format("A File with the name {0} already exists.\r\nOutput NOT saved...", FileName));
                return false;
            }
            Document doc = null;
            PdfWriter writer = null;
            FileStream OutputStream = null;

            try
            {
                doc = new Document(PageSize.A4);
                OutputStream = new FileStream(OutputFilePath, FileMode.Create);
                writer = PdfWriter.GetInstance(doc, OutputStream);

                doc.Open();
                // All content is placed by absolute coordinates on DirectContent, so margins play
                // no part in positioning.
                doc.SetMargins(0, 0, 0, 0);

                foreach (ReportInfoClass Info in ReportInfoList)
                {
                    //pull out all data of the report from the info class
                    string DiagnosticReportName = CommonFunctions.GetValueForKey(Info.SubstituteFields, "STR_DiagnosticReport");
                    string PageName = CommonFunctions.GetValueForKey(Info.SubstituteFields, "STR_Page");

                    //get PDF reader of template pages, with the added header and logo
                    Rectangle FirstPageRect, OtherPageRect;
                    // Returns the two layout pages and, through the out parameters, the body area
                    // left free on page 1 and on later pages.
                    PdfReader TemplatePagesReader = CreateV2TemplatePages(Info, out FirstPageRect, out OtherPageRect);

                    //Get PDF reader of the report, which will have n pages
                    PdfReader ReportPagesReader = new PdfReader(CreateV2Table(Info.TableItems, new SizeF(FirstPageRect.Width, FirstPageRect.Height), new SizeF(OtherPageRect.Width, OtherPageRect.Height)));

                    // The body table was laid out with page 1 shorter by the header table height,
                    // so body page 0 must go over template page 1 and every later body page over
                    // template page 2.
                    for (int ReportPageIndex = 0; ReportPageIndex < ReportPagesReader.NumberOfPages; ReportPageIndex++) //lay every report page over its template page
                    {
                        //create new page of the document
                        doc.NewPage();

                        PdfContentByte contentByte = writer.DirectContent;

                        //take the imported report page
                        PdfImportedPage ReportPage = writer.GetImportedPage(ReportPagesReader, ReportPageIndex + 1);
                        //and take the respective template page
                        PdfImportedPage TemplatePage = writer.GetImportedPage(TemplatePagesReader, (ReportPageIndex == 0) ? 1 : 2); //one special case for the first page

                        // Title baseline at x = 15, y = 842 - 15 - 40 + 10 = 797, inside the logo
                        // band to the left of the right-aligned logo. It is drawn first and the
                        // templates are then painted in the same content stream.
                        contentByte.SetFontAndSize(BaseFont.CreateFont("Helvetica", BaseFont.CP1252, false), 14);
                        contentByte.BeginText();
                        // With three body pages the second title reads "Name (2/3)", while a
                        // single page shows the name alone.
                        if (ReportPagesReader.NumberOfPages > 1)
                        {
                            contentByte.ShowTextAligned(Element.ALIGN_LEFT, string.Format("{0} ({1}/{2})", DiagnosticReportName, ReportPageIndex + 1, ReportPagesReader.NumberOfPages), MU_PAGE_LEFT, MU_DOC_HEIGHT - MU_PAGE_TOP - MU_LOGO_HEIGHT + MU_TITLE_OFFSET, 0);
                        }
                        else
                        {
                            contentByte.ShowTextAligned(Element.ALIGN_LEFT, DiagnosticReportName, MU_PAGE_LEFT, MU_DOC_HEIGHT - MU_PAGE_TOP - MU_LOGO_HEIGHT + MU_TITLE_OFFSET, 0);
                        }
                        contentByte.EndText();

                        // Template at the page origin, then the body page offset to (15, 30) so
                        // its lower edge lies on MU_PAGE_BOTTOM + MU_REPORT_BOTTOM.
                        contentByte.AddTemplate(TemplatePage, 0, 0);
                        contentByte.AddTemplate(ReportPage, MU_PAGE_LEFT, MU_PAGE_BOTTOM + MU_REPORT_BOTTOM);

                        contentByte.SetFontAndSize(BaseFont.CreateFont("Helvetica", BaseFont.CP1252, false), 8);
                        contentByte.BeginText();
                        // Right-aligned at x = 595 - 15 = 580, baseline y = 15, below the
                        // separator line at y = 25, for example "Page 2/3" when STR_Page is
                        // "Page".
                        contentByte.ShowTextAligned(Element.ALIGN_RIGHT, string.Format("{0} {1}/{2}", PageName, ReportPageIndex + 1, ReportPagesReader.NumberOfPages), MU_DOC_WIDTH - MU_PAGE_RIGHT, MU_PAGE_BOTTOM, 0);
                        contentByte.EndText();
                    }
                }
                // The PdfWriter writes and closes the FileStream when the document closes. If an
                // exception is thrown, the FileStream is closed and the partly written file deleted.
                if (doc.IsOpen())
                {
                    doc.Close();
                }
            }
            catch (System.Exception ex)
            {
                // Only when the file stream was opened. If the FileStream constructor itself
                // threw, no file was created and nothing is deleted.
                if (OutputStream != null)
                {
                    OutputStream.Close();
                    File.Delete(OutputFilePath);
                }
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Renders an in-memory A4 PDF of exactly two pages. Both pages carry the logo, a line
        /// under the logo band and a line above the footer, and only page 1 also carries the header
        /// table with a line beneath it. The out rectangles give the body area for page 1 and for
        /// later pages; OutputV2PDF passes their sizes to CreateV2Table.
        /// </summary>
        PdfReader CreateV2TemplatePages(ReportInfoClass ReportInfo, out Rectangle FirstReportRectangle, out Rectangle OtherReportRectangle)
        {
            Document TemplatePDF = new Document(PageSize.A4);
            MemoryStream TemplateOutputStream = new MemoryStream();
            PdfWriter writer = PdfWriter.GetInstance(TemplatePDF, TemplateOutputStream);

            TemplatePDF.SetMargins(0, 0, 0, 0);
            TemplatePDF.Open();

            //Setup Logo Image
            _assembly = Assembly.GetExecutingAssembly();
            Stream_Logo_DortaTro = _assembly.GetManifestResourceStream("CreateDiagnosticPDF.EmbeddedImages.DortaTroLogo3D.jpg");
            Image logo_DortaTro = Image.GetInstance(Stream_Logo_DortaTro);
            // ScaleToFit keeps the aspect ratio within a 565 by 40 box: a 400 by 100 image becomes
            // 160 by 40 and is placed at x = 595 - 160 - 15 = 420, y = 787, flush with the right
            // margin.
            logo_DortaTro.ScaleToFit(MU_DOC_WIDTH - MU_PAGE_LEFT - MU_PAGE_RIGHT, MU_LOGO_HEIGHT);
            logo_DortaTro.SetAbsolutePosition(MU_DOC_WIDTH - logo_DortaTro.ScaledWidth - MU_PAGE_RIGHT, MU_DOC_HEIGHT - MU_PAGE_TOP - MU_LOGO_HEIGHT);

            //Setup Table
            PdfReader Header_Reader = new PdfReader(CreateHeaderPage(ReportInfo, MU_DOC_WIDTH - MU_PAGE_LEFT - MU_PAGE_RIGHT));
            // The header PDF is a single page exactly as tall as its table, so that page height
            // supplies the header height H used in every vertical offset below.
            PdfImportedPage Header_Template = writer.GetImportedPage(Header_Reader, 1);
            float HeaderHeight = Header_Reader.GetPageSize(1).Height;

            //Create PDF with Header Template
            for (int i = 0; i < 2; i++)
            {
                PdfContentByte contentByte = writer.DirectContent;

                contentByte.AddImage(logo_DortaTro, false);

                contentByte.SetColorStroke(BaseColor.BLACK);
                contentByte.SetLineWidth(1);
                contentByte.MoveTo(MU_PAGE_LEFT, MU_DOC_HEIGHT - MU_PAGE_TOP - MU_LOGO_HEIGHT); //Above Logo
                contentByte.LineTo(MU_DOC_WIDTH - MU_PAGE_RIGHT, MU_DOC_HEIGHT - MU_PAGE_TOP - MU_LOGO_HEIGHT);
                contentByte.Stroke();

                contentByte.MoveTo(MU_PAGE_LEFT, MU_PAGE_BOTTOM + MU_SEPERATOR_BOTTOM); //Above Bottom
                contentByte.LineTo(MU_DOC_WIDTH - MU_PAGE_RIGHT, MU_PAGE_BOTTOM + MU_SEPERATOR_BOTTOM);
                contentByte.Stroke();

                if (i == 0)
                {
                    contentByte.AddTemplate(Header_Template, MU_PAGE_LEFT, MU_DOC_HEIGHT - MU_PAGE_TOP - MU_LOGO_HEIGHT - MU_HEADERTABLE_TOP - HeaderHeight);

                    contentByte.MoveTo(MU_PAGE_LEFT, MU_DOC_HEIGHT - MU_PAGE_TOP - MU_LOGO_HEIGHT - MU_HEADERTABLE_TOP - MU_HEADERTABLE_BOTTOM - HeaderHeight); //Below Header Table
                    contentByte.LineTo(MU_DOC_WIDTH - MU_PAGE_RIGHT, MU_DOC_HEIGHT - MU_PAGE_TOP - MU_LOGO_HEIGHT - MU_HEADERTABLE_TOP - MU_HEADERTABLE_BOTTOM - HeaderHeight);
                    contentByte.Stroke();

                    TemplatePDF.NewPage();
                }
            }

            TemplatePDF.Close();

            // With H = 60, page 1 spans y = 30 to 842 - 15 - 40 - 5 - 60 - 5 - 10 - 15 = 692, a
            // height of 662 and width 565. Later pages span 30 to 772, a height of 742.
            FirstReportRectangle = new Rectangle(MU_PAGE_LEFT, MU_PAGE_BOTTOM + MU_REPORT_BOTTOM, MU_DOC_WIDTH - MU_PAGE_RIGHT, MU_DOC_HEIGHT - MU_PAGE_TOP - MU_LOGO_HEIGHT - MU_HEADERTABLE_TOP - HeaderHeight - MU_HEADERTABLE_BOTTOM - MU_REPORT_TOP - MU_REPORT_BOTTOM);
            OtherReportRectangle = new Rectangle(MU_PAGE_LEFT, MU_PAGE_BOTTOM + MU_REPORT_BOTTOM, MU_DOC_WIDTH - MU_PAGE_RIGHT, MU_DOC_HEIGHT - MU_PAGE_TOP - MU_LOGO_HEIGHT - MU_HEADERTABLE_TOP - MU_REPORT_TOP);

            // Read only after Close, which finishes writing the PDF into the stream.
            return new PdfReader(TemplateOutputStream.ToArray());
        }

        /// <summary>
        /// Needs the template file to hold a pushbutton named after TableItems.TableName and one
        /// with the suffix _2, with the continuation layout on template page 2. For each report it
        /// stamps a fresh copy of the template for every body page and appends page 1 of the first
        /// copy, then page 2 of each later copy. PageNameString prefixes the Page_Index text.
        /// </summary>
        public bool OutputPDF(string OutputFilePath, List<ReportInfoClass> ReportInfoList, string PageNameString)
        {
            CommonFunctions.CreateDirForFilePath(OutputFilePath); //create the filepath if it does not already exist
            if (CommonFunctions.DoesFileExists(OutputFilePath))
            {
                string FileName = Path.GetFileName(OutputFilePath);
                System.Windows.Forms.MessageBox.Show(String.Format("A File with the name {0} already exists.\r\nOutput NOT saved...", FileName));
                return false;
            }
            Document document = null;
            PdfSmartCopy copy = null;
            string InputFilename = _TemplatePDFPath;
            MemoryStream ms = null;
            FileStream OutputStream = null;
            try
            {
                document = new Document();
                OutputStream = new FileStream(OutputFilePath, FileMode.Create);
                copy = new PdfSmartCopy(document, OutputStream);
                document.Open();
                foreach (ReportInfoClass Info in ReportInfoList)
                {
                    ms = new MemoryStream();
                    PdfReader inputReader = new PdfReader(InputFilename);
                    PdfStamper stamper = new PdfStamper(inputReader, ms);
                    AcroFields FormFields = stamper.AcroFields;
                    // The _2 button is read here only for its box size, which fixes the size of
                    // body pages 2 and onward.
                    PushbuttonField TableField = FormFields.GetNewPushbuttonFromField(Info.TableItems.TableName);
                    PushbuttonField TableField_2Page = FormFields.GetNewPushbuttonFromField(Info.TableItems.TableName + "_2");
                    // Places the icon above the label, and ProportionalIcon keeps the imported
                    // body page from being stretched out of its aspect ratio.
                    TableField.Layout = PushbuttonField.LAYOUT_ICON_TOP_LABEL_BOTTOM;
                    TableField.ProportionalIcon = true;

                    // Body pages are laid out at the button box sizes, so each rendered page fills
                    // its button.
                    SizeF FirstPageSize = new SizeF(TableField.Box.Width, TableField.Box.Height);
                    SizeF OtherPageSize = new SizeF(TableField_2Page.Box.Width, TableField_2Page.Box.Height);

                    PdfReader ReportPagesReader;
                    // The flag selects between the typed three-column rows of CreateV2Table and
                    // the two-column rows of CreateTable.
                    if (Info.isVersion2)
                    {
                        ReportPagesReader = new PdfReader(CreateV2Table(Info.TableItems, FirstPageSize, OtherPageSize));
                    }
                    else
                    {
                        ReportPagesReader = new PdfReader(CreateTable(Info.TableItems, FirstPageSize, OtherPageSize));
                    }
                    
                    // Only body page 1 goes into this copy, as the pushbutton's appearance.
                    var TablePage1 = stamper.GetImportedPage(ReportPagesReader, 1);
                    TableField.Template = TablePage1;
                    FormFields.ReplacePushbuttonField(Info.TableItems.TableName, TableField.Field);
                    foreach (KeyValuePair<string, string> kvp in Info.SubstituteFields)
                    {
                        CommonFunctions.TryToInsertString(ref FormFields, kvp.Key, kvp.Value);
                    }
                    // PageNameString becomes part of the format string, so any braces in it are
                    // read as format items. With "Page" and 3 body pages this writes "Page 1/3".
                    CommonFunctions.TryToInsertString(ref FormFields, "Page_Index", string.Format(PageNameString + " 1/{0}", ReportPagesReader.NumberOfPages));
                    // Flattening turns the filled fields and the button appearance into fixed page
                    // content before the copy is taken.
                    stamper.FormFlattening = true;
                    stamper.Close();

                    // The stamped bytes are parsed again so that the flattened page can be
                    // imported into the output. PdfSmartCopy shares identical resources across the
                    // many copies.
                    inputReader = new PdfReader(ms.ToArray());
                    copy.AddPage(copy.GetImportedPage(inputReader, 1));
                    for (int _pageIndex = 1; _pageIndex < ReportPagesReader.NumberOfPages; _pageIndex++)
                    {
                        // Each continuation page starts again from the unfilled template file, so
                        // the appended substitutions and the Page_Index text are written to clean
                        // fields rather than added to text from an earlier page.
                        ms = new MemoryStream();
                        inputReader = new PdfReader(InputFilename);
                        stamper = new PdfStamper(inputReader, ms);
                        FormFields = stamper.AcroFields;
                        TableField = FormFields.GetNewPushbuttonFromField(Info.TableItems.TableName + "_2");
                        TableField.Layout = PushbuttonField.LAYOUT_ICON_TOP_LABEL_BOTTOM;
                        TableField.ProportionalIcon = true;
                        foreach (KeyValuePair<string, string> kvp in Info.SubstituteFields)
                        {
                            CommonFunctions.TryToInsertString(ref FormFields, kvp.Key, kvp.Value);
                        }

                        CommonFunctions.TryToInsertString(ref FormFields, "Page_Index", string.Format(PageNameString + " {0}/{1}", _pageIndex + 1, ReportPagesReader.NumberOfPages));
                        var TablePage1_2 = stamper.GetImportedPage(ReportPagesReader, _pageIndex + 1);
                        TableField.Template = TablePage1_2;
                        FormFields.ReplacePushbuttonField(Info.TableItems.TableName + "_2", TableField.Field);
                        stamper.FormFlattening = true;
                        stamper.Close();

                        inputReader = new PdfReader(ms.ToArray());
                        // Continuation pages come from template page 2, where the _2 button lies.
                        copy.AddPage(copy.GetImportedPage(inputReader, 2));
                    }
                }
                document.Close();
            }
            catch (System.Exception ex)
            {
                if (OutputStream != null)
                {
                    OutputStream.Close();
                    File.Delete(OutputFilePath);
                }
                System.Windows.Forms.MessageBox.Show(string.Format("Something went wrong with the export of the file:\r\n{0}\r\n{1}", OutputFilePath, ex.Message));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lays out two-column rows into an in-memory PDF and returns its bytes. The table has
        /// exactly two columns, and every cell is cast to string. Page 1 gets FirstPageSize and
        /// iText starts each further page as the table overflows.
        /// </summary>
        private byte[] CreateTable(DataTable TableInfo, SizeF FirstPageSize, SizeF OtherPagesSize)
        {
            Document CalculatorDocument = new Document(new Rectangle(FirstPageSize.Width, FirstPageSize.Height));
            MemoryStream CalculatorOutput = new MemoryStream();

            PdfWriter.GetInstance(CalculatorDocument, CalculatorOutput);
            CalculatorDocument.SetMargins(0, 0, 0, 0);
            CalculatorDocument.Open();

            // Set after Open, so the new size applies only from the next page onward, and page 1
            // keeps FirstPageSize.
            CalculatorDocument.SetPageSize(new Rectangle(OtherPagesSize.Width, OtherPagesSize.Height));

            int NumOfCols = TableInfo.Columns.Count;

            PdfPTable table = new PdfPTable(NumOfCols) { WidthPercentage = 100 };
            // Relative widths 1:5: at 565 points the columns are about 94 and 471 wide. The array
            // length must match the column count.
            table.SetWidths(new int[2] { 1, 5 });
            int[] AlignmentArr = { Element.ALIGN_LEFT, Element.ALIGN_LEFT };

            foreach (DataRow RowInfo in TableInfo.Rows)
            {
                // A row with a non-empty first cell, or with both cells empty, prints as two plain
                // cells. A row with only the second cell filled is either an image or a heading
                // that spans both columns.
                if (((string)RowInfo.ItemArray[0]) != "" || (((string)RowInfo.ItemArray[0]) == "" && ((string)RowInfo.ItemArray[1]) == "")) //Row is a standard row, or it is a completely empty row
                {
                    Phrase phrase;
                    phrase = new Phrase(((string)RowInfo.ItemArray[0]), FontFactory.GetFont("Helvetica", 10, Font.NORMAL, BaseColor.BLACK));
                    PdfPCell cellText = new PdfPCell(phrase) { Border = 0, HorizontalAlignment = AlignmentArr[0] };
                    table.AddCell(cellText);

                    phrase = new Phrase(((string)RowInfo.ItemArray[1]), FontFactory.GetFont("Helvetica", 10, Font.NORMAL, BaseColor.BLACK));
                    cellText = new PdfPCell(phrase) { Border = 0, HorizontalAlignment = AlignmentArr[1] };
                    table.AddCell(cellText);
                }
                else if (((string)RowInfo.ItemArray[1]).StartsWith("IMGSRC:")) //Row is an image row
                {
                    // The text after the seven-character prefix is used as the image path, so
                    // "IMGSRC:logo.png" loads "logo.png". The true argument fits the image to the
                    // cell.
                    PdfPCell LogoCell = new PdfPCell(Image.GetInstance(((string)RowInfo.ItemArray[1]).Substring(7)), true) { Border = 0, Colspan = 2, HorizontalAlignment = Element.ALIGN_CENTER };
                    table.AddCell(LogoCell);
                }
                else //Row is a fullwidth text row, ex: component header
                {
                    Phrase phrase = new Phrase(((string)RowInfo.ItemArray[1]), FontFactory.GetFont("Helvetica", 12, Font.BOLD, BaseColor.BLACK));
                    PdfPCell cellText = new PdfPCell(phrase) { Border = 0, Colspan = 2, HorizontalAlignment = AlignmentArr[0] };
                    table.AddCell(cellText);
                }
            }
            CalculatorDocument.Add(table);

            CalculatorDocument.Close();

            return CalculatorOutput.ToArray();
        }

        /// <summary>
        /// Same paging as CreateTable, but with three columns and a numeric row type in column 0
        /// that chooses the layout of each row. Each branch fills all three columns, so following
        /// rows stay aligned.
        /// </summary>
        private byte[] CreateV2Table(DataTable TableInfo, SizeF FirstPageSize, SizeF OtherPagesSize)
        {
            Image Icon_Exclamation = null;
            Image Icon_Complete = null;
            Image Icon_NotComplete = null;
            try
            {
                _assembly = Assembly.GetExecutingAssembly();
                Stream_Icon_Exclamation = _assembly.GetManifestResourceStream("CreateDiagnosticPDF.EmbeddedImages.Icon_Exclamation.png");
                Icon_Exclamation = PngImage.GetImage(Stream_Icon_Exclamation);
                Icon_Exclamation.ScalePercent(10);
                Stream_Icon_Complete = _assembly.GetManifestResourceStream("CreateDiagnosticPDF.EmbeddedImages.Icon_Complete.png");
                Icon_Complete = PngImage.GetImage(Stream_Icon_Complete);
                Icon_Complete.ScalePercent(10);
                Stream_Icon_NotComplete = _assembly.GetManifestResourceStream("CreateDiagnosticPDF.EmbeddedImages.Icon_NotComplete.png");
                Icon_NotComplete = PngImage.GetImage(Stream_Icon_NotComplete);
                Icon_NotComplete.ScalePercent(10);
            }
            catch
            {
                // The icons stay null after this message and layout continues. Cells for the icon
                // row types are then built with a null image.
                MessageBox.Show("Error Loading Embedded Resources");
            }

            Document CalculatorDocument = new Document(new Rectangle(FirstPageSize.Width, FirstPageSize.Height));
            MemoryStream CalculatorOutput = new MemoryStream();

            PdfWriter.GetInstance(CalculatorDocument, CalculatorOutput);
            CalculatorDocument.SetMargins(0, 0, 0, 0);
            CalculatorDocument.Open();
            CalculatorDocument.SetPageSize(new Rectangle(OtherPagesSize.Width, OtherPagesSize.Height));

            int NumOfCols = 3;

            PdfPTable table = new PdfPTable(NumOfCols) { WidthPercentage = 100 };
            // Relative widths 1:3:20: at 565 points about 24, 71 and 471, leaving a narrow icon
            // column and an indent column before the main text.
            table.SetWidths(new int[3]  { 1, 3, 20 });

            foreach (DataRow RowInfo in TableInfo.Rows)
            {
                // Convert.ToInt32 accepts any numeric type or a numeric string in column 0.
                int ItemType = Convert.ToInt32(RowInfo.ItemArray[0]);
                switch (ItemType)
                {
                    case 0: //MainTitle
                        Phrase phrase = new Phrase(((string)RowInfo.ItemArray[1]), Font_MainTitle);
                        PdfPCell cellText = new PdfPCell(phrase) { Border = 0, Colspan = 3, HorizontalAlignment = Element.ALIGN_LEFT };
                        table.AddCell(cellText);
                        break;
                    case 1: //SubTitle
                        phrase = new Phrase(((string)RowInfo.ItemArray[1]), Font_SubTitle);
                        cellText = new PdfPCell(phrase) { Border = 0, Colspan = 3, HorizontalAlignment = Element.ALIGN_LEFT };
                        table.AddCell(cellText);
                        break;
                    // Rows 2 to 4 put their icon in the first column and their text across the
                    // other two.
                    case 2: //Exclamation
                        PdfPCell IconExclamation = new PdfPCell(Icon_Exclamation, false) { Border = 0, Colspan = 1, HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_TOP };
                        table.AddCell(IconExclamation);

                        phrase = new Phrase(((string)RowInfo.ItemArray[1]), Font_Default);
                        cellText = new PdfPCell(phrase) { Border = 0, Colspan = 2, HorizontalAlignment = Element.ALIGN_LEFT };
                        table.AddCell(cellText);
                        break;
                    case 3: //Complete
                        PdfPCell IconComplete = new PdfPCell(Icon_Complete, false) { Border = 0, Colspan = 1, HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_TOP };
                        table.AddCell(IconComplete);

                        phrase = new Phrase(((string)RowInfo.ItemArray[1]), Font_Default);
                        cellText = new PdfPCell(phrase) { Border = 0, Colspan = 2, HorizontalAlignment = Element.ALIGN_LEFT };
                        table.AddCell(cellText);
                        break;
                    case 4: //NotCompleted
                        PdfPCell IconNotComplete = new PdfPCell(Icon_NotComplete, false) { Border = 0, Colspan = 1, HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_TOP };
                        table.AddCell(IconNotComplete);

                        phrase = new Phrase(((string)RowInfo.ItemArray[1]), Font_Default);
                        cellText = new PdfPCell(phrase) { Border = 0, Colspan = 2, HorizontalAlignment = Element.ALIGN_LEFT };
                        table.AddCell(cellText);
                        break;
                    // The first cell is blank and the row's second and third values fill the
                    // indent and text columns.
                    case 5: //Text
                        phrase = new Phrase("", Font_Default);
                        PdfPCell Cell_1 = new PdfPCell(phrase) { Border = 0, Colspan = 1, HorizontalAlignment = Element.ALIGN_LEFT };
                        table.AddCell(Cell_1);

                        phrase = new Phrase(((string)RowInfo.ItemArray[1]), Font_Default);
                        PdfPCell Cell_2 = new PdfPCell(phrase) { Border = 0, Colspan = 1, HorizontalAlignment = Element.ALIGN_LEFT };
                        table.AddCell(Cell_2);

                        phrase = new Phrase(((string)RowInfo.ItemArray[2]), Font_Default);
                        PdfPCell Cell_3 = new PdfPCell(phrase) { Border = 0, Colspan = 1, HorizontalAlignment = Element.ALIGN_LEFT };
                        table.AddCell(Cell_3);

                        break;
                    case 6: //Empty
                        phrase = new Phrase("", Font_Default);
                        PdfPCell CellEmpty = new PdfPCell(phrase) { Border = 0, Colspan = 3, HorizontalAlignment = Element.ALIGN_LEFT };
                        table.AddCell(CellEmpty);

                        break;

                    case 7: //PNGImage
                        // Column 1 holds a file path. The image is capped at two thirds of the
                        // first page width and at the page height.
                        iTextSharp.text.Image PNGImage = iTextSharp.text.Image.GetInstance((string)RowInfo.ItemArray[1]);
                        PNGImage.ScaleToFit((FirstPageSize.Width / 1.5f), FirstPageSize.Height);

                        PdfPCell PngImageCell = new PdfPCell(PNGImage, false) { Border = 0, Colspan = 3, HorizontalAlignment = Element.ALIGN_LEFT };
                        table.AddCell(PngImageCell);

                        break;

                    case 8: //BMPImage
                        // Column 1 holds a System.Drawing.Image object rather than a path, and it
                        // is sized like the PNG row.
                        iTextSharp.text.Image BmpImage = iTextSharp.text.Image.GetInstance((System.Drawing.Image)RowInfo.ItemArray[1],System.Drawing.Imaging.ImageFormat.Bmp);
                        BmpImage.ScaleToFit((FirstPageSize.Width / 1.5f), FirstPageSize.Height);

                        PdfPCell BmpImageCell = new PdfPCell(BmpImage, false) { Border = 0, Colspan = 3, HorizontalAlignment = Element.ALIGN_LEFT };
                        table.AddCell(BmpImageCell);

                        break;

                    default:
                        // Unknown types show a message and add no cells to the table.
                        MessageBox.Show("Unknown Column Descriptor ID: " + (int)RowInfo.ItemArray[0]);
                        break;
                }
            }
            CalculatorDocument.Add(table);

            CalculatorDocument.Close();

            return CalculatorOutput.ToArray();
        }

        /// <summary>
        /// Width in points of the text set in this font at its own size, used to size header
        /// columns.
        /// </summary>
        private float CalcStringSize(Font font, string text)
        {
            return font.GetCalculatedBaseFont(true).GetWidthPoint(text, font.Size);
        }

        /// <summary>
        /// Returns null unless the header table has exactly three columns. Otherwise it builds a
        /// table with a title row of column names and a row for each data row, sizes its columns
        /// from the widest text in each, and renders it onto a page as wide as TableTargetWidth and
        /// exactly as tall as the table.
        /// </summary>
        private byte[] CreateHeaderPage(ReportInfoClass ReportInfo, float TableTargetWidth)
        {
            if (ReportInfo.HeaderTable.Columns.Count != 3) //safety check of the tables default case
            {
                return null;
            }

            PdfPTable HeaderTable = new PdfPTable(3) { WidthPercentage = 100 };
            HeaderTable.DefaultCell.Border = 0;
            HeaderTable.SetWidths(new int[3] { 1, 1, 1 });

            // Widths[i] ends up holding the widest text in column i in points, taken over the
            // title and every row.
            float[] Widths = new float[3];
            for (int i = 0; i < 3; i++)
            {
                HeaderTable.AddCell(new Phrase(ReportInfo.HeaderTable.Columns[i].ColumnName, Font_MainTitle));
                Widths[i] = Math.Max(Widths[i],CalcStringSize(Font_MainTitle, ReportInfo.HeaderTable.Columns[i].ColumnName));
            }

            for (int RowIndex = 0; RowIndex < ReportInfo.HeaderTable.Rows.Count; RowIndex++)
            {
                DataRow CurrentRow = ReportInfo.HeaderTable.Rows[RowIndex];
                for (int CellIndex = 0; CellIndex < 3; CellIndex++)
                {
                    HeaderTable.AddCell(new Phrase((string)CurrentRow.ItemArray[CellIndex], Font_Default));
                    Widths[CellIndex] = Math.Max(Widths[CellIndex],CalcStringSize(Font_Default, (string)CurrentRow.ItemArray[CellIndex]));
                }
            }

            int CellWidth1 = 0;
            int CellWidth2 = 0;
            int CellWidth3 = 0;

            int Padding = 5;

            CellWidth1 = (int)Widths[0] + Padding;
            CellWidth2 = (int)Widths[1] + Padding;
            CellWidth3 = (int)Widths[2] + Padding;

            // For natural widths 100, 150 and 80 with target 565: the cells are 105, 155 and 85,
            // so 220 points are left over. The first two columns each get 110, giving 215, 265 and
            // 85.
            int AvailableWidth = (int)(TableTargetWidth - CellWidth1 - CellWidth2 - CellWidth3);

            if (AvailableWidth >= 0)
            {
                // Integer halving drops one point when the leftover is odd. TotalWidth below
                // rescales to the target anyway.
                CellWidth1 += AvailableWidth / 2; //add 50% to the "Name"
                CellWidth2 += AvailableWidth / 2; //add 50% to the "Value"
            }
            else
            {
                // When the content is wider than the target, the padding is dropped and the
                // columns share the target width in the ratio of their natural widths.
                CellWidth1 = (int)Widths[0];
                CellWidth2 = (int)Widths[1];
                CellWidth3 = (int)Widths[2];
            }
            HeaderTable.SetTotalWidth(new float[3] { CellWidth1, CellWidth2, CellWidth3 });
            // The page lays the table out at the full target width, so it is measured at that width.
            HeaderTable.TotalWidth = TableTargetWidth;

            // TotalHeight is valid only after TotalWidth is set. The page height equals that table
            // height, so the table fills a single page with no space to spare.
            Document CustomerDocumentPage = new Document(new Rectangle(TableTargetWidth, HeaderTable.TotalHeight));
            MemoryStream CustomerDocumentOutput = new MemoryStream();

            PdfWriter.GetInstance(CustomerDocumentPage, CustomerDocumentOutput);
            CustomerDocumentPage.SetMargins(0, 0, 0, 0);
            CustomerDocumentPage.Open();

            CustomerDocumentPage.Add(HeaderTable);
            CustomerDocumentPage.Close();

            return CustomerDocumentOutput.ToArray();
        }
    }
}
