/*
 * Loads, for a set of reference GUIDs, how many non-deleted document attachments each one has, and
 * returns them as a read-only list of AttachmentsInfo rows. Load wraps the GUIDs in a criteria
 * object and hands it to the data portal, which calls DataPortal_Fetch. That method sends all the
 * GUIDs as one comma-separated parameter to a single grouped query.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
	[Serializable]
	public class AttachmentsInfoList : ValmenexHibernateROBusinessListBase<AttachmentsInfoList, AttachmentsInfo>
	{
		#region Application Code

		public static AttachmentsInfoList Load(IEnumerable<Guid> treatmentsGuid)
		{
			var retVal = DataPortal.Fetch<AttachmentsInfoList>(new DocumentAttachmentsCriteria(treatmentsGuid));
			return retVal;
		}

		/// <summary>
		/// Each result row holds a ReferenceId and its count. A GUID with no live attachment yields
		/// no row, so callers must treat a missing entry as zero.
		/// </summary>
		void DataPortal_Fetch(DocumentAttachmentsCriteria criteria)
		{
			RaiseListChangedEvents = false;

			using (var cn = DBMgr.GetDBConnection())
			{
				using (var cm = cn.CreateCommand())
				{
					cm.CommandType = CommandType.Text;
					cm.CommandText = @"SELECT dar.ReferenceId AS Guid, COUNT(*) AS DocumentAttachmentsCount
FROM dbo.tblDocumentAttachment AS da WITH (NOLOCK)
INNER JOIN dbo.tblDocumentAttachmentReference AS dar WITH (NOLOCK) ON dar.AttachmentGUID = da.GUID
WHERE dar.ReferenceId IN (SELECT Data FROM dbo.SplitGuid(@treatmentGuids)) AND da.IsDeleted = 0
GROUP BY dar.ReferenceId";
					// Two GUIDs become "a,b" here, and dbo.SplitGuid splits that string back apart
					// on the server. With no GUIDs the joined string is empty, the query below is
					// skipped and the list stays empty.
					string concatenatedTherapyGuids = string.Join(",", criteria.TreatmentsGuid.Select(g => g.ToString()).ToList());
					Database.BuildCommandParameters(cm,
						"@treatmentGuids", concatenatedTherapyGuids);
					if(!String.IsNullOrWhiteSpace(concatenatedTherapyGuids))
					{
						using (var dr = new SafeDataReader(cm.ExecuteReader()))
						{
							// The list is opened for Add only inside this block and closed again
							// straight after, while list-changed events stay off until the method
							// ends.
							IsReadOnly = false;
							while (dr.Read())
								Add(new AttachmentsInfo(dr));
							IsReadOnly = true;
						}
					}
					cn.Close();
				}
			}
			RaiseListChangedEvents = true;
		}
		#endregion

		#region Criteria
		[Serializable]
		internal class DocumentAttachmentsCriteria : MobileObject
		{
			#region Business Methods

			private Guid[] _treatmentIds;

			//Required because it MUST have a default constructor to be serialized
			private DocumentAttachmentsCriteria() { }

			//Constructor which has parameters to be serialized
			public DocumentAttachmentsCriteria(IEnumerable<Guid> treatmentsGuid)
			{
				// ToArray evaluates the sequence once, here, so later changes to a caller's lazy
				// sequence don't alter the criteria; a null argument throws at this point.
				_treatmentIds = treatmentsGuid.ToArray();
			}

			public IEnumerable<Guid> TreatmentsGuid {
				get { return _treatmentIds; }
			}

			protected override void RegisterState(SerializationInfo info, bool getState = false)
			{
				base.RegisterState(info, getState);

				GetOrSet(info, "_treatmentIds", ref _treatmentIds, getState);
			}
			#endregion
		}

		#endregion
	}

}
