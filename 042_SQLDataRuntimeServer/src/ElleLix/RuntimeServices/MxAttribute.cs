/*
 * Wraps one supervisory attribute reference on the message-exchange connection that the primitive
 * runtime site supplies. Construction fetches the connection and registers the reference, tying
 * its quality to one item of an MxStatus array attribute. Each read property calls
 * SupervisoryGetAttribute again and caches the returned value, quality and status in fields. Each
 * write sends the value and then stores the write status in that status array item on the site,
 * where WriteStatus and WriteSucceeded read it back. Static helpers convert between .NET objects
 * and IMxValue, and Dispose, also reached from the finalizer, unregisters the reference.
 */
using System;

using ArchestrA.Core;

namespace ElleLix.RuntimeServices
{
    public class MxAttribute : IDisposable
    {
        /// <summary>
        /// Shared by every instance: when false, enumeration values convert to their string text,
        /// and when true, to their integer ordinal.
        /// </summary>
        private static bool ordinalEnum = false;
        /// <summary>
        /// Overwritten by every read property with the latest value from the connection.
        /// </summary>
        private IMxValue mxVal = (IMxValue)new MxValue();
        private IMxSupervisoryConnection connection;
        private short quality;
        /// <summary>
        /// Zero means no reference is registered; ReferenceString and Dispose check it before
        /// unregistering.
        /// </summary>
        private int referenceID;
        private string reference = null;
        /// <summary>
        /// Combined with mxStatusAttrIndex as "reference[index]" so the registered attribute's
        /// quality follows that status item.
        /// </summary>
        private string mxStatusAttrReference;
        private IPrimitiveRuntimeSite2 site = null;
        private short mxStatusAttrId;
        private int mxStatusAttrIndex;
        private MxStatus readStatus;
        private MxStatus writeStatus;

        /// <summary>
        /// site2 must also implement IMxConnectionAccess or the cast throws. Site, status
        /// reference, id and index are set before ReferenceString because its setter uses all of
        /// them.
        /// </summary>
        public MxAttribute(string reference, string mxStatusAttrReference, short id, int index, IPrimitiveRuntimeSite2 site2)
        {
            this.site = site2;
            this.mxStatusAttrReference = mxStatusAttrReference;
            this.mxStatusAttrId = id;
            this.mxStatusAttrIndex = index;
            object RuntimeObject;
            ((ElleLix.MessageExchange.IMxConnectionAccess)site2).GetMxConnection(out RuntimeObject);
            this.connection = (IMxSupervisoryConnection)RuntimeObject;
            // Assigning through the property, not the field, performs the registration.
            ReferenceString = reference;
        }

        /// <summary>
        /// Unregisters the reference if Dispose was never called; Dispose suppresses this finalizer
        /// once it has run.
        /// </summary>
        ~MxAttribute()
        {
            Dispose();
        }

        public static bool OrdinalEnum
        {
            get { return ordinalEnum; }
            set { ordinalEnum = value; }
        }

        /// <summary>
        /// Types without a case, such as MxDouble, MxEnumeration and MxElapsedTime, fall through to
        /// null, which MxValueFromObject turns into an MxValue with nothing put in it.
        /// </summary>
        public static object DefaultValue(MxDataType Type)
        {

            switch (Type)
            {
                case MxDataType.MxInteger:
                    return 0;
                case MxDataType.MxFloat:
                    return float.NaN;
                case MxDataType.MxString:
                    return "";
                case MxDataType.MxEncodedString:
                    return "";
                case MxDataType.MxBoolean:
                    return false;
                case MxDataType.MxTime:
                    return new DateTime(1900, 1, 1);
            }

            return null;
        }

        public static MxValue DefaultMxValue(MxDataType MxType)
        {
            // For example, MxInteger gives a boxed 0, which takes the int branch and becomes
            // PutInteger(0).
            return MxValueFromObject(DefaultValue(MxType));
        }

