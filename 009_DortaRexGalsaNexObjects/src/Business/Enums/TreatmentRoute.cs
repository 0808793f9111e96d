/*
 * Administration routes with upper-case display text. Members are numbered from zero in
 * declaration order, so FeedingTube is the default and inserting a member shifts every later
 * number.
 */
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public enum TreatmentRoute
    {
        [Description("FEEDING TUBE")]
        FeedingTube,

        [Description("G-TUBE")]
        GTube,

        [Description("INTRAMUSCULAR")]
        Intramuscular,

        [Description("INTRAVENOUS")]
        Intravenous,

        [Description("IRRIGATION")]
        Irrigation,

        [Description("J-TUBE")]
        JTube,

        [Description("NASAL")]
        Nasal,

        [Description("OPHTHALMIC")]
        Ophthalmic,

        [Description("ORAL")]
        Oral,

        /// <summary>
        /// The member name OTIC differs from its display text, which names the auricular route.
        /// </summary>
        [Description("AURICULAR (OTIC)")]
        OTIC,

        [Description("RECTAL")]
        Rectal,

        [Description("RESP (INHALE)")]
        RespiratoryInhale,

        [Description("SUBCUTANEOUS")]
        Subcutaneous,

        [Description("SUBLINGUAL")]
        Sublingual,

        [Description("TOPICAL")]
        Topical,

        [Description("TRANSDERMAL")]
        Transdermal,

        [Description("VAGINAL")]
        Vaginal,

        /// <summary>
        /// Member names run alphabetically up to Vaginal; Intradermal, PEG and Buccal follow out of
        /// order as values 17 to 19.
        /// </summary>
        [Description("INTRADERMAL")]
        Intradermal,

        [Description("PEG")]
        PEG,

        [Description("BUCCAL")]
        Buccal,

        [Description("OTHER")]
        Other,

        // The route list of the order screen shows these first and last.
        [Description("AS NEEDED")]
        AsNeeded,

        /// <summary>
        /// Value 22, the highest; AsNeeded is 21 and Other is 20.
        /// </summary>
        [Description("MEDICINE IS NOT TO BE ADMINISTERED")]
        Medicine_is_not_to_be_administrated
    }
}
