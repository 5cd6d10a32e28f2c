using ArchestrA.Core;
using System;
using System.Data.SqlClient;
using System.Security.AccessControl;
using System.Security.Principal;

namespace SQLDataRuntimeServer
{
   // Member Declarations
    public partial class SQLDataRuntime : IPrimitiveRuntime
    {
        //------------------------------------------
        // The DataLocation type is an internal type that describes possible destinations 
        // for transferring data retrieved from the database.
        //------------------------------------------
        private enum DataLocation
        {
            /// <summary>
            /// This stays Undefined until the first query or append. Record selection and
            /// auto-update copy nothing while it is Undefined.
            /// </summary>
            Undefined,
            AssignedAttribute,
            TempAttribute
        }

        #region member variables
        ElleLix.Core.IPrimitiveRuntimeSite2 site2;
        ElleLix.Core.IPrimitiveRuntimeSite site;

        // The onScan variable captures the degree to which the primitive really is on-scan.
        //   Startup may complete before the scan state is set, and the DBConnectStateCmd can be set
        //   before the on-scan state goes true.
        bool onScan;                       // Stores whether the Enable and Execute methods are expected to be active (the primitive is on-scan)
        /// <summary>
        /// This identifies this primitive in the attribute handles built for temp attributes.
        /// </summary>
        short primitiveId;               // Used in SetAttribute function calls - Identifies internal Attribute objects when writing internal temp attributes

        /// <summary>
        /// This holds the plain password for the DCM layer; the attribute holds only the encrypted
        /// form.
        /// </summary>
        String password;

        private bool ReadonlyDBAccess;
        /// <summary>
        /// This is set once a DBToAttr read succeeds, or after a write refresh into assigned
        /// attributes. It is cleared when the attribute writes are answered.
        /// </summary>
        private bool DBToAttrPhaseTwo = false; // First phase is the DB Read, then the attribute writes 

        // If the attributes are simultaneously requesting a disconnect and then initiating a new connection,
        // we need to avoid signaling the disconnect error condition inappropriately. This flag is used to
        // record the state as the disconnect is now-oriented.
        private bool disconnectRequested;

        // Information used when an asynchronous response is needed
        private Int32 AsyncResponseId;
        /// <summary>
        /// Together with AsyncResponseId, this identifies the one pending client write to be
        /// answered later.
        /// </summary>
        private ElleLix.Core.ECALLCONTEXTFLAG AsyncResponseCallContext;

        // The currentDbToXXXTarget member variable allows daisy-chaining of methods
        private DataLocation currentDbToXXXTarget = DataLocation.Undefined;

        // Configure backing store for the AttrWriteStatus array
        AttrWriteStatusClass AttrWriteStatus;

        // Authentication mode setting
        enum AuthenticationMode
        {
            /// <summary>
            /// These values are cast directly from the attribute's custom enum value, so the
            /// numbers must stay as they are.
            /// </summary>
            ArchestraUser = 1,
            WindowsUser = 2,
            SQLUser = 3
        }

