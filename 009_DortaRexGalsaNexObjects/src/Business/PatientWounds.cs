using System;
using System.ComponentModel;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Objects.Business
{
	/// <summary>
	/// A list of patient Pressure Ulcers.  This class does not reflect any database table
	///  directly, but is a session based list for navigation and editing.
	/// </summary>
	[Serializable]
	public class PatientWounds : BusinessListBase<PatientWounds, PatientWound>
	{

        private Guid _patientGuid;



        /// <summary>
		/// Adds a new item to the list.
		/// </summary>
		/// <returns>The new item.</returns>
		public new PatientWound Add()
		{
			// Returns the same item AddNewCore creates, so callers get a wound already added to
			// the list and tied to the stored patient GUID.
			return (PatientWound)AddNewCore();
		}

		/// <summary>
		/// Creates a new item to be added to the list.
		/// </summary>
		/// <returns>The new item.</returns>
		protected override object AddNewCore()
		{
            // _patientGuid is set only by GetForPatient; a list obtained any other way creates
            // children with an empty GUID.
            var w = PatientWound.CreateChild(_patientGuid);
			Add(w);
			return w;
		}

		/// <summary>
		/// Loads a list of pressure ulcers based on a patient GUID.
		/// </summary>
		/// <returns>a list of pressure ulcers for a given patient</returns>
		public static PatientWounds GetForPatient(Guid patientGuid, Boolean showResolved)
		{
			PatientWounds result;
			// Without showResolved, wounds whose Status is "Resolved" are filtered out in the
			// query itself, not after loading.
			if (showResolved)
			{
				result = DataPortal.Fetch<PatientWounds>(new ListCriteria(typeof(PatientWounds))
				                             	{
				                             		Filter = ExtraFilter.Equals("PatientId", patientGuid)
				                             	});
			}
			else
			{
				result = DataPortal.Fetch<PatientWounds>(new ListCriteria(typeof(PatientWounds))
				                             	{
				                             		Filter = ExtraFilter.And(
																ExtraFilter.Equals("PatientId", patientGuid),
																ExtraFilter.NotEqual("Status", "Resolved")
															)
				                             	});
			}
			//store patient guid for new items
			result._patientGuid = patientGuid;
			// Adding and editing are switched on only here, after the fetch, so a list loaded by
			// other means keeps the base defaults.
			result.AllowNew = true;
			result.AllowEdit = true;
			return result;
		}

        protected override void DataPortal_Fetch(object criteria)
        {
            base.DataPortal_Fetch(criteria);
            // Attachment flags load on a separate thread, and the fetch waits for it to finish
            // so HasDocumentAttachments is set before the caller holds the list.
            var fetchInfoThread = new System.Threading.Thread(() => { LoadAttachmentsInfo(); });
            fetchInfoThread.Start();
            fetchInfoThread.Join();
        }

        private void LoadAttachmentsInfo()
        {
            try
            {
                // Runs off the fetching thread and enumerates the list, so it reads whatever items
                // are present at that moment.
                var info = AttachmentsInfoList.Load(this.Select(t => t.Id));
                int updatedCount = 0;
                foreach (var attachmentInfo in info)
                {
                    // Attachment rows whose Guid matches no wound in the list are ignored and not
                    // counted.
                    var ulcer = this.FirstOrDefault(t => t.Id == attachmentInfo.Guid);
                    if (ulcer != null)
                    {
                        ulcer.HasDocumentAttachments = attachmentInfo.DocumentAttachmentsCount > 0;
                        updatedCount++;
                    }
                }
                if (updatedCount > 0)
                {
                    // A single Reset event is raised so bound views refresh every updated wound.
                    OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
                }
            }
            catch (Exception)
            {
                //try to catch all binding errors and suppress raising them
            }
        }

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // The patient GUID must travel with the list so items added after serialization still
            // get the right patient.
            GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
        }
    }
}
