/*
 * Access mode values; unknown is -1, the others run 1 to 3.
 */
namespace UserDefinedEditor
{
    public enum eAccessMode
    {
        eAccessUnknown = -1,
        eAccessRO = 1,
        eAccessRW = 2,
        eAccessWO = 3
    };
}
