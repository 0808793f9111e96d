/*
 * Kinds of value an organization task records, each with display text.
 */
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums;

public enum OrgTaskRecordTypes
{
    [Description("Number")]
    Number,

    [Description("Text")]
    Text,

    [Description("Yes/No")]
    YesNo,

    [Description("List")]
    List
}
