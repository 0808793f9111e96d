/*
 * Maps each JoinType to the SQL keyword placed between or before filter fragments; any other value
 * throws NotSupportedException.
 */
using System;

namespace DortaRex.GalsaNex.Core.Sql.Filtration {
	internal static class JoinTypeExt {
    #region AsString
    public static string AsString(this JoinType type) {
      switch (type) {
        case JoinType.And: return "AND";
        case JoinType.Or: return "OR";
        case JoinType.Not: return "NOT";
        default: throw new NotSupportedException(string.Format("Unsupported type: {0}", type));
      }
    }
		#endregion
  }
}