        // Specifies the Object Interface - attribute IDs of this primitive
        private enum ID : short
        {
            /// <summary>
            /// Each value is passed as the attribute id in site calls, so renumbering one reads or
            /// writes a different attribute.
            /// </summary>
            DBName = 100,
            DBTableName = 101,
            DBServerName = 102,
            _TableDef = 103,
            AttrToDBAppendCmd = 104,
            QueryString = 105,
            DBToTempCmd = 106,
            ErrorDesc = 107,
            AttrToDBReplaceCmd = 108,
            DBToAttrCmd = 109,
            TempToDBReplaceCmd = 110,
            TempToDBAppendCmd = 111,
            AttrWriteComplete = 112,
            ErrorDBRead = 113,
            DBWriteTimeout = 114,
            TempToAttrCmd = 116,
            RecordDeleteCmd = 117,
            AttrToTempCmd = 118,
            ErrorDBWrite = 119,
            ErrorDeletingDBRecord = 120,
            RecordSelectNextCmd = 121,
            RecordSelectPreviousCmd = 122,
            RecordLastSelected = 123,
            RecordFirstSelected = 124,
            SemaphoreDBWrite = 125,
            SemaphoreAttrWrite = 126,
            AttrWriteInhibitDelay = 127,
            ErrorSelectNextRecord = 128,
            ErrorCode = 129,
            _UserPassword = 130,
            _UserName = 131,
            RecordCnt = 132,
            ErrorsResetAllCmd = 133,
            QueryColumnName = 134,
            QueryColumnValue = 135,
            QueryStringEnable = 136,
            AttrWriteCompleteResetCmd = 137,
            RecordSingleSelected = 139,
            _IdentityColumnName = 140,
            _Domain = 141,
            _ConnectionString = 142,
            AuthenicationMode = 143,
            TempAttrQualityResetCmd = 144,
            TempToDBQualityIgnore = 145,
            TempToAttrQualityIgnore = 146,
            AttrToDBQualityIgnore = 147,
            _AuthenticationModeEnum = 148,
            DBConnectStateCmd = 149,
            DBAutoConnect = 150,
            DBConnectState = 151,
            ErrorSelectPreviousRecord = 152,
            DBWriteCnt = 153,
            DBWriteFailedCnt = 154,
            DBReadFailedCnt = 155,
            DBReadCnt = 156,
            LastCmdExecutionDuration = 157,
            DBConnectionUpTime = 158,
            DiagnosticsResetCmd = 159,
            DBReadOnly = 160,
            AutoUpdateSelection = 161,
            ErrorSelectFirstRecord = 162,
            ErrorSelectLastRecord = 163,
            RecordSelectFirstCmd = 164,
            RecordSelectLastCmd = 165,
            UseDatabaseView = 167,
            AttrWriteStatus = 168,
            RecordCurrentIndex = 169,
            DCMConnectionTimeout = 170,
            MaxConnections = 171,
            CommandTimeout = 172,
            MaxRecords = 173
        }

        private const short VARIANT_TRUE = -1; // TRUE is expressed as -1 in VBScript
        private const short VARIANT_FALSE = 0;

        // Attribute property IDs used in attribute handles
        private const short PROPERTY_ID_MX_DATA_TYPE = 4;
        /// <summary>
        /// Property ids select which part of an attribute a handle addresses: type, value or
        /// quality.
        /// </summary>
        private const short PROPERTY_ID_MX_VALUE = 10;
        private const short PROPERTY_ID_QUALITY = 13;

        /// <summary>
        /// This adds the temp and assigned attribute bindings to a DCM column.
        /// </summary>
        private class Column : DcmAccess.DbColumn
        {
            private readonly SQLDataRuntime Host;
            public Column(SQLDataRuntime host)
            {
                Host = host;
            }

            /// <summary>
            /// The value is written only when it carries a data type, but quality is always
            /// written. The same handle is reused with the property switched.
            /// </summary>
            public void SetTempAttribute(MxValue Val, Int16 Quality)
            {
                ElleLix.Core.AttributeHandle AHandle = new ElleLix.Core.AttributeHandle();

                AHandle.shPrimitiveId = Host.primitiveId;
                AHandle.shAttributeId = TempAttributeId;
                AHandle.shIndex1 = 0;
                AHandle.shPropertyId = PROPERTY_ID_MX_VALUE;
                // Write the value
                if (Val.GetDataType() != MxDataType.MxNoData)
                     Host.site.SetAttribute(ref AHandle, Val);

                // Update Properties: Quality
                AHandle.shPropertyId = PROPERTY_ID_QUALITY;
                MxValue DataQuality = new MxValueClass();
                Int16 qq = Quality;
                DataQuality.PutMxDataQuality(ref qq);
                Host.site.SetAttribute(ref AHandle, DataQuality);
            }

            public void SetAssignedAttribute(MxValue Val)
            {
                AssignedAttribute.MxValue = Val;
            }

            /// <summary>
            /// Quality is read through the site on every access; nothing is cached.
            /// </summary>
            public aaQuality TempAttributeQuality
            {
                get
                {
                    ElleLix.Core.AttributeHandle AHandle = new ElleLix.Core.AttributeHandle();

                    AHandle.shPrimitiveId = Host.primitiveId;
                    AHandle.shAttributeId = TempAttributeId;
                    AHandle.shIndex1 = 0;
                    AHandle.shPropertyId = PROPERTY_ID_QUALITY;
                    MxValue result = new MxValueClass();
                    Host.site.GetAttribute(ref AHandle, result);

                    return new aaQuality(result.GetMxDataQuality());
                }
            }

            public MxValue TempAttributeValue
            {
                get
                {
                    ElleLix.Core.AttributeHandle AHandle = new ElleLix.Core.AttributeHandle();

                    AHandle.shPrimitiveId = Host.primitiveId;
                    AHandle.shAttributeId = TempAttributeId;
                    AHandle.shIndex1 = 0;
                    AHandle.shPropertyId = PROPERTY_ID_MX_VALUE;
                    MxValue result = new MxValueClass();
                    Host.site.GetAttribute(ref AHandle, result);

                    return result;
                }
            }

