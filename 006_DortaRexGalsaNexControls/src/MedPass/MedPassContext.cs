/*
 * Bundles the facility, time slot, pass mode and cart group of a medication pass and maps the mode
 * to the security rights needed to view and to record that pass. The values are set once by the
 * constructor and can't be replaced afterwards, and a null slot marks the pass as PRN.
 */
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Facility;
using GalsaNex.Security;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;

namespace DortaRex.GalsaNex.Controls.MedPass
{
    public class MedPassContext
    {
        /// <summary>
        /// Stores the arguments as given, with no null checks; because the setters are private,
        /// these four values stay fixed for the life of the context.
        /// </summary>
        public MedPassContext(AssistedLivingCenter alc, MedPassTimeSlot slot, MedPassMode mode, CartGroup crtGroup)
        {
            ALC = alc;
            Slot = slot;
            Mode = mode;
            CartGroup = crtGroup;
        }

        public AssistedLivingCenter ALC { get; private set; }
        public MedPassTimeSlot Slot { get; private set; }
        public MedPassMode Mode { get; private set; }
        public CartGroup CartGroup { get; private set; }

        public SecurityRight ViewRight
        {
            get
            {
                // Each of the four modes has its own view right; any other enum value falls back
                // to the medication-pass right, the same as NORMAL.
                switch (Mode)
                {
                    case MedPassMode.NORMAL:
                        return SecurityRight.ViewMedPass;
                    case MedPassMode.BEHAVIOUR:
                        return SecurityRight.ViewBehPass;
                    case MedPassMode.TREATMENTS:
                        return SecurityRight.ViewTreatPass;
                    case MedPassMode.ADL:
                        return SecurityRight.ViewADLPass;
                    default:
                        return SecurityRight.ViewMedPass;
                }
            }
        }

        public SecurityRight RecordRight
        {
            get
            {
                // Mirrors ViewRight: each mode maps to its own record right, and an unknown value
                // falls back to recording medications.
                switch (Mode)
                {
                    case MedPassMode.NORMAL:
                        return SecurityRight.RecordMedications;
                    case MedPassMode.BEHAVIOUR:
                        return SecurityRight.RecordBehaviors;
                    case MedPassMode.TREATMENTS:
                        return SecurityRight.RecordTreatments;
                    case MedPassMode.ADL:
                        return SecurityRight.RecordADLs;
                    default:
                        return SecurityRight.RecordMedications;
                }
            }
        }

        /// <summary>
        /// True only when the context was built with a null slot; no other member is consulted.
        /// </summary>
        public bool isPRN()
        {
            return Slot == null;
        }
    }
}