        public static MxValue MxValueFromObject(object o)
        {

            MxValue val = new MxValue();

            // Null yields a fresh MxValue without any Put call.
            if (o == null)
                return val;
            //Construct ObjMxValue from value.
            Type t = o.GetType();

            // Matches the exact runtime type. Small integral types widen to int, and uint is cast
            // to int, so in an unchecked context 3000000000u becomes -1294967296. Decimal converts
            // to double, and a Guid is stored as its string form.
            if (t == typeof(bool))
                ((IMxValue)val).PutBoolean((bool)o);

            else if (t == typeof(byte))
                ((IMxValue)val).PutInteger((byte)o);

            else if (t == typeof(char))
                ((IMxValue)val).PutInteger((char)o);

            else if (t == typeof(ushort))
                ((IMxValue)val).PutInteger((ushort)o);

            else if (t == typeof(short))
                ((IMxValue)val).PutInteger((short)o);

            else if (t == typeof(uint))
                ((IMxValue)val).PutInteger((int)((uint)o));

            else if (t == typeof(int))
                ((IMxValue)val).PutInteger((int)o);

            else if (t == typeof(float))
                ((IMxValue)val).PutFloat((float)o);

            else if (t == typeof(double))
                ((IMxValue)val).PutDouble((double)o);

            else if (t == typeof(string))
                ((IMxValue)val).PutString((string)o);

            else if (t == typeof(decimal))
                ((IMxValue)val).PutDouble((double)((decimal)o));

            else if (t == typeof(Guid))
                ((IMxValue)val).PutString(((Guid)o).ToString());

            else if (t == typeof(DateTime))
            {
                // ToFileTime converts to UTC and counts 100 ns ticks from 1601-01-01; it throws
                // for earlier dates.
                ulong FileTime = (ulong)((DateTime)o).ToFileTime();
                VBFILETIME FT;

                // Splits the 64-bit count into halves; the low half keeps its bit pattern even
                // when the int turns negative, e.g. 0x80000000 becomes -2147483648.
                FT.HighDateTime = (int)(FileTime >> 32);
                FT.LowDateTime = (int)(FileTime & 0xFFFFFFFF);

                ((IMxValue)val).PutTime(ref FT);
            }

            else if (t == typeof(TimeSpan))
            {
                // TimeSpan ticks are split into 32-bit halves the same way as the file time above.
                long elapsed = ((TimeSpan)o).Ticks;
                VB_LARGE_INTEGER li;

                li.HighPart = (int)(elapsed >> 32);
                li.LowPart = (int)(elapsed & 0xFFFFFFFF);

                ((IMxValue)val).PutElapsedTime(ref li);
            }

            else
            {
                ((IMxValue)val).Empty();

                // Any other type leaves the value emptied and only logs a warning; nothing is
                // thrown.
                ElleLix.Diagnostics.Logger.LogWarning(String.Format("MxAttribute does not support the datatype: {0} of the supplied SQL object", t.FullName));
            }

            return val;
        }

        /// <summary>
        /// Arrays, meaning one or more dimensions, come back as their whole string form. Scalars
        /// are converted by their own data type.
        /// </summary>
        public static object ObjectFromMxValue(IMxValue mxVal)
        {
            short cDimensions;
            mxVal.GetDimensionCount(out cDimensions);
            if (cDimensions >= 1)
                return mxVal.GetString();

            return ObjectFromMxValueWithSpecifiedType(mxVal, mxVal.GetDataType());
        }

        public static object ObjectFromMxValueWithSpecifiedType(IMxValue mxVal, MxDataType mxDataType)
        {
            switch (mxDataType)
            {
                case MxDataType.MxBoolean:
                    return mxVal.GetBoolean();
                // The result type depends on the static OrdinalEnum flag: a string when it is
                // false, an integer when it is true.
                case MxDataType.MxEnumeration:
                    if (OrdinalEnum == false)
                        return mxVal.GetString();
                    return mxVal.GetInteger();
                case MxDataType.MxInteger:
                    return mxVal.GetInteger();
                case MxDataType.MxFloat:
                    return mxVal.GetFloat();
                case MxDataType.MxDouble:
                    return mxVal.GetDouble();
                case MxDataType.MxString:
                case MxDataType.MxStatus:
                case MxDataType.MxQuality:
                case MxDataType.MxEncodedString:
                    return mxVal.GetString();
                case MxDataType.MxTime:
                    {
                        VBFILETIME vbftm;
                        mxVal.GetTime(out vbftm);

                        // Each half is cast through uint first so that a negative low half cannot
                        // sign-extend into the high 32 bits.
                        ulong uTime = (((ulong)(uint)vbftm.HighDateTime) << 32) | (uint)vbftm.LowDateTime;
                        // The ticks count from year 1; adding 1600 years moves them to the 1601
                        // file-time epoch, e.g. 0 becomes 1601-01-01. ToLocalTime then treats that
                        // unspecified-kind value as UTC.
                        DateTime dtResult = new DateTime((long)uTime);
                        dtResult = dtResult.AddYears(1600).ToLocalTime();
                        return dtResult;
                    }
                case MxDataType.MxElapsedTime:
                    {
                        VB_LARGE_INTEGER vbli = mxVal.GetElapsedTime();
                        // Rebuilds the 64-bit tick count the same way as the time case and returns
                        // it as a TimeSpan.
                        ulong ulElapsedTime = ((ulong)(uint)vbli.HighPart << 32) | ((uint)vbli.LowPart);
                        return new TimeSpan((long)ulElapsedTime);
                    }
                // Empty and unrecognised types return marker strings rather than null.
                case MxDataType.MxEmpty:
                    return "<Empty>";

                default:
                    return "<Custom Structure>";
            }
        }

