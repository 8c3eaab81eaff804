/*
 * Writes real PDFs with ReportCreator into a fresh temporary folder per test and reads them back
 * with the Poppler tools pdftotext and pdfimages. The tests check page texts, page counts and
 * image counts. Reports come from Report and TypedRows, and form templates from Template, which
 * builds a two-page form with iTextSharp. Each call runs through Call, so that the forms it opens
 * are closed and counted. xUnit creates a new instance per test, so each test gets its own folder,
 * which Dispose deletes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CreateDiagnosticPDF;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Xunit;
using Rectangle = iTextSharp.text.Rectangle;

public class ReportCreatorTests : IDisposable
{
    readonly string folder = Path.Combine(Path.GetTempPath(), "ReportCreatorTests", Guid.NewGuid().ToString("N"));

    public ReportCreatorTests() { Directory.CreateDirectory(folder); }

    public void Dispose() { Directory.Delete(folder, true); }

    [Fact]
    public void OutputV2PDFWritesHeaderRowsOfEveryTypeTitleAndFooter()
    {
        string png = Path.Combine(folder, "scan.png");
        new Bitmap(40, 20).Save(png, System.Drawing.Imaging.ImageFormat.Png);
        // One row of each type from 0 to 8: the type 7 row names the PNG saved above, and the type
        // 8 row carries a Bitmap.
        DataTable rows = TypedRows(
            new object[] { 0, "Engine control", null }, new object[] { 1, "Fault memory", null },
            new object[] { 2, "P0300 misfire", null }, new object[] { 3, "Adaptation done", null },
            new object[] { 4, "Test not finished", null }, new object[] { 5, "Mileage", "84000 km" },
            new object[] { 6, "", null }, new object[] { 7, png, null }, new object[] { 8, new Bitmap(30, 30), null });
        string output = Path.Combine(folder, "v2.pdf");

        int boxes;
        Assert.True(Call(() => new ReportCreator("").OutputV2PDF(output, new List<ReportInfoClass> { Report("DIAGNOSTIC REPORT", rows, true) }), out boxes));
        Assert.Equal(0, boxes);

        // Assert.Single fails unless the nine rows fit on exactly one page, and returns that
        // page's text.
        string page = Assert.Single(Pages(output));
        foreach (string text in new[] { "DIAGNOSTIC REPORT\n", "Vehicle", "Golf", "Miller", "Engine control", "Fault memory", "P0300 misfire",
            "Adaptation done", "Test not finished", "Mileage", "84000 km", "Page 1/1" })
        {
            Assert.Contains(text, page);
        }
        Assert.Equal(6, Images(output)); // the logo, three icons and the two image rows
    }

    [Fact]
    public void OutputV2PDFNumbersThePagesOfEachReport()
    {
        // Eighty value rows are expected to fill two pages in the version 2 layout, and the second
        // report one more, giving three pages in all.
        DataTable longRows = TypedRows(Enumerable.Range(1, 80).Select(i => new object[] { 5, "Row " + i, "value" }).ToArray());
        DataTable shortRows = TypedRows(new object[] { 0, "Second report", null });
        string output = Path.Combine(folder, "two.pdf");

        int boxes;
        Assert.True(Call(() => new ReportCreator("").OutputV2PDF(output, new List<ReportInfoClass> { Report("REPORT A", longRows, true), Report("REPORT B", shortRows, true) }), out boxes));
        Assert.Equal(0, boxes);

        string[] pages = Pages(output);
        Assert.Equal(3, pages.Length);
        // A report spread over pages gets its page and count after the title, as in "(1/2)". The
        // one-page report B below gets only the title followed by a line break.
        Assert.Contains("REPORT A (1/2)", pages[0]);
        Assert.Contains("Page 1/2", pages[0]);
        Assert.Contains("Golf", pages[0]);
        Assert.Contains("REPORT A (2/2)", pages[1]);
        Assert.Contains("Page 2/2", pages[1]);
        Assert.Contains("Row 80", pages[1]);
        // The header table's "Golf" is expected only on the first page of a report.
        Assert.DoesNotContain("Golf", pages[1]);
        Assert.Contains("REPORT B\n", pages[2]);
        Assert.Contains("Page 1/1", pages[2]);
    }

    [Fact]
    public void OutputPDFFillsTheTemplateWithTheTwoColumnTable()
    {
        string png = Path.Combine(folder, "scan.png");
        new Bitmap(40, 20).Save(png, System.Drawing.Imaging.ImageFormat.Png);
        // OutputPDF gets a plain two-column table here, and its name must match the template's
        // push button "Table". The IMGSRC: prefix marks the value as an image file path, which is
        // counted as the one image below.
        DataTable rows = new DataTable("Table");
        rows.Columns.Add("Label");
        rows.Columns.Add("Value");
        rows.Rows.Add("Engine", "1.4 TSI");
        rows.Rows.Add("", "Fault memory");
        rows.Rows.Add("", "IMGSRC:" + png);
        ReportInfoClass report = Report("DIAGNOSTIC REPORT", rows, false);
        // The template's STR_Customer field already holds "Customer: ", and the expected
        // "Customer: Miller" shows that the value is appended. STR_VIN's "<STR_VIN>" marker is
        // expected to be replaced in place.
        report.SubstituteFields["STR_Customer"] = "Miller";
        report.SubstituteFields["STR_VIN"] = "WVW123";
        string output = Path.Combine(folder, "form.pdf");

        int boxes;
        Assert.True(Call(() => new ReportCreator(Template()).OutputPDF(output, new List<ReportInfoClass> { report }, "Page"), out boxes));
        Assert.Equal(0, boxes);

        string page = Assert.Single(Pages(output));
        foreach (string text in new[] { "Engine", "1.4 TSI", "Fault memory", "Customer: Miller", "VIN WVW123 checked", "Page 1/1" })
        {
            Assert.Contains(text, page);
        }
        Assert.Equal(1, Images(output));
    }

    [Fact]
    public void OutputPDFGivesEachTablePageOfEachReportAPage()
    {
        // Sixty rows are expected to fill the template's two table pages, "Table" and "Table_2",
        // so the second report lands on a third page.
        DataTable longRows = TypedRows(Enumerable.Range(1, 60).Select(i => new object[] { 5, "Row " + i, "value" }).ToArray());
        DataTable shortRows = TypedRows(new object[] { 0, "Second report", null });
        string output = Path.Combine(folder, "forms.pdf");

        int boxes;
        Assert.True(Call(() => new ReportCreator(Template()).OutputPDF(output, new List<ReportInfoClass> { Report("A", longRows, true), Report("B", shortRows, true) }, "Sheet"), out boxes));
        Assert.Equal(0, boxes);

        string[] pages = Pages(output);
        Assert.Equal(3, pages.Length);
        Assert.Contains("Row 1\n", pages[0]);
        // The page label comes from OutputPDF's third argument, "Sheet", not from the report's
        // STR_Page value "Page".
        Assert.Contains("Sheet 1/2", pages[0]);
        Assert.Contains("Row 60", pages[1]);
        Assert.Contains("Sheet 2/2", pages[1]);
        Assert.Contains("Second report", pages[2]);
        Assert.Contains("Sheet 1/1", pages[2]);
    }

    [Fact]
    public void AnExistingOutputFileIsRefused()
    {
        string output = Path.Combine(folder, "exists.pdf");
        // Both output methods must refuse an existing file, close exactly one form each, return
        // false and leave "kept" untouched.
        File.WriteAllText(output, "kept");
        List<ReportInfoClass> reports = new List<ReportInfoClass> { Report("DIAGNOSTIC REPORT", TypedRows(new object[] { 0, "Title", null }), true) };

        int v2Boxes, formBoxes;
        Assert.False(Call(() => new ReportCreator("").OutputV2PDF(output, reports), out v2Boxes));
        Assert.False(Call(() => new ReportCreator(Template()).OutputPDF(output, reports, "Page"), out formBoxes));

        Assert.Equal(1, v2Boxes);
        Assert.Equal(1, formBoxes);
        Assert.Equal("kept", File.ReadAllText(output));
    }

    static ReportInfoClass Report(string title, DataTable items, bool isVersion2)
    {
        DataTable header = new DataTable();
        header.Columns.Add("Vehicle");
        header.Columns.Add("Customer");
        header.Columns.Add("Date");
        header.Rows.Add("Golf", "Miller", "2026-12-13");
        return new ReportInfoClass
        {
            SubstituteFields = new Dictionary<string, string> { { "STR_DiagnosticReport", title }, { "STR_Page", "Page" } },
            HeaderTable = header,
            TableItems = items,
            isVersion2 = isVersion2
        };
    }

    /// <summary> Typed rows: the row type, its text or image, and the value that type 5 shows. </summary>
    static DataTable TypedRows(params object[][] rows)
    {
        // Named "Table" so that OutputPDF can find the template's push button of that name.
        DataTable table = new DataTable("Table");
        table.Columns.Add("Type", typeof(int));
        table.Columns.Add("Item", typeof(object));
        table.Columns.Add("Value", typeof(string));
        foreach (object[] row in rows)
        {
            table.Rows.Add(row);
        }
        return table;
    }

    /// <summary>
    /// A two-page form: push buttons "Table" and "Table_2" for the table pages, a text field
    /// STR_Customer to append to, STR_VIN with a marker, and Page_Index on both pages.
    /// </summary>
    string Template()
    {
        string path = Path.Combine(folder, "template.pdf");
        Document document = new Document(PageSize.A4);
        PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(path, FileMode.Create));
        document.Open();
        // Page_Index is one field whose two widget kids sit on pages 1 and 2, so it appears on
        // both template pages.
        PdfFormField pageIndex = PdfFormField.CreateTextField(writer, false, false, 0);
        pageIndex.FieldName = "Page_Index";
        for (int page = 1; page <= 2; page++)
        {
            PdfFormField pageIndexWidget = new TextField(writer, new Rectangle(400, 60, 555, 80), null).GetTextField();
            pageIndexWidget.PlaceInPage = page;
            pageIndex.AddKid(pageIndexWidget);
        }
        // Marks the page as used so the writer keeps it although it holds only annotations; the
        // same is done before the second page is closed.
        writer.PageEmpty = false;
        writer.AddAnnotation(pageIndex);
        writer.AddAnnotation(new PushbuttonField(writer, new Rectangle(40, 100, 555, 640), "Table").Field);
        writer.AddAnnotation(new TextField(writer, new Rectangle(40, 760, 555, 780), "STR_Customer") { Text = "Customer: " }.GetTextField());
        writer.AddAnnotation(new TextField(writer, new Rectangle(40, 730, 555, 750), "STR_VIN") { Text = "VIN <STR_VIN> checked" }.GetTextField());
        document.NewPage();
        writer.PageEmpty = false;
        writer.AddAnnotation(new PushbuttonField(writer, new Rectangle(40, 100, 555, 640), "Table_2").Field);
        document.Close();
        return path;
    }

    /// <summary> Runs a call, closes each message box it shows and counts them. </summary>
    static bool Call(Func<bool> call, out int boxes)
    {
        int closed = 0;
        // A Windows Forms timer ticks only while messages are pumped, so it fires during any modal
        // loop the call opens and not after the call returns.
        using (Timer timer = new Timer { Interval = 100 })
        {
            timer.Tick += (sender, e) =>
            {
                // ToList copies OpenForms first, because closing a form removes it from the
                // collection being enumerated.
                foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
                {
                    box.Close();
                    closed++;
                }
            };
            timer.Start();
            bool result = call();
            boxes = closed;
            return result;
        }
    }

    static string[] Pages(string pdf)
    {
        // With "-" as the output, pdftotext writes to standard output and ends each page with a
        // form feed; trimming the last one leaves one string per page.
        return Poppler("pdftotext", "-q \"" + pdf + "\" -").TrimEnd('\f').Split('\f');
    }

    static int Images(string pdf)
    {
        // pdfimages -list prints two header lines, then one row per image whose third column is
        // its type; counting rows of type "image" leaves out masks.
        return Poppler("pdfimages", "-q -list \"" + pdf + "\"").Split('\n').Count(line => Regex.IsMatch(line, @"^\s*\d+\s+\d+\s+image "));
    }

    static string Poppler(string tool, string arguments)
    {
        using (Process process = Process.Start(new ProcessStartInfo(tool, arguments) { RedirectStandardOutput = true, UseShellExecute = false }))
        {
            // Reading all output before WaitForExit stops the tool from blocking on a full pipe.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }
}
