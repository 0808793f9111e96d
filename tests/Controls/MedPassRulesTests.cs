using DortaRex.GalsaNex.Controls.MedPass;
using DortaRex.GalsaNex.Objects.Business.Facility;
using GalsaNex.Security;
using Xunit;

namespace GalsaNex.Tests.Controls
{
    /// <summary>
    /// The med pass screen shows and records a pass of each kind under that kind's own rights
    /// (006 MedPassContext, which the pass screen asks before it opens and saves).
    /// </summary>
    public class MedPassRulesTests
    {
        [Fact]
        public void EachPassKindIsViewedAndRecordedUnderItsOwnRights()
        {
            var behaviours = new MedPassContext(null, null, MedPassMode.BEHAVIOUR, CartGroup.Med);
            Assert.Equal((SecurityRight.ViewBehPass, SecurityRight.RecordBehaviors), (behaviours.ViewRight, behaviours.RecordRight));

            var treatments = new MedPassContext(null, null, MedPassMode.TREATMENTS, CartGroup.Med);
            Assert.Equal((SecurityRight.ViewTreatPass, SecurityRight.RecordTreatments), (treatments.ViewRight, treatments.RecordRight));

            // A pass opened without a time slot is the PRN pass.
            Assert.True(behaviours.isPRN());
        }
    }
}
