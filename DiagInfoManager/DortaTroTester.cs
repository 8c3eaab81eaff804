namespace DiagInfoManager
{
    /// <summary> A kind of tester, with the folder on its drive that holds the captured files </summary>
    public class DortaTroTester
    {
        private string _DataFolder;
        /// <summary> The folder on the tester's drive, from its root, for example "\Files" </summary>
        public string DataFolder { get { return _DataFolder; } }

        public DortaTroTester(string DataFolder)
        {
            _DataFolder = DataFolder;
        }
    }
}
