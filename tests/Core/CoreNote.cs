/*
 * Defines a note business object mapped by NHibernate attributes to tblCoreNote, and a read-only
 * list of such notes. Notes are made and read through the data portal: New asks it to create one,
 * Get fetches one by identity criteria, and IdOf asks for the key of the note whose Text equals a
 * given value. Setters report each change to the base class, which tracks the change and, as the
 * tests show, rechecks the Text-required rule. RegisterState lists the three fields for the mobile
 * serializer.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Validation;
using NHibernate.Mapping.Attributes;

namespace GalsaNex.Tests.Core
{
    /// <summary>
    /// A business object mapped as the project's are, for the data portal tests.
    /// </summary>
    [Serializable]
    [Class(Table = "tblCoreNote", Lazy = false)]
    public class CoreNote : ValmenexHibernateBusinessBase<CoreNote>
    {
        /// <summary>
        /// The unsaved value is the empty Guid, so a note whose _id is still Guid.Empty counts as
        /// new. guid.comb makes the key on save, and field access writes it straight into _id,
        /// since Id has no setter.
        /// </summary>
        [Id(0, Name = "Id", Column = "GUID", Type = "Guid", Access = "field.camelcase-underscore", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(1, Class = "guid.comb")]
        private Guid _id;

        /// <summary>
        /// The column allows null, unlike SeqNo; a missing Text is stopped before save by the
        /// StringRequired rule added below.
        /// </summary>
        [Property(2, Name = "Text", Column = "Text", Type = "String", Length = 100, Access = "field.camelcase-underscore")]
        private string _text;

        [Property(3, Name = "SeqNo", Column = "SeqNo", Type = "Int32", NotNull = true, Access = "field.camelcase-underscore")]
        private int _seqNo;

        /// <summary>
        /// Private, so outside code gets notes through New and Get; IdOf builds one only to call
        /// FetchObjectId.
        /// </summary>
        private CoreNote() { }

        public Guid Id => _id;

        public string Text
        {
            get { return _text; }
            // The string passed must match the property name, since the Text rule is registered
            // under the same name.
            set { _text = value; PropertyHasChanged("Text"); }
        }

        public int SeqNo
        {
            get { return _seqNo; }
            set { _seqNo = value; PropertyHasChanged("SeqNo"); }
        }

        public static CoreNote New() => DataPortal.Create<CoreNote>();

        public static CoreNote Get(Guid id) => DataPortal.Fetch<CoreNote>(new IdentityCriteria(typeof(CoreNote), id));

        /// <summary>
        /// The criteria carry no id, only an equality filter on Text. When no row matches, the
        /// result is null, as IdOf("none") shows in the tests.
        /// </summary>
        public static Guid? IdOf(string text) =>
            new CoreNote().FetchObjectId(new IdentityCriteria(typeof(CoreNote)) { Filter = DortaRex.GalsaNex.Core.Sql.Filtration.ExtraFilter.Equals("Text", text) });

        protected override object GetIdValue() => _id;

        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "Text");
        }

        /// <summary>
        /// Each field is read or written under its own name depending on getState, so the names
        /// must match on both sides. The base call carries the base class's state, such as IsNew,
        /// which arrives false after the web service fetch.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_text", ref _text, getState);
            GetOrSet(info, "_seqNo", ref _seqNo, getState);
        }
    }

    [Serializable]
    public class CoreNoteList : ValmenexHibernateROBusinessListBase<CoreNoteList, CoreNote>
    {
        private CoreNoteList() { }
    }
}
