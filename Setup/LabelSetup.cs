using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
namespace Setup
{
    public class LabelSetup
    {
        private float _currentWidth;
        private float _currentHeight;

        public const string DomainInfo = "https://zb.labelportal.example";

        public static string LabelName => "TALDAVIK";
        public static string CompanyName => "ZENMERIA";
        public static int LabelId => 5034;

        /// <summary>
        /// Static field initializers run in text order, so this line must stay above
        /// DefaultUpdateServerSuffix and NumberedUpdateServerSuffixFormat. If it moved below them,
        /// they would format a null and lose the label name.
        /// </summary>
        public static readonly string LowercaseLabelName = LabelNameNoSpace.ToLower();
        private static readonly string DefaultUpdateServerSuffix = string.Format("{0}.labelportal.example/", LowercaseLabelName);
        /// <summary>
        /// The field initializers for the original size run before this body, so these assignments
        /// override them. A null originalSize keeps the 900x567 design size.
        /// </summary>
        public LabelSetup(Size currentSize, Size? originalSize)
        {
            _currentWidth = currentSize.Width;
            _currentHeight = currentSize.Height;
            if (originalSize != null)
            {
                _originalWidth = originalSize.Value.Width;
                _originalHeight = originalSize.Value.Height;
            }
            else
            {
                _originalWidth = 900.0F;
                _originalHeight = 567.0F;
            }
        }

        /// <summary>
        /// The doubled braces leave a literal {0} in the result, so this value is itself a format
        /// string whose slot takes the server number before the label name.
        /// </summary>
        private static readonly string NumberedUpdateServerSuffixFormat = string.Format("{{0}}{0}.labelportal.example", LowercaseLabelName);

        private float _originalWidth = 900.0F;
        private float _originalHeight = 567.0F;

        public static string LabelNameNoSpace => RemoveAllWhiteSpace(LabelName);
        public static string CompanyNameNoSpace => RemoveAllWhiteSpace(CompanyName);

        /// <summary>
        /// A missing registry value becomes 0, and 0 or 1 uses the default suffix. An even number n
        /// becomes n+1 and an odd number is kept, so 4 and 5 both give a suffix starting with 5.
        /// </summary>
        public static string UpdateServerSuffix()
        {
            var serverNumber = GetServerNumber().GetValueOrDefault();
            if (serverNumber == 0 || serverNumber == 1) return DefaultUpdateServerSuffix;
            return string.Format(NumberedUpdateServerSuffixFormat, (serverNumber % 2 == 0 ? serverNumber + 1 : serverNumber));
        }

