/*
 * Flag values that classify admin results. The first seven values all include the Treatment bit,
 * and Task and every later value is a single bit of its own.
 */
using System;

namespace DortaRex.GalsaNex.Objects.Business.AdminResults
{
    [Flags]
    public enum AdminResultTypes
    {
        Treatment = 1,

        /// <summary>
        /// Medication is 3, the Treatment bit 1 plus bit 2, so HasFlag(Treatment) is also true for
        /// it.
        /// </summary>
        Medication = 3,

        Behavior = 5,

        Physical = 9,

        ADL = 17,

        VitalSign = 33,

        Lab = 65,

        Task = 128,

        BowelMovement = 256,

        ChartingNote = 512,

        WoundObservation = 1024,

        IntakeOutput = 2048,

        ReAssessment = 4096,

        ResidentTask = 8192,

        MedDisposition= 16384
    }
}
