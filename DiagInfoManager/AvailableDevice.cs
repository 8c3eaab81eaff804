using System;
using System.Windows.Forms;
using System.Management;

namespace DiagInfoManager
{
    /// <summary> An TalriRix scanner that has been, or can be connected to this computer, 
    /// and is listed when scanning via WMI </summary>
    public class AvailableDevice
    {
        /// <summary> The type as determined by this programme </summary>
        private DortaTroTester _TesterType;
        /// <summary> The scanner type  </summary>
        public DortaTroTester TesterType { get { return _TesterType; } }

        /// <summary> Hardware serial facility </summary>
        private string _SerialNumber = "";
        /// <summary> Hardware Serial file facility </summary>
        public string SerialNumber { get { return _SerialNumber; } }

        /// <summary> The Wmi discovered drive/s for each Tester </summary>
        private string _DriveLetter = "";
        /// <summary>
        /// Holds the letter as passed to the constructor. UserDataDirectory adds the colon itself,
        /// so a letter "E" with a DataFolder of "\Files" yields "E:\Files"; passing "E:" would give
        /// "E::\Files".
        /// </summary>
        public string DriveLetter { get { return _DriveLetter; } }

        /// <summary> 
        /// The Wmi discovered data drive for each scanner, which refers to the
        /// drive/folder where the captured files are located for that scanner 
        /// </summary>
        public string UserDataDirectory { get { return String.Format("{0}:{1}", _DriveLetter, TesterType.DataFolder); } }

        /// <summary>
        /// Set to true by the constructor; as a public field, any code may change it afterwards.
        /// </summary>
        public bool StillAvailable;

        /// <summary> 
        /// Creates a discovered scanner
        /// </summary>
        public AvailableDevice(DortaTroTester TesterType, string Serial, string DriveLetter)
        {
            // TesterType must not be null, since UserDataDirectory reads its DataFolder every time
            // it is called.
            _TesterType = TesterType;
            _SerialNumber = Serial;
            StillAvailable = true;
            _DriveLetter = DriveLetter;
        }

    }
}
