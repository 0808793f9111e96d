/*
 * Holds a physician's id and name together with a patient id as plain settable values with no
 * change tracking. RegisterState copies all three fields by their field names through mobile
 * serialization.
 */
using System;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business
{
	[Serializable]
	public class PhysicianIdentity : MobileObject
	{
		private Guid? _id;
		private string _name;
		private Guid? _patientId;

		public Guid? Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public Guid? PatientId
		{
			get { return _patientId; }
			set { _patientId = value; }
		}

		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			this.GetOrSet(info, "_id", ref _id, getState);
			this.GetOrSet(info, "_name", ref _name, getState);
			this.GetOrSet(info, "_patientId", ref _patientId, getState);
		}
	}
}
