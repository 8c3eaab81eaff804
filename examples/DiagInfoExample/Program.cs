/*
 * Picks a language class from the first argument and prints a few of its texts in brackets. It
 * then builds an AvailableDevice from the drive letter and serial given, and prints its serial and
 * data directory.
 */
using System;
using DiagInfoManager;

/// <summary> Prints a few texts in the language asked for, then a discovered device's serial and data directory. </summary>
static class Program
{
    static int Main(string[] args)
    {
        LanguageInterface language = null;
        // With any argument count other than three, no case matches, so language stays null and
        // the usage is printed; ToUpperInvariant lets "de" select German.
        switch (args.Length == 3 ? args[0].ToUpperInvariant() : "")
        {
            case "EN": language = new LanguageStrings_EN(); break;
            case "DE": language = new LanguageStrings_DE(); break;
            case "FR": language = new LanguageStrings_FR(); break;
        }
        if (language == null)
        {
            Console.Error.WriteLine("usage: DiagInfoExample.exe EN|DE|FR <drive letter> <serial>");
            return 1;
        }

        Console.WriteLine("[{0}]", language.STR_DiagnosticReport());
        Console.WriteLine("[{0}]", language.STR_ConnectTester());
        Console.WriteLine("[{0}]", language.STR_SelectFolderTesterFiles());
        Console.WriteLine("[{0}]", language.STR_ModelYear());

        // The constructor takes the serial before the drive letter, so args[2] comes first; per
        // the tests, drive "E" with "\Files" gives "E:\Files".
        AvailableDevice device = new AvailableDevice(new DortaTroTester(@"\Files"), args[2], args[1]);
        Console.WriteLine("{0}: {1}", language.STR_TesterConnected(), device.SerialNumber);
        Console.WriteLine(device.UserDataDirectory);
        return 0;
    }
}
