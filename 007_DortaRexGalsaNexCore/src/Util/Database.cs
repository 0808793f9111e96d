using System;
using System.Data;
using DortaRex.GalsaNex.Core.Extensions;

namespace DortaRex.GalsaNex.Core.Util
{
    /// <summary>
    /// Command helpers for Core's own local databases.
    /// </summary>
    internal static class Database
    {
        public static Guid GenerateCombGUID()
        {
            return Guid.Empty.NewCombGUID();
        }

        /// <summary>
        /// Adds a parameter for each name/value pair ("@Name", value, ...); null goes as DBNull.
        /// </summary>
        public static void BuildCommandParameters(IDbCommand cmd, object[] nameValueList)
        {
            for (int i = 0; i + 1 < nameValueList.Length; i += 2)
            {
                IDbDataParameter parameter = cmd.CreateParameter();
                parameter.ParameterName = (string)nameValueList[i];
                parameter.Value = nameValueList[i + 1] ?? DBNull.Value;
                cmd.Parameters.Add(parameter);
            }
        }
    }
}
