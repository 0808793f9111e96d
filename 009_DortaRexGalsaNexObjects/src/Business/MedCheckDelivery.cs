/*
 * Represents a delivery kind of med check. It is stored in tblMedCheckDelivery, which is joined to
 * the MedCheck table through MedCheckGUID, and it adds a supplier and an optional command to run.
 * Instances come from Create, which defers to MedCheck.Create, or from Get, which fetches by id
 * and then loads the entries. Save writes the check through the base class and then runs any
 * attached SessionCommand in the same NHibernate session.
 */
using System;
using NHibernate.Mapping.Attributes;
using VSS = DortaRex.GalsaNex.Core.Serialization.Mobile;
using System.Runtime.CompilerServices;
using GalsaNex.Security;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Objects.Business {
	[Serializable]
	[JoinedSubclass(NameType = typeof(MedCheckDelivery), ExtendsType = typeof(MedCheck), Table = "tblMedCheckDelivery", SelectBeforeUpdate = true, Lazy = false)]
	public class MedCheckDelivery : MedCheck {
		/// <summary>
		/// Key column of the joined subclass table, linking this row to its parent MedCheck row;
		/// GetIdValue returns it as the object's identity.
		/// </summary>
		[Key(1, Column = "MedCheckGUID")]
		private Guid _medCheckGuid;
		[Property(Access = "field", Column = "SupplierGUID", Type = "Guid")]
		private Guid _supplierGuid;
		/// <summary>
		/// Not mapped to any column here, so the value lives only in memory and is carried across
		/// only through RegisterState.
		/// </summary>
		private string _supplierName = string.Empty;
		/// <summary>
		/// Optional extra work that Save runs after the base save; it is not mapped, but
		/// RegisterState carries it.
		/// </summary>
		private SessionCommand _commandToExecute;

		#region Constructors
		private MedCheckDelivery() {
		}

		public static MedCheckDelivery Create(Guid facilityGUID, bool trackInventory, bool requireWitnessOnReceiveCtl, bool requireWitnessOnReceiveAll) {
			return MedCheck.Create<MedCheckDelivery>(facilityGUID, trackInventory, requireWitnessOnReceiveCtl, requireWitnessOnReceiveAll);
		}

		public static MedCheckDelivery Get(Guid id) {
			MedCheckDelivery mc = DataPortal.Fetch<MedCheckDelivery>(new IdentityCriteria(typeof(MedCheckDelivery), id));

			// Entries are loaded straight after the fetch, so callers of Get receive a check with
			// its entries already filled in.
			mc.LoadEntries();

			return mc;
		}
		#endregion

		#region Public Properties
		public Guid SupplierGUID {
			get { return this._supplierGuid; }
			set { this.SetPropertyValue(ref this._supplierGuid, value, "SupplierGUID"); }
		}

		public string SupplierName {
			get { return this._supplierName; }
			set { this._supplierName = value; }
		}

		public Guid MedCheckGUID {
			get {
				return this._medCheckGuid;
			}
			set {
				this.SetPropertyValue(ref this._medCheckGuid, value, "MedCheckGUID", false);
			}
		}

		public SessionCommand CommandToExecute {
			get { return _commandToExecute; }
			set { _commandToExecute = value; }
		}
		#endregion

		#region Implementation
		protected override object GetIdValue() {
			return _medCheckGuid;
		}

		protected override void DataPortal_Create() { }

		protected override void Init() {
			base.Init();
		}

		public override void Save(NHibernate.ISession session) {
			// The base save runs first, so the command executes after the check's own data is
			// written in this session; a null command skips the extra step.
			base.Save(session);
			if (CommandToExecute != null) {
				CommandToExecute.ExecuteInTransaction(session);
			}
		}
		#endregion

		#region Serialization
		protected override void RegisterState(VSS.SerializationInfo info, bool getState = false) {
			base.RegisterState(info, getState);

			// The same method both writes and restores state depending on getState, so each key
			// string must stay identical on both paths or the value is lost on the round trip.
			GetOrSet(info, "_medCheckGuid", ref this._medCheckGuid, getState);
			GetOrSet(info, "_supplierGuid", ref this._supplierGuid, getState);
			GetOrSet(info, "_supplierName", ref this._supplierName, getState);
			GetOrSet(info, "_commandToExecute", ref this._commandToExecute, getState);
		}
		#endregion
	}
}
