/*
 * Event arguments that put a question to the user and carry back what a handler decided; both
 * constructors start IsOkGetSignature as true and Cancel as false.
 */
using System;

namespace DortaRex.GalsaNex.Objects.Business.Biometrics
{
    public class BiometricQuestion : EventArgs
    {
        public string Question { get; set; }
        public bool IsOkGetSignature { get; set; }
        public bool Cancel { get; set; }
        public object Tag { get; set; }

        /// <summary>
        /// A public field with two default captions, so a handler can replace or extend the list
        /// before it is shown.
        /// </summary>
        public System.Collections.Generic.List<string> Buttons = new System.Collections.Generic.List<string> { "Yes", "No" };

        public BiometricQuestion()
        {
            IsOkGetSignature = true;
            Cancel = false;
        }

        public BiometricQuestion(string question)
        {
            Question = question;
            IsOkGetSignature = true;
            Cancel = false;
        }
    }
}
