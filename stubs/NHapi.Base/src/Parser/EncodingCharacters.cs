// Stand-in for NHapi (NHapi.Base.Parser): the separators a message declares in MSH-1 and MSH-2, and
// the reading of its escape sequences.
using System.Text;

namespace NHapi.Base.Parser
{
    internal class EncodingCharacters
    {
        public EncodingCharacters(char field, char component, char repetition, char escape, char subcomponent)
        {
            Field = field;
            Component = component;
            Repetition = repetition;
            Escape = escape;
            Subcomponent = subcomponent;
        }

        public char Field { get; }
        public char Component { get; }
        public char Repetition { get; }
        public char Escape { get; }
        public char Subcomponent { get; }

        /// <summary>
        /// Turns the delimiter escapes \F\ \S\ \T\ \R\ \E\ back into their characters. Other escapes
        /// (\X..\ hex data, \.br\ and the like formatting) are left as they stand for the reader.
        /// </summary>
        public string Unescape(string text)
        {
            if (text.IndexOf(Escape) < 0)
                return text;
            var sb = new StringBuilder(text.Length);
            int i = 0;
            while (i < text.Length)
            {
                int end = text[i] == Escape ? text.IndexOf(Escape, i + 1) : -1;
                if (end == i + 2)
                {
                    char? c = Delimiter(text[i + 1]);
                    if (c != null)
                    {
                        sb.Append(c.Value);
                        i = end + 1;
                        continue;
                    }
                }
                if (end > i)
                {
                    sb.Append(text, i, end - i + 1);
                    i = end + 1;
                    continue;
                }
                sb.Append(text[i]);
                i++;
            }
            return sb.ToString();
        }

        private char? Delimiter(char code)
        {
            switch (code)
            {
                case 'F': return Field;
                case 'S': return Component;
                case 'T': return Subcomponent;
                case 'R': return Repetition;
                case 'E': return Escape;
                default: return null;
            }
        }
    }
}
