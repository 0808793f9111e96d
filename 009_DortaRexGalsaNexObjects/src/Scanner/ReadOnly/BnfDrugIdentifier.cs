#if Scanner || ValmenexA_Scanner
namespace DortaRex.GalsaNex.Objects.Scanner.ReadOnly
#else
namespace DortaRex.GalsaNex.Objects.ReadOnly
#endif
{
    using DortaRex.GalsaNex.Core;
    using DortaRex.GalsaNex.Core.Data;
    using System;

    /// <summary>
    /// A class to represent a BNF drug identifier
    /// </summary>
    [Serializable]
    public class BnfDrugIdentifier : ReadOnlyBase<BnfDrugIdentifier>
    {
        #region Variables and properties definitions
        /// <summary>
        /// VMP Identifier
        /// </summary>
        private string _vmpId;
        /// <summary>
        /// AMPP Identifier
        /// </summary>
        private string _amppId;
        /// <summary>
        /// Drug/Brand/Pack title
        /// </summary>
        private string _title;
        /// <summary>
        /// VMP Drug form
        /// </summary>
        private string _form;
        /// <summary>
        /// VMP Drug strength
        /// </summary>
        private string _strength;
        /// <summary>
        /// VMPP Identifier
        /// </summary>
        private string _vmppId;
        /// <summary>
        /// AMPP Pack title (eg. 1 vial)
        /// </summary>
        private string _packTitle;
        /// <summary>
        /// AMP Brand title
        /// </summary>
        private string _brandTitle;
        #endregion

        // Prevent user instantiation
        private BnfDrugIdentifier() { }


        public BnfDrugIdentifier(SafeDataReader row)
        {
            _vmpId = row["VmpId"].ToString();
            _amppId = row["AmppId"].ToString();
            _title = row["Title"].ToString();
            _form = row["DrugForm"].ToString();
            _strength = row["DrugStrength"].ToString();
            _vmppId = row.GetString("VmppId");
            _packTitle = row.GetString("PackTitle");
            _brandTitle = row.GetString("BrandTitle");
        }

        public BnfDrugIdentifier(string vmpid, string amppid, string title, string form, string strength)
        {
            _vmpId = vmpid;
            _amppId = amppid;
            _title = title;
            _form = form;
            _strength = strength;
        }

        /// <summary>
        /// VMP Identifier
        /// </summary>
        public string VmpId { get { return _vmpId; } }
        /// <summary>
        /// AMPP Identifier
        /// </summary>
        public string AmppId { get { return _amppId; } }
        /// <summary>
        /// Drug/Brand/Pack title
        /// </summary>
        public string Title { get { return _title; } }
        /// <summary>
        /// VMP Drug form
        /// </summary>
        public string Form { get { return _form; } }
        /// <summary>
        /// VMP Drug strength
        /// </summary>
        public string Strength { get { return _strength; } }

        public string VmppId { get { return _vmppId; } }
        public string PackTitle { get { return _packTitle; } }
        public string BrandTitle { get { return _brandTitle; } }

        protected override object GetIdValue()
        {
            return _vmpId + "_" + _amppId + "_" + _title + "_" + _form + "_" + _strength;
        }

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, nameof(_vmpId), ref _vmpId, getState);
            GetOrSet(info, nameof(_amppId), ref _amppId, getState);
            GetOrSet(info, nameof(_title), ref _title, getState);
            GetOrSet(info, nameof(_form), ref _form, getState);
            GetOrSet(info, nameof(_strength), ref _strength, getState);

            GetOrSet(info, nameof(_vmppId), ref _vmppId, getState);
            GetOrSet(info, nameof(_packTitle), ref _packTitle, getState);
            GetOrSet(info, nameof(_brandTitle), ref _brandTitle, getState);
        }
    }
}
