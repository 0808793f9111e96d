// Stands in for Telerik's WinForms controls (Telerik.WinControls.SpellChecker.Proofing, .UI):
// word dictionaries, the checker that looks words up in them, and the text box checker that
// offers corrections for a misspelled word on a right click.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.SpellChecker.Proofing;

namespace Telerik.WinControls.SpellChecker.Proofing
{
    public interface IWordDictionary
    {
        bool ContainsWord(string word);
        void AddWord(string word);
    }

    /// <summary>A list of words, one a line, loaded on first use.</summary>
    public class WordDictionary : IWordDictionary
    {
        readonly HashSet<string> words = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        bool loaded;

        protected virtual void EnsureDictionaryLoadedOverride() { }

        void EnsureLoaded()
        {
            if (loaded) return;
            loaded = true;
            EnsureDictionaryLoadedOverride();
        }

        public void Load(Stream stream)
        {
            using (var reader = new StreamReader(stream))
                for (var line = reader.ReadLine(); line != null; line = reader.ReadLine())
                    if (line.Trim().Length > 0) words.Add(line.Trim());
            loaded = true;
        }

        public bool ContainsWord(string word) { EnsureLoaded(); return words.Contains(word); }
        public void AddWord(string word) { EnsureLoaded(); words.Add(word); }
    }

    public interface ISpellChecker
    {
        bool CheckWordIsCorrect(string word);
        IEnumerable<string> GetSuggestions(string word);
        void AddWord(string word);
    }

    /// <summary>A word is correct when a dictionary of the checking culture holds it, or it is a number.</summary>
    public class DocumentSpellChecker : ISpellChecker
    {
        readonly List<(IWordDictionary dictionary, CultureInfo culture)> dictionaries = new List<(IWordDictionary, CultureInfo)>();
        readonly HashSet<string> ignored = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public CultureInfo SpellCheckingCulture { get; set; } = CultureInfo.InvariantCulture;
        public void AddDictionary(IWordDictionary dictionary, CultureInfo culture) => dictionaries.Add((dictionary, culture));

        IEnumerable<IWordDictionary> Current => dictionaries.Where(d => Equals(d.culture, SpellCheckingCulture)).Select(d => d.dictionary);

        public bool CheckWordIsCorrect(string word)
            => !dictionaries.Any() || ignored.Contains(word) || word.Any(char.IsDigit) || Current.Any(d => d.ContainsWord(word));

        public void IgnoreWord(string word) => ignored.Add(word);
        public void AddWord(string word) => Current.FirstOrDefault()?.AddWord(word);

        /// <summary>Dictionary words one edit (a letter added, dropped, changed or two swapped) away.</summary>
        public IEnumerable<string> GetSuggestions(string word)
        {
            const string letters = "abcdefghijklmnopqrstuvwxyz";
            var candidates = new List<string>();
            for (int i = 0; i <= word.Length; i++)
            {
                if (i < word.Length) candidates.Add(word.Remove(i, 1));
                if (i < word.Length - 1) candidates.Add(word.Substring(0, i) + word[i + 1] + word[i] + word.Substring(i + 2));
                foreach (var c in letters)
                {
                    candidates.Add(word.Insert(i, c.ToString()));
                    if (i < word.Length) candidates.Add(word.Substring(0, i) + c + word.Substring(i + 1));
                }
            }
            return candidates.Distinct().Where(c => c.Length > 0 && Current.Any(d => d.ContainsWord(c))).Take(8).ToList();
        }
    }
}

namespace Telerik.WinControls.UI
{
    public interface IControlSpellChecker
    {
        Control CurrentControl { get; set; }
    }

    /// <summary>
    /// On a right click over a word the checker does not know, shows DropDownMenu with the
    /// suggestions (a click puts one in place of the word), then Ignore All and Add to Dictionary.
    /// </summary>
    public class TextBoxSpellChecker : IControlSpellChecker
    {
        Control control;

        public ISpellChecker SpellChecker { get; set; } = new DocumentSpellChecker();
        public RadDropDownMenu DropDownMenu { get; } = new RadDropDownMenu();

        public Control CurrentControl
        {
            get => control;
            set
            {
                if (control != null) control.MouseUp -= OnMouseUp;
                control = value;
                if (control != null) control.MouseUp += OnMouseUp;
            }
        }

        void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || !(control is TextBoxBase box) || box.TextLength == 0) return;
            int at = box.GetCharIndexFromPosition(e.Location);
            string text = box.Text;
            int start = at, end = at;
            while (start > 0 && char.IsLetterOrDigit(text[start - 1])) start--;
            while (end < text.Length && char.IsLetterOrDigit(text[end])) end++;
            if (end <= start) return;
            var word = text.Substring(start, end - start);
            if (SpellChecker.CheckWordIsCorrect(word)) return;

            DropDownMenu.Items.Clear();
            foreach (var suggestion in SpellChecker.GetSuggestions(word))
            {
                var item = new RadMenuItem(suggestion);
                item.Click += (s, a) => { box.Select(start, end - start); box.SelectedText = suggestion; };
                DropDownMenu.Items.Add(item);
            }
            DropDownMenu.Items.Add(new RadMenuSeparatorItem());
            var ignore = new RadMenuItem("Ignore All");
            ignore.Click += (s, a) => (SpellChecker as DocumentSpellChecker)?.IgnoreWord(word);
            DropDownMenu.Items.Add(ignore);
            var add = new RadMenuItem("Add to Dictionary");
            add.Click += (s, a) => SpellChecker.AddWord(word);
            DropDownMenu.Items.Add(add);
            DropDownMenu.Show(box, e.Location);
        }
    }

    /// <summary>Gives the control set as AutoSpellCheckControl the checker registered for its type.</summary>
    public class RadSpellChecker : System.ComponentModel.Component
    {
        readonly Dictionary<Type, IControlSpellChecker> checkers = new Dictionary<Type, IControlSpellChecker>();
        Control autoControl;

        public void RegisterControlSpellChecker(Type controlType, IControlSpellChecker spellChecker) => checkers[controlType] = spellChecker;

        public Control AutoSpellCheckControl
        {
            get => autoControl;
            set
            {
                autoControl = value;
                for (var type = value?.GetType(); type != null; type = type.BaseType)
                    if (checkers.TryGetValue(type, out var checker)) { checker.CurrentControl = value; break; }
            }
        }
    }
}
