/*
 * Coordinates a database-held upload lock per pharmacy, optionally narrowed to one facility, so
 * only one client process uploads at a time. Each request is a command object that captures the
 * caller's session, user, process id, machine and OS account. It travels through
 * DataPortal.Execute and runs DataPortal_Execute against the default connection group, where one
 * SQL statement both takes and releases the lock. The outcome comes back in Status, and a refused
 * request also carries the current holder's details. RequestLock and ReleaseLock wrap this round
 * trip, and RequestLock can reclaim a lock left by a process that no longer runs on this machine.
 */
using System;
using System.Diagnostics;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects
{
    [Serializable]
    public class PharmacyUploadLockCommand : CommandBase
    {
        /// <summary>
        /// The values sent are RequestLock or ReleaseLock; DataPortal_Execute replaces them with
        /// LockGranted, LockRefused, LockReleased or None.
        /// </summary>
        public enum LockRequestStatus
        {
            None,
            RequestLock,
            LockGranted,
            LockRefused,
            ReleaseLock,
            LockReleased
        }

        private string _username;
        private int _clientPID;
        private string _clientPCName;
        private string _clientPCUser;

        private Guid _sessionGuid;
        private DateTime _lockStartTime;
        private int _lockDuration = 20;
        private Guid _pharmacyGuid;
        private Guid? _facilityGuid;
        private LockRequestStatus _status;
        private DateTime _localDateTime;
        private int _orgId;

        private PharmacyUploadLockCommand()
        {
        }

        public PharmacyUploadLockCommand(Guid pharmacyGuid, LockRequestStatus action) : this(pharmacyGuid, null, action)
        {
        }

        /// <summary>
        /// Snapshots the caller's identity at construction time, so the values sent are those of
        /// the process and user that built the command.
        /// </summary>
        public PharmacyUploadLockCommand(Guid pharmacyGuid, Guid? facilityGuid, LockRequestStatus action)
        {
            _pharmacyGuid = pharmacyGuid;
            _lockStartTime = DateTime.Now;
            _facilityGuid = facilityGuid;

            _sessionGuid = ClientSessionData.CurrentSessionGUID;
            _username = UserIdentity.LoggedInUser.UserName;
            _clientPID = Process.GetCurrentProcess().Id;
            _clientPCName = Environment.MachineName;
            _clientPCUser = Environment.UserName;
            _status = action;
        }

        public LockRequestStatus Status
        {
            get { return _status; }
        }

        public Guid PharmacyGuid
        {
            get { return _pharmacyGuid; }
        }

        public Guid? FacilityGuid
        {
            get { return _facilityGuid; }
        }

        public int ProcessId
        {
            get { return _clientPID; }
        }

        public string ComputerName
        {
            get { return _clientPCName; }
        }

        /// <summary>
        /// Returns the OS account name from _clientPCUser, not the application user name held in
        /// _username.
        /// </summary>
        public string Username
        {
            get { return _clientPCUser; }
        }

        /// <summary>
        /// Method to acquire the pharmacy upload lock for this machine
        /// </summary>
        public static void RequestLock(Guid pharmacyGuid, Guid? facilityGuid, bool raiseErrors)
        {
            // Stays null when the call throws and raiseErrors is false, and the method then
            // returns without notice.
            PharmacyUploadLockCommand result = null;
            try
            {
                result =
                    DataPortal.Execute(new PharmacyUploadLockCommand(pharmacyGuid, facilityGuid,
                        LockRequestStatus.RequestLock));
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Unable to Acquire Pharmacy Upload Lock. Error: " + ex);
                // it may have crashed rather than denying requests...
                if (raiseErrors)
                    throw new Exception("Failed to Acquire Pharmacy Upload Lock: " + ex.Message, ex);
            }
            // With raiseErrors false, a refusal is not checked and the method returns without
            // notice.
            if (result != null && result.Status != LockRequestStatus.LockGranted && raiseErrors)
            {
                // chec if same computer
                if (result._clientPCName == Environment.MachineName &&
                    !ProcessExists(result._clientPID))
                {
                    // process doesn't exist, clear it and overwrite...
                    result._status = LockRequestStatus.ReleaseLock;
                    // The refused result holds the holder's process id, machine and account loaded
                    // by LoadFromData, so resending it with ReleaseLock releases under the dead
                    // holder's identity. Only after that is a fresh RequestLock built from this
                    // process's details.
                    result = DataPortal.Execute(result);
                    result =
                        DataPortal.Execute(new PharmacyUploadLockCommand(pharmacyGuid, facilityGuid,
                            LockRequestStatus.RequestLock));
                    // If another client took the lock between the release and the new request,
                    // this second refusal is reported with that holder's details.
                    if (result != null && result.Status != LockRequestStatus.LockGranted && raiseErrors)
                    {
                        throw new Exception("Unable to Acquire Upload lock. Upload in progress on " +
                                            result.ComputerName + " by " + result.Username);
                    }
                }
                else
                {
                    // Reached when the holder is on another machine or its process is still
                    // running here; the message names the holder's machine and OS account.
                    throw new Exception("Unable to Acquire Upload lock. Upload in progress on " +
                                        result.ComputerName + " by " + result.Username);
                }
            }
        }

        /// <summary>
        /// Check if a processID exists
        /// </summary>
        /// <param name="processId"></param>
        /// <returns></returns>
        private static Boolean ProcessExists(int processId)
        {
            // Scans every process on the local machine; the result only means something for ids
            // captured on this same machine, which is why RequestLock compares machine names
            // first.
            foreach (var p in Process.GetProcesses())
            {
                if (p.Id == processId)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Method to release the pharmacy upload lock
        /// </summary>
        public static void ReleaseLock(Guid pharmacyGuid, Guid? facilityGuid, bool raiseErrors)
        {
            try
            {
                var result =
                    DataPortal.Execute(new PharmacyUploadLockCommand(pharmacyGuid, facilityGuid,
                        LockRequestStatus.ReleaseLock));
                // This throw is caught by the catch below, so with raiseErrors true the caller
                // sees 'Failed to release Pharmacy Upload Lock' wrapping it.
                if (result.Status != LockRequestStatus.LockReleased && raiseErrors)
                    throw new Exception("Unable to Clear Upload lock");
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Unable to Release Lock. Error: " + ex);
                if (raiseErrors)
                {
                    throw new Exception("Failed to release Pharmacy Upload Lock", ex);
                }
            }
        }

        /// <summary>
        /// Fills in the lock holder's details from the columns the SQL returns alongside a
        /// non-SUCCESS result; it is called only for a refused request.
        /// </summary>
        private void LoadFromData(SafeDataReader dr)
        {
            _lockStartTime = dr.GetDateTime("LockTime");
            _lockDuration = dr.GetInt32("LockDuration");
            _username = dr.GetString("Username");
            _clientPID = dr.GetInt32("ProcessId");
            _clientPCName = dr.GetString("ComputerName");
            _clientPCUser = dr.GetString("ComputerUser");
        }

        /// <summary>
        /// Every field is registered so the command's inputs and its results, including Status and
        /// the holder details, survive the trip to and from the data portal.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, nameof(_username), ref _username, getState);
            GetOrSet(info, nameof(_clientPID), ref _clientPID, getState);
            GetOrSet(info, nameof(_clientPCName), ref _clientPCName, getState);
            GetOrSet(info, nameof(_clientPCUser), ref _clientPCUser, getState);
            GetOrSet(info, nameof(_sessionGuid), ref _sessionGuid, getState);
            GetOrSet(info, nameof(_lockStartTime), ref _lockStartTime, getState);
            GetOrSet(info, nameof(_lockDuration), ref _lockDuration, getState);
            GetOrSet(info, nameof(_pharmacyGuid), ref _pharmacyGuid, getState);
            GetOrSet(info, nameof(_facilityGuid), ref _facilityGuid, getState);
            GetOrSet(info, nameof(_status), ref _status, getState);
            GetOrSet(info, nameof(_localDateTime), ref _localDateTime, getState);
            GetOrSet(info, nameof(_orgId), ref _orgId, getState);
        }

        protected override void DataPortal_Execute()
        {
            using (IDbConnection cn = DBMgr.GetGroupConnection(DBConnectionGroup.Default))
            {
                using (IDbCommand cmd = cn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = Properties.Resources.SQLUpdateImportLock;

                    // The lock time is stamped at execution, replacing the construction time set
                    // in the constructor.
                    _lockStartTime = DateTime.Now;
                    // @ReleaseLock is true only for a ReleaseLock command and false for any other
                    // status, including None.
                    Database.BuildCommandParameters(cmd, new object[]
                    {"@PharmacyGUID", _pharmacyGuid,
                        "@AssistedLivingCenterGUID", _facilityGuid,
                        "@LockTime", _lockStartTime,
                        "@LockDuration", _lockDuration,
                        "@Username", _username,
                        "@ProcessId", _clientPID,
                        "@ComputerName", _clientPCName,
                        "@ComputerUser", _clientPCUser,
                        "@ReleaseLock", _status == LockRequestStatus.ReleaseLock
                    }, true);

                    using (IDataReader dr = cmd.ExecuteReader())
                    {
                        // Only the first column of the first row is read; statuses other than
                        // RequestLock and ReleaseLock are left unchanged after the statement runs.
                        switch (_status)
                        {
                            case LockRequestStatus.RequestLock:
                                // No row at all yields None rather than LockRefused, so
                                // RequestLock treats it as not granted but has no holder details
                                // to report.
                                if (dr.Read())
                                {
                                    if (dr.GetString(0) == "SUCCESS")
                                    {
                                        _status = LockRequestStatus.LockGranted;
                                    }
                                    else
                                    {
                                        _status = LockRequestStatus.LockRefused;
                                        LoadFromData(new SafeDataReader(dr));
                                    }
                                }
                                else
                                    _status = LockRequestStatus.None;

                                break;
                            case LockRequestStatus.ReleaseLock:
                                if (dr.Read())
                                {
                                    // Any reply other than SUCCESS, as well as no row, leaves the
                                    // status None.
                                    if (dr.GetString(0) == "SUCCESS")
                                        _status = LockRequestStatus.LockReleased;
                                    else
                                        _status = LockRequestStatus.None;
                                }
                                else
                                    _status = LockRequestStatus.None;
                                break;
                        }

                        dr.Close();
                    }
                }
            }
        }
    }
}
