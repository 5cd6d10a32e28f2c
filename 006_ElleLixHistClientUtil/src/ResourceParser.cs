/*
 * Reads named string resources from a ResourceManager and parses them into an int or a Size. When
 * a resource is missing or malformed, it logs a warning and returns a zero value instead of
 * throwing.
 */
using System;
using System.Resources;
using System.Drawing;

using Diag = ElleLix.Diagnostics;

namespace ElleLix.HistClient.Util{
    /// <summary>
    /// for resource parsing.
    /// </summary>
    public class ResourceParser {

        ResourceManager m_resourceManager;

        public ResourceParser(ResourceManager resourceManager){
            m_resourceManager = resourceManager;
        }

        public int GetInt32(string stringName){
            try {
                string resourceValue = GetString(stringName);
                return int.Parse(resourceValue);
            }catch(Exception exc){
                Diag.Logger.LogWarning(exc.Message);
            }
            return 0;
        }

        public Size GetSize(string stringName){
            try {
                string resourceValue = GetString(stringName);
                // A value such as "120,45" splits into two parts and gives Size(120, 45); "120" or
                // "1,2,3" throws and yields Size.Empty.
                string[] dims = resourceValue.Split(',');
                if (dims.Length != 2){
                    throw new ArgumentException("Invalid size resource: " + stringName);
                }
                int width = int.Parse(dims[0]);
                int height = int.Parse(dims[1]);
                return new Size(width, height);
            }catch(Exception exc){
                Diag.Logger.LogWarning(exc.Message);
            }
            return Size.Empty;
        }

        /// <summary>
        /// A missing resource becomes an exception, so both callers report it through the same
        /// warning path.
        /// </summary>
        private string GetString(string stringName){
            string resourceValue = m_resourceManager.GetString(stringName);
            if (resourceValue == null){
                throw new ArgumentException("Invalid string resource: " + stringName);
            }
            return resourceValue;
        }
    }
}
