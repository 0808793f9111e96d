/*
 * Holds one dispensable drug's identifiers: id, NDC, GPI and name. DrugIdentifierList builds it
 * from a reader row. NdcNumber gives a normalized NDC through
 * DrugIdentifierList.ParseNationalDrugCode. The drug id is the identity, and RegisterState carries
 * all four fields.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class DrugIdentifier : Core.ReadOnlyBase<DrugIdentifier>
    {
        private int _dispensableDrugId;
        private string _ndc;
        private string _gpi;
        private string _name;

        private DrugIdentifier() { }

        /// <summary>
        /// The id, GPI and name are cast directly, so a NULL in those columns makes the cast throw.
        /// The NDC goes through ToString and Trim, so a DBNull there becomes an empty string.
        /// </summary>
        public DrugIdentifier(SafeDataReader row)
        {
            this._dispensableDrugId = (int)row["DispensableDrugId"];
            this._ndc = row["NDC"].ToString().Trim();
            this._gpi = (string)row["GPI"];
            this._name = (string)row["Name"];
        }

        public int DispensableDrugId { get { return _dispensableDrugId; } }
        public string Ndc { get { return _ndc; } }
        public string Gpi { get { return _gpi; } }
        public string Name { get { return _name; } }

        protected override object GetIdValue()
        {
            return _dispensableDrugId;
        }

        /// <summary>
        /// Strips dashes and spaces, and gives "" when the rest is not numeric; for example,
        /// "12345-6789-01" gives "12345678901".
        /// </summary>
        public string NdcNumber
        {
            get { return DrugIdentifierList.ParseNationalDrugCode(this._ndc, ""); }
        }

        /// <summary>
        /// All four fields are registered so the copy keeps its values after serialization.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, MemberInfoGetter.GetMemberName(() => _dispensableDrugId), ref _dispensableDrugId, getState);
            GetOrSet(info, MemberInfoGetter.GetMemberName(() => _ndc), ref _ndc, getState);
            GetOrSet(info, MemberInfoGetter.GetMemberName(() => _gpi), ref _gpi, getState);
            GetOrSet(info, MemberInfoGetter.GetMemberName(() => _name), ref _name, getState);
        }
    }





}
