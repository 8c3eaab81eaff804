/*
 * Checks that each language class returns its own text through the interface, and that
 * AvailableDevice keeps the tester, serial and drive it was given.
 */
using DiagInfoManager;
using Xunit;

public class DiagInfoManagerTests
{
    [Fact]
    public void EachLanguageGivesItsTextExactlyThroughTheInterface()
    {
        LanguageInterface[] languages = { new LanguageStrings_EN(), new LanguageStrings_DE(), new LanguageStrings_FR() };

        Assert.Equal("Select a folder to store the files from the tester", languages[0].STR_SelectFolderTesterFiles());
        Assert.Equal("Wählen Sie einen Ordner um die Dateien vom Tester zu speichern. ", languages[1].STR_SelectFolderTesterFiles());
        Assert.Equal("Sélectionner un dossier ", languages[2].STR_SelectFolderTesterFiles());
    }

    [Fact]
    public void DeviceJoinsDriveLetterAndDataFolder()
    {
        DortaTroTester tester = new DortaTroTester(@"\Files");
        AvailableDevice device = new AvailableDevice(tester, "SN-0042", "E");

        // The drive letter "E" gains a colon and is followed by the tester's DataFolder "\Files",
        // giving "E:\Files".
        Assert.Equal(@"E:\Files", device.UserDataDirectory);
        Assert.Same(tester, device.TesterType);
        Assert.Equal("SN-0042", device.SerialNumber);
        Assert.True(device.StillAvailable);
    }
}
