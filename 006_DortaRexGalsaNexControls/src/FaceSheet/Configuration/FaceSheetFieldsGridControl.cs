using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.FaceSheet.Base;
using DortaRex.GalsaNex.Controls.FaceSheet.Classes;
using DortaRex.GalsaNex.Controls.FaceSheet.Editors;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.FaceSheet;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Enums;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.FaceSheet.Configuration
{
    /// <summary>
    /// The facility's field definitions of one face sheet group, listed in their order: New, Edit
    /// and Delete open the field editor or remove the field, the arrows move it.
    /// </summary>
    public abstract class FaceSheetFieldsGridControl : BaseConfigurationControl<FaceSheetFields, FaceSheetField>
    {
        protected abstract FaceSheetGroup Group { get; }

        /// <summary>
        /// True for groups of custom info fields, whose fields have an entry type (text, Y/N,
        /// list); the contact groups only name their fields.
        /// </summary>
        protected virtual bool HasEntryTypes
        {
            get { return false; }
        }

        protected override void InitializeGrid(RadGridView grid)
        {
            grid.AddGridTextColumn("Title", "Field", 200, ContentAlignment.MiddleLeft);
            if (HasEntryTypes)
            {
                grid.AddGridTextColumn("DataEntryTypeAsText", "Type", 150, ContentAlignment.MiddleLeft);
            }
            grid.MasterTemplate.SortDescriptors.Add(new SortDescriptor("SeqNo", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Nothing is listed while no facility is open (as in the designer).
        /// </summary>
        protected override FaceSheetFields LoadData()
        {
            return EnvironmentInfo.CurrentFacility == null ? null : EnvironmentInfo.CurrentFacility.GetFaceSheetFields(Group);
        }

        protected override IEditorView<FaceSheetField> CreateEditor()
        {
            return new FaceSheetFieldEditor(HasEntryTypes);
        }

        /// <summary>
        /// The two fields change places and the whole group is numbered 1, 2, 3... in the new
        /// order, so numbers left equal by earlier additions are made distinct.
        /// </summary>
        protected override void ChangeSequenceOrder(FaceSheetField first, FaceSheetField second)
        {
            var list = GetSordetList();
            int i = list.IndexOf(first), j = list.IndexOf(second);
            list[i] = second;
            list[j] = first;
            for (int k = 0; k < list.Count; k++)
            {
                list[k].SeqNo = k + 1;
            }
        }

        protected override FaceSheetField CreateNew()
        {
            return DataSource.Add();
        }

        protected override IList<FaceSheetField> GetSordetList()
        {
            return DataSource.OrderBy(f => f.SeqNo).ToList();
        }

        protected override bool PromtUserEntityWillBeDelete(FaceSheetField entity)
        {
            return MessageBoxYesNo.ShowMessageBox("Delete Field",
                string.Format("Delete the field \"{0}\"? The residents' entries of it will no longer be shown.", entity.Title),
                ParentForm) == DialogResult.Yes;
        }
    }

    /// <summary>
    /// The care provider fields of the face sheet.
    /// </summary>
    public class ProvidersGridControl : FaceSheetFieldsGridControl
    {
        protected override FaceSheetGroup Group
        {
            get { return FaceSheetGroup.Provider; }
        }
    }

    /// <summary>
    /// The personal contact fields of the face sheet.
    /// </summary>
    public class ContactsGridControl : FaceSheetFieldsGridControl
    {
        protected override FaceSheetGroup Group
        {
            get { return FaceSheetGroup.Contact; }
        }
    }

    /// <summary>
    /// The insurance fields of the face sheet.
    /// </summary>
    public class InsuranceGridControl : FaceSheetFieldsGridControl
    {
        protected override FaceSheetGroup Group
        {
            get { return FaceSheetGroup.Insurance; }
        }
    }

    /// <summary>
    /// The facility's own health info fields of the face sheet.
    /// </summary>
    public class HealthInfoGridControl : FaceSheetFieldsGridControl
    {
        protected override FaceSheetGroup Group
        {
            get { return FaceSheetGroup.Health; }
        }

        protected override bool HasEntryTypes
        {
            get { return true; }
        }
    }
}
