using vsecapi;

namespace SM.SystemShield.ViewModels
{
    public partial class SSWizardScanViewModel
    {
        /// <summary>
        /// Scans the path with a new scanner and remediates through a second one. Runs until the
        /// scan ends or is cancelled; only an uncancelled scan that is still the current one (no
        /// Start over began another) is marked complete.
        /// </summary>
        private void StartAVScan(string path)
        {
            // This run's own scanners. A run that Start over replaced reports nothing more, so the
            // file it was inside when stopped does not count in this run.
            CVSEScanner scanner = new CVSEScannerClass(), scanner2 = new CVSEScannerClass();
            CVSEScanner previous, previous2;
            lock (m_Lock)
            {
                previous = this.scanner;
                previous2 = this.scanner2;
                this.scanner = scanner;
                this.scanner2 = scanner2;
            }
            if (previous != null)
                Unhook(previous, previous2);

            m_ScanPath = path;
            FilesScannedInt = 0;
            DetectedInfectionsInt = 0;
            NeutralizedInfectionsInt = 0;
            NowScanningTxt = "";
            IsScanComplete = false;
            IsScanCancelled = false;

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
                Unhook(scanner, scanner2);
            }

            bool isCurrent;
            lock (m_Lock)
            {
                isCurrent = this.scanner == scanner;
            }
            if (!IsScanCancelled && isCurrent)
            {
                IsInProgress = false;
                IsScanComplete = true;
            }
        }

        private void Unhook(CVSEScanner scanner, CVSEScanner scanner2)
        {
            scanner.OnBeginObject -= Scanner_OnBeginObject;
            scanner.OnEndObject -= Scanner_OnEndObject;
            scanner.OnBeginInObject -= Scanner_OnBeginInObject;
            scanner.OnEndInObject -= Scanner_OnEndInObject;
            scanner2.OnDetect -= Scanner2_OnDetect;
            scanner2.OnEndObject -= Scanner2_OnEndObject;
        }
    }
}
