/*
 * Looks up a facility's numeric organization id and whether its level of review turns on review,
 * given the facility GUID. GetOrgID runs the command through DataPortal.Execute and returns the
 * executed command itself, whose Id and ReviewEnabled properties expose the two results.
 * DataPortal_Execute resets both results, reads the first row of tblOrganization joined to
 * tblAssistedLivingCenter, and sets them from that row. RegisterState carries the input GUID and
 * both results.
 */
using System;
using System.Text;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Properties;
using System.Data;
using GalsaNex.Security;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class GetOrIdAndReviewStateCommand : CommandBase
    {
        private int _id;
        private bool _reviewEnabled;
        private Guid _facilityId;

        private GetOrIdAndReviewStateCommand()
        {}

        private GetOrIdAndReviewStateCommand(Guid facilityId)
        {
            _facilityId = facilityId;
        }

        public static GetOrIdAndReviewStateCommand GetOrgID(Guid facilityId)
        {
            var cmd = new GetOrIdAndReviewStateCommand(facilityId);
            cmd = DataPortal.Execute<GetOrIdAndReviewStateCommand>(cmd);

            // Callers read Id and ReviewEnabled on this returned instance.
            return cmd;
        }

        public int Id
        {
            get { return _id; }
        }
        public bool ReviewEnabled
        {
            get { return _reviewEnabled; }
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_reviewEnabled", ref _reviewEnabled, getState);
            GetOrSet(info, "_facilityId", ref _facilityId, getState);
        }

        protected override void DataPortal_Execute()
        {
            // Reset first so that an unknown facility GUID yields Id 0 and ReviewEnabled false.
            _id = 0;
            _reviewEnabled = false;

            using (IDbConnection conn = DBMgr.GetDBConnection(true))
            {
                using (IDbCommand cmd = conn.CreateCommand())
                {
                    // The LEFT OUTER JOIN keeps organizations with no matching center row;
                    // LevelOfReview is then NULL and review stays off.
                    cmd.CommandText =
@"SELECT
    org.OrganizationId
    ,alc.LevelOfReview
FROM dbo.tblOrganization org
LEFT OUTER JOIN dbo.tblAssistedLivingCenter alc ON alc.AssistedLivingCenterGUID = org.GUID
WHERE Guid = @facilityId";

                    cmd.CommandType = CommandType.Text;
                    Database.BuildCommandParameters(cmd, "@facilityId", _facilityId);
                    using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                    {
                        // Only the first row is used if the GUID matches more than one.
                        if (dr.Read())
                        {
                            // A NULL OrganizationId maps to 0, the same value as a missing row.
                            _id = dr.IsDBNull("OrganizationId") ? 0 : dr.GetInt32("OrganizationId");

                            if(!dr.IsDBNull("LevelOfReview"))
                            {
                                string levelOfReview = dr.GetString("LevelOfReview");
                                // Compared upper-cased, so "NoReview" gives false, and any other
                                // text, an empty string included, gives true.
                                _reviewEnabled = levelOfReview.ToUpper() != "NOREVIEW";
                            }
                        }
                    }

                }
            }
        }
    }
}
