/*
 * Loads per-treatment review rows for patients in a cart or an organization. It fills the
 * $(PatientQuery) placeholder of a SQL resource with clauses from PatientListReviewInfo and turns
 * each row into a ReviewTextInfo. Each Get overload picks cart or organization scope and first
 * fetches with the caller's preferFetchLocal. When that was requested and the fetch throws, it
 * retries once without it. Criteria carries the scope, the review switch and the patient filter
 * through the portal. ReviewTextInfo reads the nullable columns defensively and decodes a review
 * type only when review is enabled and the row's status requires it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
  #region Read-Only Business Object

  /// <summary>
  /// One review row. Its identity is the treatment GUID.
  /// </summary>
  [Serializable]
  public class ReviewTextInfo : ReadOnlyBase<ReviewTextInfo>
  {
    #region Fields

    private Guid _patientGUID;
    private Guid _treatmentGUID;
    private string _treatmentName;
    private string _reviewText;
    private bool _needsReview;
    private bool _needsAcknowledgement;
    /// <summary>
    /// Stays None unless reviewEnabled was passed and the row's ReviewStatus requires review.
    /// </summary>
    private TreatmentReview.ReviewType _reviewType = TreatmentReview.ReviewType.None;

    #endregion

    #region Constructors

    private ReviewTextInfo() { }

    public ReviewTextInfo(SafeDataReader dr, bool reviewEnabled)
    {
      // These three columns may be DBNull. They are then left at Guid.Empty or null instead of
      // throwing.
      if (!(dr["TreatmentGUID"] is DBNull))
      {
        _treatmentGUID = dr.GetGuid("TreatmentGUID");
      }
      
      if (!(dr["ImportNotes"] is DBNull))
      {
        _reviewText = dr.GetString("ImportNotes");
      }

      if (!(dr["TreatmentName"] is DBNull))
      {
        _treatmentName = dr.GetString("TreatmentName");
      }

      // Read without DBNull checks. The two flags are true only for exactly "Y".
      _needsAcknowledgement = dr.GetString("NeedsAcknowledgement") == "Y";
      _needsReview = dr.GetString("NeedsReview") == "Y";
      _patientGUID = dr.GetGuid("PatientGUID");
      // With review disabled, ReviewType and ReviewStatus are not read and the type stays None.
      if (reviewEnabled)
      {
        var reviewTypeString = dr.GetString("ReviewType");
        // The row's ReviewStatus decides whether its ReviewType is kept. A type on a row that
        // needs no review is ignored.
        var isReviewNeeded = TreatmentReview.IsReviewNeededForOrder(TreatmentReview.ToReviewStatus(dr.GetString("ReviewStatus")));
        if (isReviewNeeded)
        {
          _reviewType = TreatmentReview.ToReviewType(reviewTypeString);
        }
      }
    }
    #endregion

    #region Public Properties

    public Guid PatientGUID { get { return _patientGUID; } }
    public Guid TreatmentGUID { get { return _treatmentGUID; } }
    public string TreatmentName { get { return _treatmentName; } }
    public string Text { get { return _reviewText; } }
    public bool NeedsReview { get { return _needsReview; } }
    public TreatmentReview.ReviewType ReviewType { get { return _reviewType; } }
    public bool NeedsAcknowledgement { get { return _needsAcknowledgement; } }

    #endregion

    #region Private Methods

    /// <summary>
    /// Rows without a treatment all share Guid.Empty as their identity.
    /// </summary>
    protected override object GetIdValue()
    {
      return _treatmentGUID;
    }

    #endregion

    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      base.RegisterState(info, getState);

      GetOrSet(info, "_patientGUID", ref _patientGUID, getState);
      GetOrSet(info, "_treatmentGUID", ref _treatmentGUID, getState);
      GetOrSet(info, "_treatmentName", ref _treatmentName, getState);
      GetOrSet(info, "_reviewText", ref _reviewText, getState);
      GetOrSet(info, "_needsReview", ref _needsReview, getState);
      GetOrSet(info, "_needsAcknowledgement", ref _needsAcknowledgement, getState);
      GetOrSet(info, "_reviewType", ref _reviewType, getState);
    }
  }
  #endregion

  #region Read-Only List Business Object

  [Serializable]
  public class ReviewTextList : ReadOnlyListBase<ReviewTextList, ReviewTextInfo>
  {

    #region Factory Methods

    private ReviewTextList() { }

    internal static ReviewTextList Get(Guid cartGUID, bool reviewEnabled, bool preferFetchLocal, PatientList.Filter filter)
    {
      ReviewTextList reviewTextList = null;
      try
      {
        reviewTextList = DataPortal.Fetch<ReviewTextList>(new Criteria(0, cartGUID, reviewEnabled, preferFetchLocal, filter));
      }
      catch (Exception ex)
      {
        // The retry happens only when a local fetch was preferred. An exception from the retry
        // itself propagates to the caller.
        if (preferFetchLocal)
        {
          reviewTextList = DataPortal.Fetch<ReviewTextList>(new Criteria(0, cartGUID, reviewEnabled, false, filter));
        }
        else
        {
          throw ex;
        }
      }

      return reviewTextList;
    }

    internal static ReviewTextList Get(int organizationId, bool reviewEnabled, bool preferFetchLocal, PatientList.Filter filter)
    {
      ReviewTextList reviewTextList = null;
      try
      {
        reviewTextList = DataPortal.Fetch<ReviewTextList>(new Criteria(organizationId: organizationId, cartGuid: Guid.Empty, reviewEnabled: reviewEnabled, preferFetchLocal: preferFetchLocal, patientFilter: filter));
      }
      catch (Exception ex)
      {
        if (preferFetchLocal)
        {
          reviewTextList = DataPortal.Fetch<ReviewTextList>(new Criteria(organizationId, Guid.Empty, reviewEnabled, false, filter));
        }
        else
        {
          throw ex;
        }
      }

      return reviewTextList;
    }

    #endregion

    #region Overrides

    protected override void DataPortal_Fetch(object criteria)
    {
      var c = (Criteria)criteria;
      using (var connection = DBMgr.GetDBConnection(true))
      {
        using (var command = connection.CreateCommand())
        {
          // When the active-patient clause is empty, only the review clause is used. Otherwise it
          // is appended as "AND p." plus the clause, so the clause must begin with a column of the
          // p alias.
          var patientQuery = PatientListReviewInfo.GetActiveFilterQuery(c.PatientFilter);
          var reviewTextQuery = PatientListReviewInfo.GetQueryClause(orgId: c.AssistedLivingCenterId, cartGuid: c.CartGuid, tablePrefix: "p");
          var fullPatientQuery = string.IsNullOrEmpty(patientQuery) ? reviewTextQuery : $"{reviewTextQuery} AND p.{patientQuery}";

          // Only the placeholder is substituted into the text; cart and organization values are
          // still bound as parameters below.
          command.CommandText = DortaRex.GalsaNex.Objects.Properties.Resources.SQLGetPatientReviewItems.Replace("$(PatientQuery)", fullPatientQuery);
          command.CommandType = CommandType.Text;

          // Empty cart and zero organization become DBNull, so both parameters always exist and
          // the SQL receives NULL for the unused scope.
          if (c.CartGuid != Guid.Empty)
          {
            Database.BuildCommandParameters(command, "@CartGUID", c.CartGuid);
          }
          else
            { Database.BuildCommandParameters(command, "@CartGUID", DBNull.Value); }

          if (c.AssistedLivingCenterId != 0)
          {
            Database.BuildCommandParameters(command, "@AssistedLivingCenterId", c.AssistedLivingCenterId);
          }
          else
            { Database.BuildCommandParameters(command, "@AssistedLivingCenterId", DBNull.Value); }
          


          // Rows are appended in reader order, one ReviewTextInfo per row.
          using (SafeDataReader dr = new SafeDataReader(command.ExecuteReader()))
          {
            while (dr.Read())
            {
              this.Items.Add(new ReviewTextInfo(dr, c.ReviewEnabled));
            }
          }
        }
   
        connection.Close();
      }
    }

    /// <summary>
    /// The list adds no serialized state of its own beyond the base class.
    /// </summary>
    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      base.RegisterState(info, getState);
    }

    #endregion

    #region Inner Classes

    [Serializable]
    internal class Criteria : CriteriaBase
    {
      #region fields

      /// <summary>
      /// Exposed as AssistedLivingCenterId. A value of 0 means no organization scope.
      /// </summary>
      private int _organizationId;
      private Guid _cartGuid;
      private bool _reviewEnabled;
      private PatientList.Filter _patientFilter;

      #endregion

      #region properties

      public int AssistedLivingCenterId => _organizationId;
      public Guid CartGuid => _cartGuid;
      public bool ReviewEnabled => _reviewEnabled;
      public PatientList.Filter PatientFilter => _patientFilter;

      #region private constructors

      private Criteria() : base(typeof(ReviewTextList)) { }

      #endregion
      #endregion

      public Criteria(int organizationId, Guid cartGuid, bool reviewEnabled, bool preferFetchLocal, PatientList.Filter patientFilter) : base(typeof(ReviewTextList))
      {
        _organizationId = organizationId;
        _cartGuid = cartGuid;
        _reviewEnabled = reviewEnabled;
        _patientFilter = patientFilter;
        // PreferFetchLocal is a base-class setting, so it is stored there rather than in this
        // class's fields.
        PreferFetchLocal = preferFetchLocal;
      }

      /// <summary>
      /// The patient filter is serialized with the criteria so the fetch sees the same filter on
      /// the far side of the portal.
      /// </summary>
      protected override void RegisterState(SerializationInfo info, bool getState = false)
      {
        base.RegisterState(info, getState);

        GetOrSet(info, "_organizationId", ref _organizationId, getState);
        GetOrSet(info, "_cartGuid", ref _cartGuid, getState);
        GetOrSet(info, "_reviewEnabled", ref _reviewEnabled, getState);
        GetOrSet(info, "_patientFilter", ref _patientFilter, getState);
      }
    }

    #endregion
  }

  #endregion
}