        /// <summary>
        /// Drops every character for which char.IsWhiteSpace is true; a null argument throws from
        /// Where.
        /// </summary>
        static string RemoveAllWhiteSpace(string s)
        {
            var sb = new StringBuilder();
            foreach (var c in s.Where(c => !char.IsWhiteSpace(c)))
            {
                sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Registry.GetValue yields null when the key or the value is missing, and this returns
        /// null in that case. A present value goes through Convert.ToInt32, so non-numeric string
        /// data throws FormatException.
        /// </summary>
        public static int? GetServerNumber()
        {
            var val = Registry.GetValue($@"HKEY_LOCAL_MACHINE\SOFTWARE\{CompanyName}\{LabelName}", "Custom1Key", null);
            return val != null ? (int?)Convert.ToInt32(val) : null;
        }

        /// <summary>
        /// Uses the same lookup and conversion as GetServerNumber, for the Custom2Key value.
        /// </summary>
        public static int? GetCustom2Key()
        {
            var val = Registry.GetValue($@"HKEY_LOCAL_MACHINE\SOFTWARE\{CompanyName}\{LabelName}", "Custom2Key", null);
            return val != null ? (int?)Convert.ToInt32(val) : null;
        }

        /// <summary>
        /// Both portal links put LabelId in the mylabel query value.
        /// </summary>
        public static string BackofficeLink => $@"https://{ZBDomainInfo}/authToApp.php?pagetoopen=backoffice&&mylabel={LabelId}";

        public static string BugReportLink =>
            $@"https://{ZBDomainInfo}/authToApp.php?pagetoopen=bugreport&&mylabel={LabelId}";

        private static string ZBDomainInfo => "zb.labelportal.example";

		#region Responsive Layout Coordinates

		/// <summary>
		/// Each point is a design coordinate scaled by RelativeX or RelativeY and rounded by
		/// Convert.ToInt32. With a current width of 1350 over the 900 design width, RelativeX is
		/// 1.5 and the close button's left edge moves from 868 to 1302.
		/// </summary>
		public Point MinimizeButtonPosTl => new Point(Convert.ToInt32(RelativeX * 843.0), Convert.ToInt32(RelativeY * 5.0));
        public Point MinimizeButtonPosBr => new Point(Convert.ToInt32(RelativeX * 868.0), Convert.ToInt32(RelativeY * 25.0));
        public Point CloseButtonPosTl => new Point(Convert.ToInt32(RelativeX * 868.0), Convert.ToInt32(RelativeY * 5.0));
        public Point CloseButtonPosBr => new Point(Convert.ToInt32(RelativeX * 893.0), Convert.ToInt32(RelativeY * 25.0));
        public Point SplashCloseButtonPosTl => new Point(Convert.ToInt32(SplashRelativeX * 268.0), Convert.ToInt32(SplashRelativeY * 3.0));
        public Point SplashCloseButtonPosBr => new Point(Convert.ToInt32(SplashRelativeX * 291.0), Convert.ToInt32(SplashRelativeY * 25.0));
        public Point MainTabHomeTl => new Point(Convert.ToInt32(RelativeX * 8.0), Convert.ToInt32(RelativeY * 80.0));
        public Point MainTabHomeBr => new Point(Convert.ToInt32(RelativeX * 228.0), Convert.ToInt32(RelativeY * 113.0));
        public Point MainTabScanTl => new Point(Convert.ToInt32(RelativeX * 8.0), Convert.ToInt32(RelativeY * 117.0));
        public Point MainTabScanBr => new Point(Convert.ToInt32(RelativeX * 228.0), Convert.ToInt32(RelativeY * 150.0));
        public Point MainTabDefragTl => new Point(Convert.ToInt32(RelativeX * 8.0), Convert.ToInt32(RelativeY * 154.0));
        public Point MainTabDefragBr => new Point(Convert.ToInt32(RelativeX * 228.0), Convert.ToInt32(RelativeY * 187.0));
        public Point MainTabBackupTl => new Point(Convert.ToInt32(RelativeX * 8.0), Convert.ToInt32(RelativeY * 191.0));
        public Point MainTabBackupBr => new Point(Convert.ToInt32(RelativeX * 228.0), Convert.ToInt32(RelativeY * 224.0));
        public Point MainTabSettingsTl => new Point(Convert.ToInt32(RelativeX * 8.0), Convert.ToInt32(RelativeY * 228.0));
        public Point MainTabSettingsBr => new Point(Convert.ToInt32(RelativeX * 228.0), Convert.ToInt32(RelativeY * 261.0));
        public Point MainTabRegisterTl => new Point(Convert.ToInt32(RelativeX * 40.0), Convert.ToInt32(RelativeY * 475.0));
        public Point MainTabRegisterBr => new Point(Convert.ToInt32(RelativeX * 225.0), Convert.ToInt32(RelativeY * 508.0));

        /// <summary>
        /// Computed on every read from the sizes stored at construction, which nothing here changes
        /// afterwards.
        /// </summary>
        public float RelativeX => _currentWidth / _originalWidth;
        public float RelativeY => _currentHeight / _originalHeight;

        /// <summary>
        /// Splash scaling ignores originalSize and always divides by the fixed 296x411 splash size.
        /// </summary>
        public float SplashRelativeX => _currentWidth / 296.0F;
        public float SplashRelativeY => _currentHeight / 411.0F;

		#endregion Responsive Layout Coordinates

		#region HardCoded Company Info
        public static string Eula => $@"https://{ZBDomainInfo}/application/eula_TaldaVik.txt";
        public static string PrivacyPolicy => $@"https://{ZBDomainInfo}/privacy-policy.php";
        public static string UninstallInstructions => $@"http://docs.uninstallhelp.example/taldavik-uninstall/";
        public static string LegalCopyright
        {
            get
            {
                // If reading the assembly's version info throws, falls back to text built from
                // CompanyName and the current year.
                try
                {
                    return System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).LegalCopyright;
                }
                catch (Exception)
                {
                    return string.Format("Copiright © {0}, {1}", CompanyName, DateTime.Now.Year);
                }

            }

        }
        public static string CompanyNameFileInfo
        {
            get
            {
                // Falls back to the CompanyName constant if reading the version info throws.
                try
                {
                    return System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).CompanyName;
                }
                catch (Exception)
                {
                    return CompanyName;
                }
            }
        }
        #endregion HardCoded Company Info


    }
}
