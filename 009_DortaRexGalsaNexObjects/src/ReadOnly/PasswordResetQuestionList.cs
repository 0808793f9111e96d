/*
 * Provides the password reset questions a user can choose from. PasswordResetQuestionInfo maps
 * PasswordResetQuestion rows (ID and QuestionText) through NHibernate attributes and is serialized
 * through RegisterState. PasswordResetQuestionList.Get fetches every row through ListCriteria with
 * no filter and copies the result into a plain List. It then puts an in-memory "select a question"
 * placeholder at the front, so callers get a list ready for a drop-down.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core;
using NHibernate.Linq;
using DortaRex.GalsaNex.Core.Security;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{


    /// <summary>
    /// Represents a select password reset question that a user can have
    /// attached to their user account.
    /// </summary>
    [NHibernate.Mapping.Attributes.Class(Table = "PasswordResetQuestion", Lazy = false)]
    [Serializable]
    public class PasswordResetQuestionInfo : DortaRex.GalsaNex.Core.ReadOnlyBase<PasswordResetQuestionInfo>
    {
        #region Identity

        /// <summary>
        /// The id is written straight into the field because the class has no setters.
        /// </summary>
        [NHibernate.Mapping.Attributes.Id(1, Name = "_id", Column = "ID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [NHibernate.Mapping.Attributes.Generator(2, Class = "guid.comb")]
        private Guid _id;

        /// <summary>
        /// Question text is mapped with a length of up to 1000 characters.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "QuestionText", Type = "String",
                                        Length = 1000, Access = "field")]
        private string _questionText;

        private PasswordResetQuestionInfo() { }

        /// <summary>
        /// Returns an "empty" ("-- Select a question --") instance of this class.
        /// </summary>
        internal static PasswordResetQuestionInfo EmptyQuestion()
        {
            // The placeholder is built in memory and never loaded from the table; only its text is
            // set.
            return new PasswordResetQuestionInfo() { _questionText = " -- Select a question -- " };
        }

        public Guid GUID { get { return _id; } }
        public string QuestionText { get { return _questionText; } }
        protected override object GetIdValue()
        {
            return _id;
        }
        #endregion

        /// <summary>
        /// ToString returns the question text, so a control bound to the list shows the text.
        /// </summary>
        public override string ToString()
        {
            return _questionText;
        }
        /// <summary>
        /// Both the id and the text are registered for serialization.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, MemberInfoGetter.GetMemberName(() => _id), ref _id, getState);
            GetOrSet(info, MemberInfoGetter.GetMemberName(() => _questionText), ref _questionText, getState);
        }
    }

    /// <summary>
    /// Represents a list of the password questions that a user may choose
    /// for their account.
    /// </summary>
    [Serializable]
    public class PasswordResetQuestionList : ValmenexHibernateROBusinessListBase<PasswordResetQuestionList, PasswordResetQuestionInfo>
    {
        private PasswordResetQuestionList() { }

        /// <summary>
        /// Retrieves a list of PasswordResetQuestionInfo instances.
        /// </summary>
        public static List<PasswordResetQuestionInfo> Get()
        {
            // ToList copies the fetched items into an ordinary List. Insert then works on the
            // copy, and callers receive that List, not the business list.
            var list = DataPortal.Fetch<PasswordResetQuestionList>(new ListCriteria(typeof(PasswordResetQuestionList)))
                                                 .ToList();

            // For example, three stored questions give four entries, with the placeholder at index
            // 0.
            list.Insert(0, PasswordResetQuestionInfo.EmptyQuestion());
            return list;
        }
    }








}
