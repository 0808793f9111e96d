/*
 * Checks the validation of a medication disposal. A newly created disposal breaks its rules for
 * method, reason and destroyed quantity, and it cannot be saved until all three are set.
 */
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Validation;
using DortaRex.GalsaNex.Objects.Business;
using Xunit;

namespace GalsaNex.Tests.Objects
{
    /// <summary>
    /// A medication disposal is recorded only with a method, a reason and a destroyed quantity.
    /// </summary>
    public class MedDispositionTests
    {
        [Fact]
        public void DisposalWithoutReasonIsNotSaved()
        {
            ObjectsDatabase.Run(() =>
            {
                MedDisposition disposal = DataPortal.Create<MedDisposition>();
                // The rules are checked explicitly so that the new, empty object reports them. The
                // property names are sorted because the test does not rely on the order in which
                // they are reported.
                disposal.ValidationRules.CheckRules();
                Assert.Equal(new[] { "DestroyedQuantity", "Method", "Reason" },
                    disposal.BrokenRulesCollection.Select(r => r.Property).OrderBy(p => p).ToArray());

                disposal.Method = "Flushed";
                disposal.DestroyedQuantity = 0.5m;
                // The assertion shows that setting the two properties clears their broken rules,
                // leaving only Reason, so Save still throws.
                Assert.Equal("Reason", disposal.BrokenRulesCollection.Single().Property);
                Assert.Throws<ValidationException>(() => disposal.Save());

                disposal.Reason = "Refused";
                Assert.True(disposal.IsValid);
            });
        }
    }
}
