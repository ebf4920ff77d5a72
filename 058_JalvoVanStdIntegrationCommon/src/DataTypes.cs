/*
 * Numbers the field data types as explicit int values; 11, 12 and 14 have no member, so the values
 * do not form a dense range.
 */
namespace JalvoVan.Std.Integration.Common
{
    public enum DataTypes : int
    {
        dtNoType = 0,
        dtString = 1,
        dtSmallInt = 2,
        dtInteger = 3,
        dtDouble = 4,
        dtBlob = 5,
        dtMemo = 6,
        dtDate = 7,
        dtTime = 8,
        dtMoney = 9,
        dtObjectIdentifier = 10,
        dtTimeStamp = 13,
        dtBoolean = 15,
        dtRelTimeStamp = 16,
        dtObject = 17,
        dtPointer = 18,
        dtURL = 19,
        dtHTML = 20,
        dtHugeString = 21,
    }
}
