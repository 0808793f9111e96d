/*
 * Maps rows of the tblSMSProvider table to read-only objects through NHibernate attributes on the
 * private fields; field access means no setters are needed. The GUID identifier uses the guid.comb
 * generator and treats the empty GUID as unsaved. The provider, title and email suffix columns are
 * exposed as Code, Title and EmailSuffix.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
	[Serializable]
	[Class(Table = "tblSMSProvider", Lazy = false)]
	public class SMSProviderInfo : ReadOnlyBase<SMSProviderInfo>
	{
		#region Properties
		[Id(1, Name = "_guid", Type = "Guid", Access = "field", Column = "GUID", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
		[Generator(2, Class = "guid.comb")]
		private Guid _guid;

		[Property(Type = "String", Access = "field", Column = "Provider", Length = 50)]
		private string _provider;

		[Property(Type = "String", Access = "field", Column = "Title", Length = 30)]
		private string _title;

		[Property(Type = "String", Access = "field", Column = "EmailSuffix")]
		private string _emailSuffix;
		#endregion

		#region Constructor

		private SMSProviderInfo()
		{}

		#endregion

		#region Public Properties

		public Guid GUID
		{
			get { return _guid; }
		}

		public string Code
		{
			get { return _provider; }
		}

		public string Title
		{
			get { return _title; }
		}

		public string EmailSuffix
		{
			get { return _emailSuffix; }
		}
		#endregion

		
		protected override object GetIdValue()
		{
			return _guid;
		}

		/// <summary>
		/// Falls back to Code only when Title is null; an empty Title is returned as it is, so a
		/// row with an empty Title and a set Code shows as an empty string.
		/// </summary>
		public override string ToString()
		{
			return Title ?? Code;
		}

		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);

			GetOrSet(info, "_guid", ref _guid, getState);
			GetOrSet(info, "_provider", ref _provider, getState);
			GetOrSet(info, "_title", ref _title, getState);
			GetOrSet(info, "_emailSuffix", ref _emailSuffix, getState);
		}

	}
}
