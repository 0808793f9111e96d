/*
 * Records whether a method carries RunLocalAttribute; without a MethodInfo, RunLocal stays false.
 */
using System.Reflection;

namespace DortaRex.GalsaNex.Core.Server
{
    internal class DataPortalMethodInfo
    {
      public bool RunLocal { get; private set; }

      public DataPortalMethodInfo()
      {  }

      public DataPortalMethodInfo(MethodInfo info) : this()
      {
        if (info != null)
        {
          this.RunLocal = IsRunLocal(info);
        }
      }


      static bool IsRunLocal(MethodInfo method)
      {
        // The false argument skips the attribute on overridden base methods.
        return System.Attribute.IsDefined(method, typeof(RunLocalAttribute), false);
      }
    }
}