        /// <summary>
        /// Returns null when the read status is not OK. The conversion goes through the MxValue
        /// property, which issues a second SupervisoryGetAttribute, so the object returned comes
        /// from that later read.
        /// </summary>
        public object Value
        {
            // The following is a lazy attribute that is only evaluated when the actual Value is called.
            get
            {
                mxVal = connection.SupervisoryGetAttribute(referenceID, out quality, out readStatus);
                if (readStatus.Category != MxStatusCategory.MxCategoryOK)
                    return null;
                return ObjectFromMxValue(this.MxValue);
            }

            set
            {
                // The write status is copied into the site's status array item; WriteStatus and
                // WriteSucceeded read it from there, not from this field.
                connection.SupervisorySetAttribute(referenceID, MxValueFromObject(value), out writeStatus);
                site.PutMxStatusArrayItem(mxStatusAttrId, mxStatusAttrIndex, writeStatus);
            }
        }

        public string ReferenceString
        {
            get
            {
                return reference;
            }
            set
            {
                // The field is updated before registration, so it holds the new string even if
                // registration throws.
                reference = value;
                // Releases the previous registration first so that changing the reference does not
                // leave it registered.
                if (referenceID != 0)
                {
                    connection.SupervisoryUnregisterReference(referenceID);
                    referenceID = 0;
                }
                MxReference mxReference = new MxReference();
                mxReference.FullReferenceString = this.reference;
                // The context is the string read from the site by Tagname.
                mxReference.Context = this.Tagname();
                // now register the actual attribute reference - we need to tie its quality to the quality of the MxStatus array item.
                referenceID = connection.SupervisoryRegisterReference(mxReference, false, true, mxStatusAttrReference + "[" + mxStatusAttrIndex + "]");
                // Just in case...
                readStatus.Category = MxStatusCategory.MxCategoryNotInitialized;
                // Resets both cached statuses so results from the previous reference are not
                // reported for the new one.
                writeStatus.Category = MxStatusCategory.MxCategoryNotInitialized;
            }
        }

        /// <summary>
        /// Reads the attribute at a fixed handle from the site and returns it as a string.
        /// </summary>
        private string Tagname()
        {
            AttributeHandle aHandle = new AttributeHandle();
            aHandle.shPrimitiveId = 2;
            aHandle.shAttributeId = 100;
            aHandle.shPropertyId = 10;
            MxValue objMxValue = new MxValue();
            ((IPrimitiveRuntimeSite)site).GetAttribute(ref aHandle, objMxValue);

            return objMxValue.GetString();
        }

        public MxValue MxValue
        {
            get
            {
                // Returns the raw value without checking readStatus, unlike Value; quality and
                // status are cached as a side effect.
                mxVal = connection.SupervisoryGetAttribute(referenceID, out quality, out readStatus);

                return (MxValue)mxVal;
            }

            set
            {
                // Writes the value unconverted and records the status on the site exactly as the
                // Value setter does.
                connection.SupervisorySetAttribute(referenceID, value, out writeStatus);
                site.PutMxStatusArrayItem(mxStatusAttrId, mxStatusAttrIndex, writeStatus);
            }
        }

        public short Quality
        {
            get
            {
                // Every access performs a full read, so Quality and ReadStatus read in turn may
                // come from different reads.
                mxVal = connection.SupervisoryGetAttribute(referenceID, out quality, out readStatus);

                return quality;
            }
        }

        public MxStatus ReadStatus
        {
            get
            {
                mxVal = connection.SupervisoryGetAttribute(referenceID, out quality, out readStatus);

                return readStatus;
            }
        }

        public MxStatus WriteStatus
        {
            get
            {
                // Reads whatever the site's status array item currently holds.
                writeStatus = site.GetMxStatusArrayItem(mxStatusAttrId, mxStatusAttrIndex);
                return writeStatus;
            }
        }

        public IPrimitiveRuntimeSite2 Site
        {
            // Changes only the site used for status items and Tagname; the connection taken in the
            // constructor stays in use.
            set
            {
                site = value;
            }
        }

        public bool WriteSucceeded
        {
            get
            {
                writeStatus = this.WriteStatus;

                // A NotWritable category counts as success alongside OK.
                return (writeStatus.Category == MxStatusCategory.MxCategoryOK) ||
                    (writeStatus.Category == MxStatusCategory.MxCategoryNotWritable);
            }

        }

        #region IDisposable Members

        /// <summary>
        /// Safe to call more than once because referenceID is zeroed after unregistering.
        /// </summary>
        public void Dispose()
        {
            if (referenceID != 0)
            {
                connection.SupervisoryUnregisterReference(referenceID);
                referenceID = 0;
            }
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
