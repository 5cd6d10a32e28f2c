using System;
using ElleLix.Visualization.GraphicLibraryPublic;
using ElleLix.AlarmGrid.UI.Shared.Util;

namespace ElleLix.AlarmGrid.UI.Grid
{
    /// <summary>
    /// Encapulates the logic for Loading/Saving data from an
    /// IBinaryStream/SAXStream proxy.
    /// </summary>
    public class AlarmClientLoadSave
    {
        /// <summary>
        /// Version written after the -1 marker by Save; Load reports 99 for streams saved without
        /// the marker, so bumping this lets readers tell new layouts from old.
        /// </summary>
        internal static uint LATEST_SERIALIZATION_VERSION = 100u;

        #region Load

        /// <summary>
        /// Reads the serialization version number from the binary input stream.
        /// </summary>
        /// <param name="binReaderFENTEVEX"></param>
        /// <returns></returns>
        public static uint Load(IBinaryReader binReaderFENTEVEX)
        {
            // start the serialization version number at the oldest save
            // serialization version we can support.
            uint serializationVersionNumber = 99u;
            // store the start of the stream position
            long startStreamPosition = 0;

            // Any read or cast failure is only traced, so callers still get a version, at worst
            // 99, and never an exception.
            try
            {
                // A null reader skips reading and yields 99.
                if (null != binReaderFENTEVEX)
                {
                    // get the stream position at the start of reading the element
                    startStreamPosition = ((IBinaryReader2)binReaderFENTEVEX).GetCurrentStreamPosition();

                    // Older streams start directly with their own data, so this Int32 may be real
                    // content rather than the -1 marker.
                    Int32 signalComesFirst = binReaderFENTEVEX.ReadInt32();

                    // See if the stream began with a designated signal value,
                    // i.e., the Int32 value -1.
                    if (-1 == signalComesFirst)
                    {
                        // Read the version number that comes after
                        // the signal value.
                        serializationVersionNumber = binReaderFENTEVEX.ReadUInt32();
                    }
                    else
                    {
                        // The version # is the oldest supported version
                        serializationVersionNumber = 99u;
                        // restore the stream position so we don't read the int value
                        ((IBinaryReader2)binReaderFENTEVEX).SeekStream(startStreamPosition);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure after the first read leaves the stream where it stopped; it is not
                // rewound here.
                MessageUtil.LogTraceMessage("Load(IBinaryReader binReaderFENTEVEX) AlarmClientLoadSave error:" + ex.Message);
            }

            return serializationVersionNumber;
        }

        #endregion

        #region Save

        /// <summary>
        /// Save the latest version number in the binary stream.
        /// </summary>
        /// <param name="binWriterFENTEVEX"></param>
        public static void Save(IBinaryWriter binWriterFENTEVEX)
        {
            // Must stay paired with Load: exactly an Int32 -1 then a UInt32 version, or Load will
            // misread the rest of the stream.
            if (null != binWriterFENTEVEX)
            {
                // write the signal value first.
                binWriterFENTEVEX.Write(-1);
                // then write the latest serialization version so we can read it during Load()
                binWriterFENTEVEX.Write(LATEST_SERIALIZATION_VERSION);
            }
        }
        #endregion
    }
}
