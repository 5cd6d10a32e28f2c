namespace ElleLix.Database.Grid
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resource1
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resource1()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SQLDataGridUserCtrl.Resource1", typeof(Resource1).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string ElleLixNotPresent
        {
            get
            {
                return ResourceManager.GetString("ElleLixNotPresent", resourceCulture);
            }
        }

        internal static string Cancelled
        {
            get
            {
                return ResourceManager.GetString("Cancelled", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap ChevronButton
        {
            get
            {
                object obj = ResourceManager.GetObject("ChevronButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ChevronButtonCollapse
        {
            get
            {
                object obj = ResourceManager.GetObject("ChevronButtonCollapse", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string ConnectionFailed
        {
            get
            {
                return ResourceManager.GetString("ConnectionFailed", resourceCulture);
            }
        }

        internal static string ConnectionSucceeded
        {
            get
            {
                return ResourceManager.GetString("ConnectionSucceeded", resourceCulture);
            }
        }

        internal static string Database
        {
            get
            {
                return ResourceManager.GetString("Database", resourceCulture);
            }
        }

        internal static string DefaultFont
        {
            get
            {
                return ResourceManager.GetString("DefaultFont", resourceCulture);
            }
        }

        internal static string DefaultFont1
        {
            get
            {
                return ResourceManager.GetString("DefaultFont1", resourceCulture);
            }
        }

        internal static string error
        {
            get
            {
                return ResourceManager.GetString("error", resourceCulture);
            }
        }

        internal static string FailedLoadDataReader
        {
            get
            {
                return ResourceManager.GetString("FailedLoadDataReader", resourceCulture);
            }
        }

        internal static string InvalidDataSet
        {
            get
            {
                return ResourceManager.GetString("InvalidDataSet", resourceCulture);
            }
        }

        internal static string InvalidLoginDetected
        {
            get
            {
                return ResourceManager.GetString("InvalidLoginDetected", resourceCulture);
            }
        }

        internal static string InvalidQueryString
        {
            get
            {
                return ResourceManager.GetString("InvalidQueryString", resourceCulture);
            }
        }

        internal static string LastQueryStatus
        {
            get
            {
                return ResourceManager.GetString("LastQueryStatus", resourceCulture);
            }
        }

        internal static string LinesReturned
        {
            get
            {
                return ResourceManager.GetString("LinesReturned", resourceCulture);
            }
        }

        internal static string NoRecordsReturned
        {
            get
            {
                return ResourceManager.GetString("NoRecordsReturned", resourceCulture);
            }
        }

        internal static string NoStatus
        {
            get
            {
                return ResourceManager.GetString("NoStatus", resourceCulture);
            }
        }

        internal static string QueryFailure
        {
            get
            {
                return ResourceManager.GetString("QueryFailure", resourceCulture);
            }
        }

        internal static string ReadSucceeded
        {
            get
            {
                return ResourceManager.GetString("ReadSucceeded", resourceCulture);
            }
        }

        internal static string RefreshIgnored
        {
            get
            {
                return ResourceManager.GetString("RefreshIgnored", resourceCulture);
            }
        }

        internal static string RequestCanceled
        {
            get
            {
                return ResourceManager.GetString("RequestCanceled", resourceCulture);
            }
        }

        internal static string RetrieveIgnored
        {
            get
            {
                return ResourceManager.GetString("RetrieveIgnored", resourceCulture);
            }
        }

        internal static string Security
        {
            get
            {
                return ResourceManager.GetString("Security", resourceCulture);
            }
        }

        internal static string SecuritySQLServer
        {
            get
            {
                return ResourceManager.GetString("SecuritySQLServer", resourceCulture);
            }
        }

        internal static string SecurityWindows
        {
            get
            {
                return ResourceManager.GetString("SecurityWindows", resourceCulture);
            }
        }

        internal static string Server
        {
            get
            {
                return ResourceManager.GetString("Server", resourceCulture);
            }
        }

        internal static string SQLQuery
        {
            get
            {
                return ResourceManager.GetString("SQLQuery", resourceCulture);
            }
        }

        internal static string Success
        {
            get
            {
                return ResourceManager.GetString("Success", resourceCulture);
            }
        }

        internal static string TestConIgnored
        {
            get
            {
                return ResourceManager.GetString("TestConIgnored", resourceCulture);
            }
        }

        internal static string WriteFailure
        {
            get
            {
                return ResourceManager.GetString("WriteFailure", resourceCulture);
            }
        }

        internal static string WriteIgnored
        {
            get
            {
                return ResourceManager.GetString("WriteIgnored", resourceCulture);
            }
        }

        internal static string WriteSucceeded
        {
            get
            {
                return ResourceManager.GetString("WriteSucceeded", resourceCulture);
            }
        }
    }
}
