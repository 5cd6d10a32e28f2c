namespace ElleLix.Database
{
    /// <summary>
    /// ODBC SQL data type codes, as sp_columns returns them in its DATA_TYPE column.
    /// </summary>
    public enum OdbcType : short
    {
        Char = 1,
        Numeric = 2,
        Decimal = 3,
        Int = 4,
        SmallInt = 5,
        Float = 6,
        Real = 7,
        Double = 8,
        Date = 9,
        Time = 10,
        DateTime = 11,
        VarChar = 12,

        LongVarChar = -1,
        Binary = -2,
        VarBinary = -3,
        LongVarBinary = -4,
        BigInt = -5,
        TinyInt = -6,
        Bit = -7,
        NChar = -8,
        NVarChar = -9,
        NText = -10,
        UID = -11,
        Sql_Variant = -150,
    }
}
