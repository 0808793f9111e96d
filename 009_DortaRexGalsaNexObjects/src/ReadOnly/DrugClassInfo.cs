/*
 * Holds one drug category row as a read-only record: its own id, an optional parent category id
 * and its display text. A list loader can call BuildFullTitle to prefix the parent's title. Until
 * then FullTitle falls back to the plain Title. RegisterState carries all four fields, the built
 * title included, through mobile serialization.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.ReadOnly.Base;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
	[ClassAttribute(0, Table = "tblDrugCategoryName", Lazy = false)]
	[Serializable]
	public class DrugClassInfo : ReadOnlyBase<DrugClassInfo>, IKeyValueItem
	{

		/// <summary>
		/// The key comes from the row and is not generated on insert.
		/// </summary>
		[IdAttribute(
			Column = "Id",
			Name = "_id",
			Type = "Int32",
			UnsavedValue = "0",
			Access = "field"
			)]
		[GeneratorAttribute(1, Class = "assigned")]
		int
			_id;

		[PropertyAttribute(
			Column = "ParentId",
			Type = "Int32",
			Access = "field",
			NotNull = false
			)]
		int? _parentId;


		[PropertyAttribute(
			Column = "DisplayText",
			Type = "String",
			Access = "field"
			)]
		string _displayText;


		/// <summary>
		/// Not mapped to a column, so it is null after a fetch until BuildFullTitle runs.
		/// </summary>
		string _fullTitle;


		public int Id => _id;


		public int? ParentId => _parentId;


		public String Title => _displayText;


		public String FullTitle => _fullTitle ?? Title;


		protected override object GetIdValue()
		{
			return _id;
		}


		/// <summary>
		/// For example, parent "Analgesics" and display text "Opioids" give "Analgesics - Opioids".
		/// </summary>
		internal void BuildFullTitle(string parentTitle)
		{
			_fullTitle = parentTitle + " - " + _displayText;
		}

		#region IKeyValueItem

		public string Key => _id.ToString();


		/// <summary>
		/// The FullTitle, so categories without a parent show their plain Title.
		/// </summary>
		public string DisplayTitle => FullTitle;

		#endregion

		protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);

			GetOrSet(info, nameof(_id), ref _id, getState);
			GetOrSet(info, nameof(_parentId), ref _parentId, getState);
			GetOrSet(info, nameof(_displayText), ref _displayText, getState);
			GetOrSet(info, nameof(_fullTitle), ref _fullTitle, getState);
		}

	}
}
