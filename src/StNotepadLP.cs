/*
 * The licence provider of StNotepadForm. Its License's LicenseKey is the licensee when
 * HKCU\Software\SemitransNotepad3 holds a user name and key that the form's SymmetricEncryption
 * accepts (as Register checks them), else "Trial Version" while the trial record says the trial
 * runs (the days left go to the form's trialDaysRemaining), else "InvalidLicense".
 */
using System;
using System.ComponentModel;
using Microsoft.Win32;

namespace StNotepad
{
    internal class StNotepadLP : LicenseProvider
    {
        // The trial record's length in days and the offset its day count is stored with.
        private const int TrialDays = 32;
        private const int DayCounterOffset = 2000;

        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            StNotepadForm form = instance as StNotepadForm;
            SymmetricEncryption encryption = form != null ? form.g : new SymmetricEncryption(EncryptionType.Syvirio);

            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\SemitransNotepad3"))
            {
                if (key != null)
                {
                    string userName = Convert.ToString(key.GetValue("User Name"));
                    string licenseKey = Convert.ToString(key.GetValue("License Key"));
                    if (userName != string.Empty && licenseKey != string.Empty)
                    {
                        bool? accepted = encryption.Guptapada(userName, licenseKey);
                        if (accepted == true)
                            return new StNotepadLicense('"' + userName + '"');
                        if (!accepted.HasValue)
                            return new StNotepadLicense(userName);
                    }
                }
            }

            if (encryption.UpdateRegistation())
            {
                if (form != null)
                {
                    using (RegistryKey record = Registry.CurrentUser.OpenSubKey(@"Software\Actv\Sn30"))
                        form.trialDaysRemaining = TrialDays - (Convert.ToInt32(record.GetValue("nodut")) - DayCounterOffset);
                }
                return new StNotepadLicense("Trial Version");
            }
            return new StNotepadLicense("InvalidLicense");
        }

        private class StNotepadLicense : License
        {
            private readonly string licenseKey;

            public StNotepadLicense(string licenseKey)
            {
                this.licenseKey = licenseKey;
            }

            public override string LicenseKey
            {
                get { return licenseKey; }
            }

            public override void Dispose()
            {
            }
        }
    }
}
