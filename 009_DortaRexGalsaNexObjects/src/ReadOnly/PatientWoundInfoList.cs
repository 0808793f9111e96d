/*
 * Loads lists of PatientWoundInfo. Each static factory builds a Criteria with one kind of key
 * (treatments, patient, ALC number, or ALC guid plus cart) and passes it to DataPortal.Fetch.
 * DataPortal_Fetch then picks one SQL resource by inspecting those keys and fills the list row by
 * row. Every query also gets a @status parameter from the Criteria: "Resolved" unless showResolved
 * is true, in which case an empty string.
 */
using System;
using DortaRex.GalsaNex.Core;
using System.Linq;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;
using System.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    public class PatientWoundInfoList : ValmenexHibernateROBusinessListBase<PatientWoundInfoList, PatientWoundInfo>
    {
        private PatientWoundInfoList() { }

        public static PatientWoundInfoList GetForTreatment(Guid treatmentId, bool showResolved = false)
        {
            // A single treatment still goes through the Treatments list, so it takes the same
            // placeholder path as GetForTreatments.
            var criteria = new Criteria(showResolved) { Treatments = new MobileList<Guid> { treatmentId } };
            return DataPortal.Fetch<PatientWoundInfoList>(criteria);
        }

        public static PatientWoundInfoList GetForTreatments(IEnumerable<Guid> treatments, bool showResolved = false)
        {
            var criteria = new Criteria(showResolved) { Treatments = new MobileList<Guid>(treatments) };
            return DataPortal.Fetch<PatientWoundInfoList>(criteria);
        }

        public static PatientWoundInfoList GetForPatient(Guid patientId, bool showResolved = false)
        {
            var criteria = new Criteria(showResolved) { PatientId = patientId };
            return DataPortal.Fetch<PatientWoundInfoList>(criteria);
        }

        public static PatientWoundInfoList GetForALC(int alcId, bool showResolved = false)
        {
            var criteria = new Criteria(alcId, showResolved);
            return DataPortal.Fetch<PatientWoundInfoList>(criteria);
        }

        /// <summary>
        /// Passing Guid.Empty as cartId asks for the wounds of every med cart of the ALC rather
        /// than one cart.
        /// </summary>
        public static PatientWoundInfoList GetForCartWithLastResults(Guid alcGuid, Guid cartId, bool showResolved = false)
        {
            var criteria = new Criteria(alcGuid, cartId, showResolved);
            return DataPortal.Fetch<PatientWoundInfoList>(criteria);
        }

        #region [ Data Access ]

        protected override void DataPortal_Fetch(object criteria)
        {
            using (var conn = DBMgr.GetDBConnection())
            {
                using (var cmd = conn.CreateCommand())
                {
                    // Branches are tested in a fixed order: Treatments, then AlcId, then cart with
                    // ALC guid, then PatientId, and the first match alone decides the query. Each
                    // factory sets only one kind of key. However, PatientId and Treatments have
                    // public setters, so a criteria with both set would run as a treatment query.
                    var crit = criteria as Criteria;
                    cmd.CommandType = CommandType.Text;
                    if (crit.Treatments != null) // by treatments
                    {
                        //Can't set the "@treatment" like other sql statements.
                        var placeholders = crit.Treatments.Select((s, i) => { return "@treatment" + i.ToString(); }).ToArray();
                        // The generated names fill the {0} slot of the SQL text, so three
                        // treatments give "@treatment0, @treatment1, @treatment2". Only these
                        // names enter the text, never the values.
                        var treatments = string.Join(", ", placeholders);

                        cmd.CommandText = string.Format(Resources.SQLGetPatientWoundForTreatment, treatments);
                        int index = 0;
                        var param = new List<object>();
                        // BuildCommandParameters takes a flat array of alternating names and
                        // values. Each treatment therefore adds its placeholder name followed by
                        // its GUID: "@treatment0", id0, "@treatment1", id1.
                        foreach (var treatmentId in crit.Treatments)
                        {
                            param.Add(placeholders[index++]);
                            param.Add(treatmentId);
                        }
                        cmd.BuildCommandParameters(param.ToArray());

                    }
                    else if (crit.AlcId != null)
                    {
                        cmd.CommandText = Resources.SQLGetPatientWoundForALC;
                        cmd.BuildCommandParameters("@alcId", crit.AlcId.Value);
                    }
                    else if (crit.CartId != null && crit.AlcGuid != null)
                    {
                        // An empty CartId expands to all med-group carts of the ALC from
                        // CartList.Get, skipping entries whose guid is Guid.Empty. Any other
                        // CartId is used alone.
                        var carts = crit.CartId == Guid.Empty ? CartList.Get(crit.AlcGuid.Value, CartGroup.Med, false).Where(c => c.CartGuid != Guid.Empty).Select(c => c.CartGuid).ToArray() : new[] { crit.CartId.Value };
                        // With no carts, no SQL runs at all: the method returns early and leaves
                        // the list empty.
                        if (carts.Length == 0)
                            return;
                        // Same placeholder scheme as the treatment branch, with names @cart0,
                        // @cart1 and so on paired with the cart GUIDs.
                        var cart = carts.Select((s, i) => { return "@cart" + i.ToString(); }).ToArray();
                        var treatmentCart = string.Join(", ", cart);
                        cmd.CommandText = string.Format(Resources.SQLGetPatientWoundForCart, treatmentCart);
                        int index = 0;
                        var param = new List<object>();
                        foreach (var t in carts)
                        {
                            param.Add(cart[index++]);
                            param.Add(t);
                        }
                        cmd.BuildCommandParameters(param.ToArray());
                    }
                    else if (crit.PatientId != null)
                    {
                        cmd.CommandText = Resources.SQLGetPatientWoundForResident;
                        cmd.BuildCommandParameters("@residentId", crit.PatientId.Value);
                    }

                    // Added after every branch, so each SQL resource receives @status along with
                    // its own keys.
                    cmd.BuildCommandParameters("@status", crit.Status);
                    using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
                    {
                        // The list is opened for writing only while rows are added, then locked
                        // again before it is handed back.
                        IsReadOnly = false;
                        while (dr.Read())
                            Add(new PatientWoundInfo(dr));
                        IsReadOnly = true;
                    }
                }
            }
        }

        #endregion [ Data Access ]

        #region [ Implementation Details ]
        #region [ IMobileObject ]

        /// <summary>
        /// Adds no fields of its own beyond the base state.
        /// </summary>
        protected override void RegisterState(GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }

        #endregion [ IMobileObject ] 
        #endregion [ Implementation Details ]

        #region [ Nested Classes ]

        [Serializable]
        public class Criteria : MobileObject
        {
            private string _status;
            private Guid? _patientId;
            private MobileList<Guid> _treatments;
            private Guid? _cartId;
            private Guid? _alcGuid;
            private int? _alcId;


            /// <summary>
            /// The other public constructors chain here first, so every criteria they build has
            /// Status set.
            /// </summary>
            public Criteria(bool showResolved = false)
            {
                Status = showResolved ? string.Empty : "Resolved";
            }

            public Criteria(Guid alcGuid, Guid cartId, bool showResolved = false)
                : this(showResolved)
            {
                AlcGuid = alcGuid;
                CartId = cartId;
            }

            private Criteria()
            { }

            public Criteria(int alcId, bool showResolved = false)
                : this(showResolved)
            {
                AlcId = alcId;
            }


            public string Status
            {
                get { return _status; }
                private set
                {
                    _status = value;
                }
            }

            public Guid? PatientId
            {
                get { return _patientId; }
                set
                {
                    if (PatientId != value)
                    {
                        _patientId = value;
                    }
                }
            }


            public MobileList<Guid> Treatments
            {
                get { return _treatments; }
                set
                {
                    // Compares list references, so assigning a different list holding the same
                    // GUIDs still replaces it.
                    if (Treatments != value)
                    {
                        _treatments = value;
                    }
                }
            }


            /// <summary>
            /// CartId, AlcGuid and AlcId have private setters and are set only through the
            /// constructors.
            /// </summary>
            public Guid? CartId
            {
                get { return _cartId; }
                private set
                {
                    if (CartId != value)
                    {
                        _cartId = value;
                    }
                }
            }

            public Guid? AlcGuid
            {
                get { return _alcGuid; }
                private set
                {
                    if (AlcGuid != value)
                    {
                        _alcGuid = value;
                    }
                }
            }

            public int? AlcId
            {
                get { return _alcId; }
                private set { _alcId = value;
                }
            }



            /// <summary>
            /// Registers all six keys, so a criteria sent through the data portal arrives with the
            /// same values that decide the branch.
            /// </summary>
            protected override void RegisterState(GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "_status", ref _status, getState);
                GetOrSet(info, "_patientId", ref _patientId, getState);
                GetOrSet(info, "_treatments", ref _treatments, getState);
                GetOrSet(info, "_cartId", ref _cartId, getState);
                GetOrSet(info, "_alcGuid", ref _alcGuid, getState);
                GetOrSet(info, "_alcId", ref _alcId, getState);
           }
        }

        #endregion
    }
}
