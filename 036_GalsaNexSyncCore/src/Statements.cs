/*
 * Five check kinds, with the same names and order as ValidateType.
 */
namespace GalsaNex.Sync.Core
{
    public enum Statements
    {
        Checksum,
        RowCount,
        ChecksumPK,
        SelectPK,
        None,
    }
}
