// Stand-in for NHapi (NHapi.Base.Model.AbstractMessage, GenericMessage): the root group of a parsed
// message, which knows its HL7 version and validation context.
using System;
using NHapi.Base.validation;
using NHapi.Base.validation.impl;

namespace NHapi.Base.Model
{
    public abstract class AbstractMessage : AbstractGroup, IMessage
    {
        protected AbstractMessage() : base(null)
        {
        }

        public override IMessage Message => this;

        /// <summary>The version is read from the model namespace: NHapi.Model.V25.Message gives "2.5".</summary>
        public virtual string Version
        {
            get
            {
                var part = GetType().Namespace.Split('.')[2];   // "V25"
                return part.Substring(1, 1) + "." + part.Substring(2);
            }
        }

        public IValidationContext ValidationContext { get; set; } = new DefaultValidation();

        /// <summary>The segment class of this message's version, e.g. NHapi.Model.V25.Segment.PID, or null.</summary>
        internal Type FindSegmentType(string segmentName)
        {
            return ModelClasses.Find(Version, "Segment", segmentName);
        }
    }

    /// <summary>
    /// A message whose structure the model does not define: its segments stand in one flat list, one
    /// entry per segment name in the order first seen, each holding every segment of that name.
    /// </summary>
    public class GenericMessage : AbstractMessage
    {
        private readonly string _version;

        public GenericMessage(string version)
        {
            _version = version;
        }

        public override string Version => _version;
    }
}
