/*
 * OPC-style quality codes packed into a short: the masks pick out the quality band, the status
 * bits and the limit bits, and the other members are values those bits can hold.
 */
using ArchestrA.Core;

namespace SQLDataRuntimeServer
{
    public enum OpcQuality : short
    {
        /// <summary>
        /// For 0xD8, ANDing with 0xC0 gives 0xC0 (good band), and ANDing with 0x03 gives 0 (limit
        /// OK).
        /// </summary>
        OPC_QUALITY_MASK = 0xC0,
        OPC_STATUS_MASK = 0xFC,
        OPC_LIMIT_MASK = 0x03,

        OPC_QUALITY_BAD = 0x00,
        OPC_QUALITY_UNCERTAIN = 0x40,
        OPC_QUALITY_GOOD = 0xC0,

        OPC_QUALITY_CONFIG_ERROR = 0x04,
        OPC_QUALITY_NOT_CONNECTED = 0x08,
        OPC_QUALITY_DEVICE_FAILURE = 0x0C,
        OPC_QUALITY_SENSOR_FAILURE = 0x10,
        OPC_QUALITY_LAST_KNOWN = 0x14,
        OPC_QUALITY_COMM_FAILURE = 0x18,
        OPC_QUALITY_OUT_OF_SERVICE = 0x1C,

        OPC_QUALITY_LAST_USABLE = 0x44,
        OPC_QUALITY_SENSOR_CAL = 0x50,
        OPC_QUALITY_EGU_EXCEEDED = 0x54,
        OPC_QUALITY_SUB_NORMAL = 0x58,

        OPC_QUALITY_LOCAL_OVERRIDE = 0xD8,

        /// <summary>
        /// This has the same value, 0, as OPC_QUALITY_BAD, just as OPC_QUALITY_GOOD and
        /// OPC_QUALITY_MASK share 0xC0.
        /// </summary>
        OPC_LIMIT_OK = 0x00,
        OPC_LIMIT_LOW = 0x01,
        OPC_LIMIT_HIGH = 0x02,
        OPC_LIMIT_CONST = 0x03,

        MAGELLAN_QUALITY_INITIALIZING = 0x20
    };
}