            /// <summary>
            /// -1 means no temp attribute, and it stays so for columns with AccessMode None.
            /// </summary>
            public Int16 TempAttributeId = -1;

            public ElleLix.RuntimeServices.MxAttribute AssignedAttribute;

            /// <summary>
            /// This is a 1-based index into AttrWriteStatus.
            /// </summary>
            public Int32 WriteStatusIndex;


            public void InitializeTempAttributeType()
            {
                ElleLix.Core.AttributeHandle AHandle = new ElleLix.Core.AttributeHandle();

                AHandle.shPrimitiveId = Host.primitiveId;
                AHandle.shAttributeId = TempAttributeId;
                AHandle.shIndex1 = 0;
                AHandle.shPropertyId = PROPERTY_ID_MX_DATA_TYPE;

                MxValue MxValue = new MxValueClass();
                // This uses the DCM layer's type mapping, not the runtime's MxTypeForSqlType.
                MxValue.PutMxDataType(DcmAccess.MxTypeForSqlType(DataType));
                Host.site.SetAttribute(ref AHandle, MxValue);
            }

            public bool TempAttributeExists()
            {
                return !(TempAttributeId == -1);
            }
        }

        /// <summary>
        /// This is a write-only view onto the AttrWriteStatus array attribute, with 1-based element
        /// indices.
        /// </summary>
        private class AttrWriteStatusClass
        {
            private SQLDataRuntime sdr;
            public AttrWriteStatusClass(SQLDataRuntime sdr)
            {
                this.sdr = sdr;
            }

            public MxStatus this[Int32 index]
            {
                set
                {
                    sdr.site2.PutMxStatusArrayItem((short)ID.AttrWriteStatus, index, value);
                }
            }

            public int Length
            {
                set
                {
                    sdr.site2.SetNumElements((short)ID.AttrWriteStatus, value);
                }
            }
        }

        // This list of error messages/codes is not redundantly stored in the resource file
        private enum Error
        {
            /// <summary>
            /// These codes are shown plus 11000 when reported through ReportOperationalError; for
            /// example, CANT_WHILE_OFF_SCAN 10505 becomes 21505.
            /// </summary>
            SUCCESSFUL = 0,
            NO_RECORD_FOUND = -200,
            NO_RECORD_SELECTED = -204,
            NO_RECORD_FOUND_NEXT = -211,
            NO_RECORD_FOUND_PREV = -212,
            FAILED_SET_VALUE = -240,
            QUERY_STRING_EMPTY = -250,
            QUALITY_NOT_GOOD_ATTR = -351,
            QUALITY_NOT_GOOD_TEMP = -352,
            SEMAPHORE_ACTIVE = -500,
            NOT_CONNECTED = -552,
            OFF_AUTO_CONN = -560,
            READ_ONLY_MODE = -561,
            CANT_SET_PASSWORD = 10500,
            CANT_BE_NEGATIVE = 10501,
            CANNOT_SET_VALUE = 10502,
            QUERY_STRING_ENABLED = 10503,
            QUERY_STRING_NOT_ENABLED = 10504,
            CANT_WHILE_OFF_SCAN = 10505,
            NEED_IDENTITY_COLUMN = 10506,
            NO_AUTOUPDATE_WITHOUT_IDENTITY = 10507,   
            QUALITY_NOT_GOOD_ATTR2 = 10508,                 // QUALITY_NOT_GOOD_ATTR becomes an exception on setting.
            NO_WRITEABLE_COLUMN_EXISTS = 10509,
            CANT_EXECUTE_SIMULTANEOUS_COMMANDS = 10510,
            NO_ASSIGNED_AND_WRITEABLE_COLUMN_EXISTS = 10511,
            MUST_BE_GREATER_THAN_ZERO = 10512,
            DATATYPE_CONVERSION_FAILURE = 10513,
            /// <summary>
            /// DCM_COMMAND_FAILURE becomes 22000 and WRITE_TIMEOUT becomes 23000. New codes must
            /// stay at or below 21767 so the sum still fits a short.
            /// </summary>
            DCM_COMMAND_FAILURE = 11000,
            WRITE_TIMEOUT = 12000
        }

        #endregion
    }
}
