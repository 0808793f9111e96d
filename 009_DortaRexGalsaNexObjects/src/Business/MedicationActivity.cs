/*
 * Declares RequireWitness as combinable flags, so NewMed | DCMed gives 3 and None (0) means
 * neither.
 */
using System;

namespace DortaRex.GalsaNex.Objects.Business
{
	public class MedicationActivity
	{
        [Flags]
        public enum RequireWitness
        {
            None = 0,
            NewMed = 1,
            DCMed = 2

        }
	}
}
