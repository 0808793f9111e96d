using System;

namespace DortaRex.GalsaNex.Objects.Utils
{
    internal static class PatientHelper
    {
        /// <summary>
        /// Calculates age of a patient
        /// </summary>
        public static int CalculateAge(DateTime dateOfBirth)
        {
            DateTime today = DateTime.Today;

            int age = today.Year - dateOfBirth.Year;

            // Subtracts a year if the birthday has not yet come this year. For example, someone
            // born on 10 June is 1 year younger before that day. The day alone is compared: a new resident's
            // birth date, now with its time, is of today (age 0).
            if(dateOfBirth.Date > today.AddYears(-age))
            {
                age--;
            }

            return age;
        }
    }
}
