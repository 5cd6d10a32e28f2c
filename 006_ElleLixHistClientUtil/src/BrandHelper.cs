namespace ElleLix.HistClient.Util {
    using System;
    using Diag = ElleLix.Diagnostics;
    using System.IO;
    using System.Xml;
    using System.Drawing;
    using System.Globalization;

    /// <summary>
    /// This class is used to load the Xml data.
    /// BrandHelper locates the branding folder according to the AF version, to load the Xml.
    /// </summary>
    public class BrandHelper {
        #region Private Members

        // Branding XML file path and File name string constants.
        private const string DirBranding = "\\ElleLix\\HistorianClient\\{0}\\Branding\\";
        /// <summary>
        /// Initializes a new instance of the BrandHelper class.
        /// </summary>
        private BrandHelper() {
            // GetBrandName calls GetXmlPath again, so the AF version is read twice.
            brandFolderPath = GetXmlPath();
            brandName = GetBrandName();
        }

        /// <summary>
        /// Get Instance for singleton pattern.
        /// </summary>
        public static BrandHelper Instance {
            get {
                // Built on first access. After that, the path and brand name stay fixed for the
                // life of the process.
                if (instance == null) {
                    instance = new BrandHelper();                     
                }
                return instance; 
            }
        }

        /// <summary>
        /// Get the Brand name.
        /// </summary>
        public string BrandName {
            get {
                return brandName;
            }
        }

        /// <summary>
        /// Gets the Image from brand folder.
        /// </summary>
        /// <param name="imageName">Image name as string.</param>
        /// <returns>Image object.</returns>
        public Image GetImage(string imageName) {
            Bitmap bitmap = null;
            // The folder path is empty when no AF version was found, and then imageName resolves
            // against the working directory. A missing file returns null. The Bitmap keeps the
            // file locked until it is disposed.
            string brandImagePath = this.brandFolderPath + imageName;
            try {
                if (File.Exists(brandImagePath)) {
                    bitmap = new Bitmap(brandImagePath);
                }
            }
            catch (ArgumentNullException exc) {
                Diag.Logger.LogError(exc.ToString());
            }

            return bitmap;
        }

        /// <summary>
        /// Get the Brand XML folder path and return the required path.
        /// </summary>
        private static string GetXmlPath() {
            // Returns an empty string when there is no AF version or one of the caught exceptions
            // occurs.
            string afVersion = string.Empty;
            string brandfolderPath = string.Empty;

            // Only the four listed exception types are caught. Any other exception reaches the
            // constructor and Instance.
            try {
                zalleDorGlobalFunctions obConversion = new zalleDorGlobalFunctions();
                if (obConversion != null) {
                    afVersion = obConversion.GetAFVersion();
                }

                if (!string.IsNullOrEmpty(afVersion)) {
                    string commonProgramFilesFolderPath =
                        Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
                    // With version V, this gives CommonProgramFiles +
                    // "\ElleLix\HistorianClient\V\Branding\". The trailing backslash is needed
                    // because callers append file names directly.
                    brandfolderPath = commonProgramFilesFolderPath + string.Format(CultureInfo.InvariantCulture,
                                            DirBranding, afVersion);
                }
            }
            catch (FormatException exc) {
                Diag.Logger.LogError(exc.ToString());
            }
            catch (ArgumentNullException exc) {
                Diag.Logger.LogError(exc.ToString());
            }
            catch (ArgumentException exc) {
                Diag.Logger.LogError(exc.ToString());
            }
            catch (InvalidOperationException exc) {
                Diag.Logger.LogError(exc.ToString());
            }
            return brandfolderPath;
        }

        /// <summary>
        /// Gets the brandname from Xml.If error occurs then brand name is set to default.
        /// </summary>
        private static string GetBrandName() {
            // The default brand is kept when the path is empty or an ArgumentNullException occurs.
            // Other exceptions, including failure to create the COM object, reach the caller.
            string brandName = BrandIxvoto;
            try {
                // There is no COM where Windows Forms are managed (Mono): the default brand stays.
                if (!WindowsFunction.NativeWindows) {
                    return brandName;
                }
                // The COM object is created by CLSID before the path check, so it is created even
                // when there is no brand folder.
                Interop.aaBrandingManager.BrandingManager brandingManagerObject = 
                    (Interop.aaBrandingManager.BrandingManager)Activator.CreateInstance(
                    Type.GetTypeFromCLSID(new Guid("F4C9757C-F2A6-4F58-A3C6-524AF553E77C")));

                string brandfolderPath = GetXmlPath();
                if (!string.IsNullOrEmpty(brandfolderPath)) {
                    string xmlPath = brandfolderPath + "BrandInfo.xml";
                    brandingManagerObject.LoadXmlFile(xmlPath);
                    brandName = brandingManagerObject.GetBrandValue();
                }
            }
            catch (ArgumentNullException exc) {
                Diag.Logger.LogError(exc.ToString());
            }

            return brandName;
        }

        #endregion

        #region Private Variables

        /// <summary>Branding Folder Path as string.</summary>
        private string brandFolderPath;

        /// <summary>Brand name as string.</summary>
        private string brandName;

        /// <summary>Ixvoto string constant.</summary>
        private const string BrandIxvoto = "Ixvoto";

        /// <summary>Private static instance for singleton pattern.</summary>
        private static BrandHelper instance = null;

        #endregion
    }
}
