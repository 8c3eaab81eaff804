/*
 * Builds one English report in code and writes it to the folder given. A PNG screenshot is saved
 * first because one row names it by path. A header table supplies the vehicle and customer block,
 * and a typed row table lists one row of each type from 0 to 8 plus forty value rows. The same
 * report list goes to OutputV2PDF, and also to OutputPDF with the page label when a template path
 * is given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using CreateDiagnosticPDF;
using DiagInfoManager;

/// <summary>
/// Writes a report with a header table and rows of every type: report_v2.pdf through OutputV2PDF,
/// and report_form.pdf through OutputPDF when a template is given.
/// </summary>
static class Program
{
    static Bitmap Draw(Color color, string text)
    {
        Bitmap image = new Bitmap(300, 120);
        using (Graphics graphics = Graphics.FromImage(image))
        {
            graphics.Clear(color);
            graphics.DrawString(text, SystemFonts.DefaultFont, Brushes.Black, 10, 50);
        }
        return image;
    }

    static int Main(string[] args)
    {
        if (args.Length < 1 || args.Length > 2)
        {
            Console.Error.WriteLine("usage: ReportExample.exe <output folder> [template.pdf]");
            return 1;
        }
        // Creates the output folder if it is missing, since the screenshot and both PDFs are
        // written into it.
        Directory.CreateDirectory(args[0]);
        string screenshot = Path.Combine(args[0], "screenshot.png");
        Draw(Color.LightBlue, "Screenshot (row type 7, a PNG file)").Save(screenshot, ImageFormat.Png);

        LanguageInterface language = new LanguageStrings_EN();
        DataTable header = new DataTable();
        header.Columns.Add(language.STR_VehicleInfo());
        header.Columns.Add(language.STR_Customer());
        header.Columns.Add(language.STR_Date());
        // Each header row is one line of the header table, and its three cells follow the three
        // columns added above.
        header.Rows.Add("VW Golf 1.4 TSI", "J. Miller", "2026-12-13");
        header.Rows.Add("WVWZZZ1KZ6W000001", "Job 4711", "");

        // The table's name is the name of the template's push-button field.
        DataTable rows = new DataTable("Table");
        // Type selects how a row is drawn, and Item holds its text, a file path or an image. Value
        // is filled only for type 5, where it is shown beside the item.
        rows.Columns.Add("Type", typeof(int));
        rows.Columns.Add("Item", typeof(object));
        rows.Columns.Add("Value", typeof(string));
        rows.Rows.Add(0, "Engine control unit", null);
        rows.Rows.Add(1, language.STR_DTCs(), null);
        rows.Rows.Add(2, "P0300 Random misfire detected", null);
        rows.Rows.Add(3, "Throttle adaptation completed", null);
        rows.Rows.Add(4, "Injector test not completed", null);
        rows.Rows.Add(5, "Mileage", "84 000 km");
        rows.Rows.Add(6, "", null);
        rows.Rows.Add(7, screenshot, null);
        // A type 8 row carries the image object itself, which is why Item is typed object rather
        // than string.
        rows.Rows.Add(8, Draw(Color.LightYellow, "Bitmap (row type 8, a System.Drawing.Image)"), null);
        for (int i = 1; i <= 40; i++)
        {
            rows.Rows.Add(5, "Live value " + i, (i * 25) + " rpm");
        }

        ReportInfoClass report = new ReportInfoClass
        {
            SubstituteFields = new Dictionary<string, string>
            {
                { "STR_DiagnosticReport", language.STR_DiagnosticReport() },
                { "STR_Page", language.STR_Page() },
                { "STR_Customer", "J. Miller" },
                { "STR_VIN", "WVWZZZ1KZ6W000001" }
            },
            HeaderTable = header,
            TableItems = rows,
            isVersion2 = true
        };
        List<ReportInfoClass> reports = new List<ReportInfoClass> { report };

        string output = Path.Combine(args[0], "report_v2.pdf");
        Console.WriteLine("OutputV2PDF {0}: {1}", output, new ReportCreator("").OutputV2PDF(output, reports));
        if (args.Length == 2)
        {
            output = Path.Combine(args[0], "report_form.pdf");
            Console.WriteLine("OutputPDF {0}: {1}", output, new ReportCreator(args[1]).OutputPDF(output, reports, language.STR_Page()));
        }
        return 0;
    }
}
