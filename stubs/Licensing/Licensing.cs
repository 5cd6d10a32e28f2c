// Stand-in for the maker's licensing library (melretro.Licensing: the licence information, the licence
// file helper, the licence manager and its strings). The licence check stays in force: there is no
// licence here, so every product is unregistered; no key or licence file is read or written, and the
// licence manager (the registration program) can't be started on this machine.
using System;
using System.IO;
using System.Windows.Forms;

namespace melretro.Licensing
{
    /// <summary>What the licence allows: available (registered, trial or limited) or not.</summary>
    public class LicenseInfoPP
    {
        public bool IsAvaiable { get; internal set; }
        public bool IsLimited { get; internal set; }
        public bool IsTrial { get; internal set; }
        public int LimitationObjectCount { get; internal set; }

        /// <summary>No licence: not available, not a trial, no limit.</summary>
        public static LicenseInfoPP Unlicensed => new LicenseInfoPP();
    }

    public static class LicenseManagerPP
    {
        /// <summary>The product a licence file belongs to: its file name without extension.</summary>
        public static string GetLicenseFileProductName(string licenseFile) => Path.GetFileNameWithoutExtension(licenseFile ?? string.Empty);
    }

    /// <summary>Checks a product's licence and tells its listeners the outcome.</summary>
    public class LicenseManager
    {
        public LicenseManager(string licenseFile)
        {
            LicenseFile = licenseFile;
        }

        public string LicenseFile { get; }

        public LicenseInfoPP LicenseInfo { get; private set; } = LicenseInfoPP.Unlicensed;

        public event EventHandler LicenseInfoChanged;

        /// <summary>Checks the licence: there is none here, so the product is unregistered.</summary>
        public LicenseInfoPP CheckLicense()
        {
            LicenseInfo = LicenseInfoPP.Unlicensed;
            LicenseInfoChanged?.Invoke(this, EventArgs.Empty);
            return LicenseInfo;
        }

        /// <summary>Starts the registration program for a product: it is not on this machine.</summary>
        public void StartLicenseManagerSTB(string productName)
        {
            MessageBox.Show("The licence manager for " + productName + " is not available on this machine.", "Licence");
        }
    }
}

namespace melretro.Licensing.Localization
{
    public static class Resources
    {
        public static string lblLimitedEdition => "Limited edition";
        public static string lblTrialEdition => "Trial edition";
        public static string lblRegistredEdition => "Registered edition";
        public static string lblUnRegistredEdition => "Unregistered edition";
        public static string lblClickToRegister => "Click to register";
    }
}
