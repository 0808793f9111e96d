/*
 * Treats function-role selectors as equal when their Guids match, for use in hash-based
 * collections, and carries a sequence of selectors in event arguments.
 */
using System;
using System.Collections.Generic;

namespace DortaRex.GalsaNex.Controls.Simple.FuncRoles
{
    public class FuncRoleSelectorComparer : IEqualityComparer<Objects.Business.FuncRoles.IFuncRoleSelector>
    {
        public static FuncRoleSelectorComparer Default = new FuncRoleSelectorComparer();

        public bool Equals(Objects.Business.FuncRoles.IFuncRoleSelector x, Objects.Business.FuncRoles.IFuncRoleSelector y)
        {
            // Either side null gives false, so two nulls also compare unequal.
            if (x is null || y is null)
            {
                return false;
            }

            return x.Guid == y.Guid;
        }

        public int GetHashCode(Objects.Business.FuncRoles.IFuncRoleSelector obj)
        {
            // Hashes the same Guid that Equals compares, so equal selectors land in one bucket.
            return obj.Guid.GetHashCode();
        }
    }

    public class FuncRoleSelectedItemsEventArgs : EventArgs
    {
        public IEnumerable<Objects.Business.FuncRoles.IFuncRoleSelector> Items { get; set; }
    }
}
