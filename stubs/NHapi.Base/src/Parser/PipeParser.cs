// Stand-in for NHapi (NHapi.Base.Parser.PipeParser): reads an HL7 v2 message in pipe-delimited
// ("|^~\&") encoding into the message, group, segment and type objects of the model for its version.
using System;
using System.Collections.Generic;
using System.Linq;
using NHapi.Base.Model;
using NHapi.Base.validation;
using NHapi.Base.validation.impl;

namespace NHapi.Base.Parser
{
    public class PipeParser
    {
        public IValidationContext ValidationContext { get; set; } = new DefaultValidation();

        /// <summary>The version the message gives in MSH-12 (its first component).</summary>
        public string GetVersion(string message)
        {
            var msh = FirstSegment(message);
            var fields = msh.Split(EncodingOf(msh).Field);
            if (fields.Length < 12 || string.IsNullOrEmpty(fields[11]))
                throw new HL7Exception("The message has no version in MSH-12");
            return fields[11].Split(msh[4])[0].Split(msh[5])[0].Trim();
        }

        public IMessage Parse(string message)
        {
            return Parse(message, GetVersion(message));
        }

        /// <summary>
        /// Parses the message with the model of <paramref name="version"/> ("2.2", "2.4", "2.5"). The
        /// message class is named by MSH-9: its structure (MSH-9-3), else code_trigger, else the code
        /// alone; a message the model lacks becomes a GenericMessage. Segments go where the message
        /// structure puts them; segments it does not define are added where they stand.
        /// </summary>
        public IMessage Parse(string message, string version)
        {
            foreach (var rule in ValidationContext.getEncodingRules(version, "VB"))
                if (!rule.test(message))
                    throw new HL7Exception("Failed validation rule: " + rule.Description);

            var lines = message.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                               .Select(l => l.TrimStart()).Where(l => l.Length > 0).ToList();
            var enc = EncodingOf(FirstSegment(message));
            var msh = lines[0].Split(enc.Field);
            var messageType = msh.Length > 8 ? msh[8].Split(enc.Component) : new string[0];
            string code = messageType.Length > 0 ? messageType[0] : "";
            string trigger = messageType.Length > 1 ? messageType[1] : "";

            var msg = CreateMessage(version, code, trigger, messageType.Length > 2 ? messageType[2] : "");
            msg.ValidationContext = ValidationContext;

            var cursor = new MessageCursor(msg);
            foreach (var line in lines)
            {
                string name = line.Length >= 3 ? line.Substring(0, 3) : line;
                var segment = cursor.Place(name);
                ParseSegment(segment, line, enc);
            }

            foreach (var rule in ValidationContext.getMessageRules(version, code, trigger))
                if (!rule.test(msg))
                    throw new HL7Exception("Failed validation rule: " + rule.Description);
            return msg;
        }

        private static AbstractMessage CreateMessage(string version, string code, string trigger, string structure)
        {
            if (ModelClasses.Find(version, "Segment", "MSH") == null)
                throw new HL7Exception(string.Format("The HL7 version {0} is not supported", version));
            foreach (var name in new[] { structure, code + "_" + trigger, code })
            {
                if (name.Length == 0 || name == "_")
                    continue;
                var type = ModelClasses.Find(version, "Message", name);
                if (type != null && typeof(AbstractMessage).IsAssignableFrom(type))
                    return (AbstractMessage)Activator.CreateInstance(type);
            }
            return new GenericMessage(version);
        }

        private static string FirstSegment(string message)
        {
            if (message == null)
                throw new HL7Exception("The message is empty");
            var first = message.TrimStart().Split('\r', '\n')[0];
            if (!first.StartsWith("MSH") || first.Length < 8)
                throw new HL7Exception("The message does not start with an MSH segment");
            return first;
        }

        private static EncodingCharacters EncodingOf(string msh)
        {
            return new EncodingCharacters(msh[3], msh[4], msh[5], msh[6], msh[7]);
        }

        /// <summary>
        /// Fills the segment's fields from its text. In MSH, field 1 is the field separator itself
        /// and field 2 the encoding characters, taken as they stand.
        /// </summary>
        private static void ParseSegment(ISegment segment, string line, EncodingCharacters enc)
        {
            var fields = line.Split(enc.Field);
            bool isMsh = segment.GetStructureName() == "MSH";
            for (int i = 1; i < fields.Length; i++)
            {
                int number = isMsh ? i + 1 : i;
                if (isMsh && i == 1)
                {
                    ParseType(segment.GetField(1, 0), enc.Field.ToString(), null, 0);
                    ParseType(segment.GetField(2, 0), fields[1], null, 0);
                    continue;
                }
                if (fields[i].Length == 0)
                    continue;
                var reps = fields[i].Split(enc.Repetition);
                for (int r = 0; r < reps.Length; r++)
                    ParseType(segment.GetField(number, r), reps[r], enc, 0);
            }
        }

        /// <summary>
        /// Reads text into a type. Level 0 is a field (components split on ^), level 1 a component
        /// (subcomponents split on &amp;), level 2 a subcomponent. A primitive takes the first piece at
        /// each lower level; a Varies becomes a GenericComposite when the text holds a separator.
        /// Without encoding characters (MSH-1 and MSH-2) the text is taken as it stands.
        /// </summary>
        private static void ParseType(IType type, string text, EncodingCharacters enc, int level)
        {
            if (enc == null)
            {
                var target = type is Varies raw ? (IPrimitive)(raw.Data = new GenericPrimitive(raw.Message)) : (IPrimitive)type;
                target.Value = text;
            }
            else if (type is Varies varies)
            {
                bool composite = (level == 0 && text.IndexOfAny(new[] { enc.Component, enc.Subcomponent }) >= 0)
                                 || (level == 1 && text.IndexOf(enc.Subcomponent) >= 0);
                if (composite)
                {
                    var gc = new GenericComposite(varies.Message);
                    var parts = text.Split(level == 0 ? enc.Component : enc.Subcomponent);
                    for (int i = 0; i < parts.Length; i++)
                        ParseType(gc[i], parts[i], enc, level + 1);
                    varies.Data = gc;
                }
                else
                {
                    var gp = new GenericPrimitive(varies.Message);
                    SetPrimitive(gp, text, enc);
                    varies.Data = gp;
                }
            }
            else if (type is IComposite composite)
            {
                var components = composite.Components;
                if (level >= 2)
                {
                    if (components.Length > 0)
                        ParseType(components[0], text, enc, level);
                    return;
                }
                var parts = text.Split(level == 0 ? enc.Component : enc.Subcomponent);
                for (int i = 0; i < parts.Length && i < components.Length; i++)
                    ParseType(components[i], parts[i], enc, level + 1);
            }
            else if (type is IPrimitive primitive)
            {
                if (level == 0)
                    text = text.Split(enc.Component)[0];
                if (level <= 1)
                    text = text.Split(enc.Subcomponent)[0];
                SetPrimitive(primitive, text, enc);
            }
        }

        /// <summary>An empty text leaves the value null.</summary>
        private static void SetPrimitive(IPrimitive primitive, string text, EncodingCharacters enc)
        {
            if (text.Length > 0)
                primitive.Value = enc.Unescape(text);
        }
    }
}
