using vsecapi;

namespace SM.SystemShield.ViewModels
{
    public partial class SSWizardScanViewModel
    {
        /// <summary>
        /// Scans the path with a new scanner and remediates through a second one. Runs until the
        /// scan ends or is cancelled; only an uncancelled scan is marked complete.
        /// </summary>
        private void StartAVScan(string path)
        {
            m_ScanPath = path;
            FilesScannedInt = 0;
            DetectedInfectionsInt = 0;
            NeutralizedInfectionsInt = 0;
            NowScanningTxt = "";
            IsScanComplete = false;
            IsScanCancelled = false;
            IsInProgress = true;

            lock (m_Lock)
            {
                scanner = new CVSEScannerClass();
                scanner2 = new CVSEScannerClass();
            }
            UpdateSettings(scanner.Settings);
            UpdateSettings(scanner2.Settings);

            scanner.OnBeginObject += Scanner_OnBeginObject;
            scanner.OnEndObject += Scanner_OnEndObject;
            scanner.OnBeginInObject += Scanner_OnBeginInObject;
            scanner.OnEndInObject += Scanner_OnEndInObject;
            scanner2.OnDetect += Scanner2_OnDetect;
            scanner2.OnEndObject += Scanner2_OnEndObject;
            try
            {
                scanner.Scan(path);
            }
            finally
            {
                scanner.OnBeginObject -= Scanner_OnBeginObject;
                scanner.OnEndObject -= Scanner_OnEndObject;
                scanner.OnBeginInObject -= Scanner_OnBeginInObject;
                scanner.OnEndInObject -= Scanner_OnEndInObject;
                scanner2.OnDetect -= Scanner2_OnDetect;
                scanner2.OnEndObject -= Scanner2_OnEndObject;
            }

            if (!IsScanCancelled)
            {
                IsInProgress = false;
                IsScanComplete = true;
            }
        }
    }
}
