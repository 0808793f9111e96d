/*
 * Metric kinds, elapsed or counter; zero, the default, names no member.
 */
namespace DortaRex.GalsaNex.Objects.Business.Common
{
    public enum MetricTypeEnum
    {

        Elapsed = 1,
        Counter = 2
    }
}
