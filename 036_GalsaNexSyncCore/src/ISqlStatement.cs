/*
 * Pairs a SqlCmd kind with statement text, which CreateStatement produces from one DataRow.
 */
using System.Data;
using System.Text;

namespace GalsaNex.Sync.Core
{
    public interface ISqlStatement
    {
        SqlCmd SqlCmd { get; set; }

        StringBuilder Statement { get; set; }

        void CreateStatement(DataRow row);
    }
}
