/*
 * Spell checking for RadTextBox controls backed by one dictionary built from two embedded word
 * lists. ForceInit registers that dictionary with a shared DocumentSpellChecker under the
 * invariant culture; SetupSpellChecker attaches a checker that uses the shared instance to a text
 * box and strips the tail of its context menu. Both fields are static, so every text box set up
 * this way shares the same words, and the dictionary is only added to the checker in ForceInit.
 */
using System.Linq;
using Telerik.WinControls.SpellChecker.Proofing;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.SpellChecker
{
    public static class SpellCheckHelper
    {
        #region Data members

        /// <summary>
        /// Shared by all text boxes; its words are loaded from resources by MedicalTermsDictionary.
        /// </summary>
        private static readonly WordDictionary dictionary = new MedicalTermsDictionary();
        private static readonly DocumentSpellChecker documentSpellChecker = new DocumentSpellChecker();

        #endregion

        // Load and Merge both dictionaries on ready text, when only one radtextbox is sppell-checked!
        public static void ForceInit()
        {
            // The lookup runs before the dictionary is added to the checker, so any loading it
            // causes happens here rather than during a later check.
            dictionary.ContainsWord("test");

            documentSpellChecker.AddDictionary(dictionary, System.Globalization.CultureInfo.InvariantCulture);
            documentSpellChecker.SpellCheckingCulture = System.Globalization.CultureInfo.InvariantCulture;
        }

        public static void SetupSpellChecker(this RadTextBox objForChecking)
        {
            // A new RadSpellChecker is made per call; it registers the text-box checker for
            // RadTextBox and sets the given control as its AutoSpellCheckControl.
            var codeFirstSetup = new RadSpellChecker();
            var textBoxSpellChecker = new TextBoxSpellChecker
            {
                SpellChecker = documentSpellChecker
            };

            // just hide suggestions
            textBoxSpellChecker.DropDownMenu.PopupOpening += delegate(object s, System.ComponentModel.CancelEventArgs args)
            {
                var dropDown = s as RadDropDownMenu;
                var lastSeparator = dropDown?.Items.OfType<RadMenuSeparatorItem>().LastOrDefault();
                if (lastSeparator != null)
                {
                    // The last separator and every item after it are removed by repeatedly taking
                    // the item at its index; with 6 items and the separator at 3, count is 3 and
                    // indices 3, 4 and 5 go. A separator at index 0 leaves the menu unchanged.
                    var startIndex = dropDown.Items.IndexOf(lastSeparator);
                    if (startIndex > 0 && startIndex < dropDown.Items.Count)
                    {
                        var count = dropDown.Items.Count - startIndex;
                        for (var i = 0; i < count; i++)
                            dropDown.Items.RemoveAt(startIndex);
                    }
                }
            };

            codeFirstSetup.RegisterControlSpellChecker(typeof(RadTextBox), textBoxSpellChecker);
            codeFirstSetup.AutoSpellCheckControl = objForChecking;
        }

        // WordDictionary was chosen instead of HunspellDictionary, because that one actually requires physical dictionary files, 
        // unless they merge byte[] from 2 files into one and use from memory Init()
        private class MedicalTermsDictionary : WordDictionary
        {
            /// <summary>
            /// Created on first use by the Resources property.
            /// </summary>
            private System.Resources.ResourceManager _resManager;

            protected override void EnsureDictionaryLoadedOverride()
            {
                // The general word list's bytes come first with the medical list's bytes appended,
                // and the combined bytes are loaded as one stream.
                using (var stream = new System.IO.MemoryStream(GetDictionary().Concat(GetMedicalDictionary()).ToArray()))
                {
                    base.Load(stream);
                }
            }

            private byte[] GetDictionary()
            {
                try
                {
                    // The current thread's culture is tried first; if no resource set exists for
                    // it, the lookup is repeated for culture 1033.
                    return (byte[]) Resources.GetObject("Dict", System.Threading.Thread.CurrentThread.CurrentCulture);
                }
                catch (System.Resources.MissingManifestResourceException)
                {
                    return (byte[]) Resources.GetObject("Dict", new System.Globalization.CultureInfo(1033));
                }
            }

            private byte[] GetMedicalDictionary()
            {
                try
                {
                    return (byte[])Resources.GetObject("medical_terms_wordlist", System.Threading.Thread.CurrentThread.CurrentCulture);
                }
                catch (System.Resources.MissingManifestResourceException)
                {
                    return (byte[])Resources.GetObject("medical_terms_wordlist", new System.Globalization.CultureInfo(1033));
                }
            }

            /// <summary>
            /// Resources are read from the assembly containing SpellCheckHelper under a fixed base
            /// name.
            /// </summary>
            private System.Resources.ResourceManager Resources => _resManager ??
                                                                  (_resManager = new System.Resources.ResourceManager(
                                                                      "DortaRex.GalsaNex.Controls.SpellCheck.Dictionary",
                                                                      typeof(SpellCheckHelper).Assembly));
        }
    }
}
