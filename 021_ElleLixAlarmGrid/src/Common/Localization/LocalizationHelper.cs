using System;
using System.Configuration;
using System.IO;
using System.Text;

namespace ElleLix.AlarmGrid.Common.Localization
{
    /// <summary>Where the InTouch application runs from: the setting "InTouchAppPath" of the
    /// host's configuration, else the environment variable INTOUCH_APP_PATH; empty when neither is set.</summary>
    public static class AlmCmtLocalization
    {
        private static string s_path;

        public static string InTouchAppPath
        {
            get
            {
                if (s_path == null)
                {
                    s_path = ConfigurationManager.AppSettings["InTouchAppPath"]
                        ?? Environment.GetEnvironmentVariable("INTOUCH_APP_PATH")
                        ?? string.Empty;
                }
                return s_path;
            }
            set { s_path = value ?? string.Empty; }
        }

        /// <summary>The application's InTouch.ini.</summary>
        public static string IniFile => Path.Combine(InTouchAppPath, "InTouch.ini");
    }

    /// <summary>
    /// Translates alarm texts into the InTouch application's current language: the language is
    /// read from InTouch.ini, the alarm and tag comments through the application's dictionary
    /// (LangDll). Outside an InTouch application, or where LangDll is not present, texts stay as
    /// they are.
    /// </summary>
    public class LocalizationHelper
    {
        /// <summary>True when the InTouch application folder is set and exists.</summary>
        public bool IsInInTouchPath()
        {
            string path = AlmCmtLocalization.InTouchAppPath;
            return !string.IsNullOrEmpty(path) && Directory.Exists(path);
        }

        /// <summary>The language of InTouch.ini's [InTouch] LanguageID; 0 when there is none.</summary>
        public uint GetCurrentLanguageID()
        {
            if (!IsInInTouchPath() || !File.Exists(AlmCmtLocalization.IniFile))
            {
                return 0;
            }
            foreach (string line in File.ReadAllLines(AlmCmtLocalization.IniFile))
            {
                string[] kv = line.Split('=');
                if (kv.Length == 2 && string.Equals(kv[0].Trim(), "LanguageID", StringComparison.OrdinalIgnoreCase)
                    && uint.TryParse(kv[1].Trim(), out uint id))
                {
                    return id;
                }
            }
            return 0;
        }

        public string GetLocalizedClass(string alarmClass)
        {
            return Util.StringUtil.GetLocalizationString(alarmClass);
        }

        public string GetLocalizedType(string alarmType)
        {
            return Util.StringUtil.GetLocalizationString(alarmType);
        }

        /// <summary>The state's display text, as looked up by the caller.</summary>
        public string GetLocalizedState(string state, string localizedState)
        {
            return string.IsNullOrEmpty(localizedState) ? state : localizedState;
        }

        public string GetLocalizedTagComment(string tagName, string comment)
        {
            return Translate(comment, val => NativeMethods.GetAlmCommentTranslation(tagName, (int)GetCurrentLanguageID(), AlmCmtLocalization.IniFile, val));
        }

        public string GetLocalizedAlarmComment(string tagName, string provider, string group, string comment)
        {
            return Translate(comment, val => NativeMethods.GetGalaxyAlmCommentTranslation(tagName, (int)GetCurrentLanguageID(), provider, group, val));
        }

        private string Translate(string text, Func<StringBuilder, bool> lookup)
        {
            if (!IsInInTouchPath() || GetCurrentLanguageID() == 0)
            {
                return text;
            }
            try
            {
                var val = new StringBuilder(1024);
                return lookup(val) && val.Length > 0 ? val.ToString() : text;
            }
            catch (DllNotFoundException)
            {
                return text;
            }
            catch (EntryPointNotFoundException)
            {
                return text;
            }
        }
    }
}
