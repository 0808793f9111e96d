// ReSharper disable once CheckNamespace
namespace GalsaNex.Security
{
    /// <summary>
    /// Links a report to a permission index and the group it is listed under.
    /// </summary>
    public class ReportInfo
    {
        public int SecurityIndex { get; set; }
        public string ReportGroup { get; set; }
    }
}
