/*
 * Represents a login user stored as a joined subclass of the contact table, holding username,
 * password and PIN hashes, organization link, restrictions and external-identity fields. Static
 * helpers run parameterized ADO.NET queries into LoginUserData rows for the login, forgot-password
 * and offline-PIN paths, and verify passwords against lowercase hex hashes of the uppercased
 * username plus password. Full objects come through the data portal, and Get(Guid) also keeps a
 * lock-guarded static cache that hands out clones. Save and CheckEditRight pick the security right
 * to demand from the set of changed property names. RegisterState mirrors the fields for mobile
 * serialization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Security;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Core.Validation;
using DortaRex.GalsaNex.Objects.Attributes;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;
using NHibernate.Linq;
using SecurityRight = GalsaNex.Security.SecurityRight;
using NHibernate.Mapping.Attributes;
using System.Security.Authentication;

namespace DortaRex.GalsaNex.Objects.Business.Security
{
    /// <summary>
    /// User is provider, authenticated and stored in GalsaNex database.
    /// It can be authenticated agains the password set here or external entity.
    /// External user requires: ExternalRealm, ExternalSystemName, ExternalUsername.
    /// </summary>
    [JoinedSubclass(Table = "Users", NameType = typeof(User), ExtendsType = typeof(ContactBase<>), SelectBeforeUpdate = true, Lazy = false, DynamicUpdate = true)]
    [Serializable]
    [ChangeTracking(TypeName = "User", Enabled = true, GUIDMember = "_contactGUID")]
    public class User : ContactBase<User>
    {
        /// <summary>
        /// The Key attribute ties this joined subclass to its contact row through ContactGUID, and
        /// the field maps the Username column. It starts as an empty string so the trimming getter
        /// works on a new user before any name is assigned.
        /// </summary>
        [Key(0, Column = "ContactGUID")]
        [Property(1, Column = "Username", Name = "_username", Type = "String", Length = 320, Access = "field")]
        private string _username = "";

        /// <summary>
        /// Records whether the last value given to Password or ConfirmPassword was non-empty, and
        /// the PasswordStringRequired rule reads it. It starts true so a freshly created user does
        /// not fail that rule before any password is set.
        /// </summary>
        [NonSerialized]
        private bool _passwordIsString = true;

        /// <summary>
        /// Id of the owning organization. Together with _referenceType it lets GetOrganization
        /// resolve the organization object, and EditOrgKey and the permission checks use it through
        /// OrganizationId.
        /// </summary>
        [Property(Column = "OrganizationId", Type = "Int32", Access = "field")]
        private int _referenceId;

        /// <summary>
        /// Type name that GetOrganization hands to Types.LookupType. The Create overloads that take
        /// an OrganizationBase store the full type name, a comma and space, then the assembly's
        /// full name.
        /// </summary>
        [Property(Column = "OrganizationType", Type = "String", Length = 200, Access = "field")]
        private string _referenceType;

        [Property(Column = "UserInitials", Type = "String", Length = 4, Access = "field")]
        private string _userInitials;

        [Property(Column = "TerminationDate", Type = "DateTime", Access = "field")]
        private DateTime? _termDate;

        [Property(Column = "PhysicalID", Type = "String", Length = 100, Access = "field")]
        private string _physicalID;

        /// <summary>
        /// Hash of the current password. New passwords set through the Password setter are an MD5
        /// hash of the uppercased username followed by the password, and PasswordMatches compares
        /// against the hex form of this array.
        /// </summary>
        [Property(Column = "PasswordHash", Type = "BinaryBlob", Access = "field")]
        private byte[] _pwdHash;

        /// <summary>
        /// Maps the same PasswordHash column but is never inserted or updated, so after a fetch it
        /// equals _pwdHash. That keeps the ConfirmPWMatchPW rule satisfied until only one of
        /// Password or ConfirmPassword is changed.
        /// </summary>
        [Property(Column = "PasswordHash", Insert = false, Update = false, Type = "BinaryBlob", Access = "field")]
        private byte[] _confirmPwdHash;

        [Property(Column = "ForcePasswordChange", Type = "Boolean", Access = "field")]
        private bool _forcePasswordChange;

        [Property(Column = "LastPasswordChangeDate", Type = "DateTime", Access = "field")]
        private DateTime? _lastPasswordChangeDate;

        [Property(Column = "RestrictionTypeCode", Type = "String", Length = 1, Access = "field")]
        private string _restrictionCode;

        /// <summary>
        /// Comma-joined list of restriction codes, written only through the RestrictionList setter;
        /// a null or empty array is stored as null.
        /// </summary>
        [Property(Column = "RestrictionList", Type = "String", Length = 4000, Access = "field")]
        private string _restrictionList;

        [Property(Column = "Role", Type = "String", Access = "field", Length = 100)]
        private string _roleName;

        [Property(Column = "NPI", Type = "String", Access = "field", Length = 10)]
        private string _npi;

        [Property(Column = "ExternalId", Type = "String", Access = "field", Length = 50)]
        private string externalId;

        [Property(Column = "ExternalSystemName", Type = "String", Access = "field", Length = 50)]
        private string externalSystemName;

        [Property(Column = "ExternalRealm", Type = "String", Access = "field", Length = 50)]
        private string externalRealm;

        [Property(Column = "ExternalUsername", Type = "String", Access = "field", Length = 50)]
        private string externalUsername;

        /// <summary>
        /// Kept nullable in storage, while the public property presents null as Guid.Empty and
        /// turns Guid.Empty back into null.
        /// </summary>
        [Property(Column = "PasswordResetQuestionId", Type = "Guid", Access = "field", NotNull = false)]
        private Guid? _passwordResetQuestionId;

        /// <summary>
        /// Salt for external users' hashes; SetExtUserPassword writes it, and
        /// CheckExternalUserIsValid reads the matching Salt column through LoginUserData.
        /// </summary>
        [Property(Column = "Salt", Type = "BinaryBlob", Access = "field")]
        private byte[] _salt;

        /// <summary>
        /// Stored as the base64 of the UTF-16 username, a colon, then the hex PBKDF2 hash produced
        /// by GetPinHashStringWithSalt.
        /// </summary>
        [Property(Column = "PinHash", Type = "String", Access = "field")]
        private string _pinHash;

        [Property(Column = "ForcePinReset", Type = "Boolean", Access = "field")]
        private bool _forcePinReset;

        [Property(Column = "MigrationComplete", Type = "Boolean", Access = "field")]
        private bool _migrationComplete;

        /// <summary>
        /// The reset answer is not mapped. The getter loads it through GetSecurityAnswerCommand,
        /// and Save compares it with the old copy to decide whether ChangeSecurityAnswerCommand
        /// must run.
        /// </summary>
        private string _passwordResetAnswer,
                       _oldPasswordResetAnswer;

        /// <summary>
        /// Set only by the lazy getter, so an answer assigned before any read is still treated as
        /// new by Save.
        /// </summary>
        private bool _passwordResetAnswerLoaded;

        /// <summary>
        /// Filled from AppConfig in the constructor and passed to both security-answer commands.
        /// </summary>
        private string _passPhrase;

        /// <summary>
        /// Created in Init or on first access to Preferences, keyed by this user's contact GUID.
        /// </summary>
        private UserPreferenceHelper _userPrefs;

        /// <summary>
        /// Flat copy of one joined contact and user row, filled by the private GetUsers reader. The
        /// login and forgot-password helpers work with it without building a full business object.
        /// </summary>
        internal class LoginUserData
        {
            #region Properties

            public Guid ContactGUID;
            public int ContactId;
            public string FirstName;
            public string LastName;
            public string Username;
            public int OrganizationId;
            public string OrganizationType;
            public string UserInitials;
            public DateTime? TerminationDate;
            public string PhysicalId;
            public byte[] PasswordHash;
            public string PinHash;
            public bool ForcePasswordChange;
            public DateTime? LastPasswordChangeDate;
            public string RestrictionCode;
            public string RestrictionList;
            [Obsolete("The way user is connected to role was changed. Use UserRoleList to get all assigned to user roles.")]
            public string RoleName;
            public string NPI;
            public string ExternalUserName;
            public string ExternalSystemName;
            public string ExternalRealm;
            public byte[] Salt;
            public string Algorithm;
            /// <summary>
            /// True when either the reset question id or the reset answer column is null in the
            /// row.
            /// </summary>
            public bool DontHaveQuestionOrAnswer;
            public string EMailAddress;
            public Guid? DivisionGuid;
            public bool MigrationComplete;

            /// <summary>
            /// Joins with a single space, so a null part simply leaves the space at one end.
            /// </summary>
            public string FullName
            {
                get { return FirstName + " " + LastName; }
            }

            /// <summary>
            /// Lowercase hex of PasswordHash, the same form GetPasswordHashString returns, so
            /// password checks compare plain strings. It is null when the row has no hash.
            /// </summary>
            public string PasswordHashAsString
            {
                get
                {
                    return HashBinaryToString(PasswordHash);
                }
            }

            #endregion
        }

        /// <summary>
        /// Looks up by exact ContactGUID on the default connection group. UserLogin(Guid) takes the
        /// first row.
        /// </summary>
        internal static LoginUserData[] GetUsers(Guid contactGuid)
        {
            string sql = "SELECT c.*, u.* FROM tblContact AS c INNER JOIN Users AS u ON c.GUID = u.ContactGUID WHERE u.ContactGUID = @ContactGUID";
            return GetUsers(sql, "@ContactGUID", contactGuid, DBConnectionGroup.Default);
        }

        internal static LoginUserData[] GetUsers(string username, bool external, DBConnectionGroup dbConnGrp = DBConnectionGroup.Default)
        {
            string sql = "SELECT c.*, u.* FROM tblContact AS c INNER JOIN Users AS u ON c.GUID = u.ContactGUID WHERE u.Username = @Username";
            string extSql = "SELECT c.*, u.* FROM tblContact AS c INNER JOIN Users AS u ON c.GUID = u.ContactGUID WHERE u.ExternalUsername = @Username";
            return GetUsers(external ? extSql : sql, "@Username", username, dbConnGrp);
        }

        internal static LoginUserData[] GetUsersForOfflineUse(string username, bool external, DBConnectionGroup dbConnGrp = DBConnectionGroup.Default)
        {
            string sql = "SELECT c.*, u.* FROM tblContact AS c INNER JOIN Users AS u ON c.GUID = u.ContactGUID WHERE u.Username LIKE (@Username + '@%') OR c.EMailAddress = @Username";
            string extSql = "SELECT c.*, u.* FROM tblContact AS c INNER JOIN Users AS u ON c.GUID = u.ContactGUID WHERE u.ExternalUsername = @Username";
            return GetUsers(external ? extSql : sql, "@Username", username, dbConnGrp);
        }

        /// <summary>
        /// Shared reader for the lookups. It opens a connection for the group, binds the one
        /// parameter, and turns every row into a LoginUserData. With no rows it returns an empty
        /// array rather than null, and the using blocks dispose the reader, command and connection
        /// on both success and exceptions.
        /// </summary>
        private static LoginUserData[] GetUsers(string sql, string paramName, object paramValue, DBConnectionGroup dbConnGrp)
        {
            var list = new List<LoginUserData>();

            using (IDbConnection cn = DBMgr.GetGroupConnection(dbConnGrp))
            {
                using (IDbCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = sql;
                    Database.BuildCommandParameters(cm,
                        paramName, paramValue);

                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // The IsClosed check stops the loop before Read is called on a reader that
                        // is already closed.
                        while (!dr.IsClosed && dr.Read())
                        {
                            LoginUserData user = new LoginUserData();
                            user.Username = dr.GetString("Username");
                            user.ContactGUID = dr.GetGuid("ContactGUID");
                            user.FirstName = dr.GetString("FirstName");
                            user.LastName = dr.GetString("LastName");
                            user.OrganizationId = dr.GetInt32("OrganizationId");
                            user.OrganizationType = dr.GetString("OrganizationType");
                            user.UserInitials = dr.GetString("UserInitials");
                            // Passing null as the default keeps a database null termination date
                            // as null, and the login filters read that as not terminated.
                            user.TerminationDate = dr.GetDateTime("TerminationDate", null);
                            user.PhysicalId = dr.GetString("PhysicalId");
                            user.PasswordHash = dr.GetBytes("PasswordHash");
                            user.PinHash = dr.GetString("PinHash");
                            user.ForcePasswordChange = dr.GetBoolean("ForcePasswordChange");
                            user.LastPasswordChangeDate = dr.GetDateTime("LastPasswordChangeDate");
                            user.RestrictionCode = dr.GetString("RestrictionTypeCode");
                            user.RestrictionList = dr.GetString("RestrictionList");
                            user.RoleName = dr.GetString("Role");
                            user.NPI = dr.GetString("NPI");
                            user.ExternalSystemName = dr.GetString("ExternalSystemName");
                            user.ExternalUserName = dr.GetString("ExternalUsername");
                            user.ExternalRealm = dr.GetString("ExternalRealm");
                            user.Salt = dr.GetBytes("Salt");
                            // The Algorithm column selects the verification branch in
                            // CheckExternalUserIsValid.
                            user.Algorithm = dr.GetString("Algorithm");
                            user.ContactId = dr.GetInt32("ContactId");
                            user.EMailAddress = dr.IsDBNull("EMailAddress") ? "" : dr.GetString("EMailAddress");
                            user.MigrationComplete = dr.GetBoolean("MigrationComplete");
                            // Not every result set carries DivisionGUID, so the column is read
                            // only when present and DivisionGuid otherwise stays null.
                            if (dr.FieldExists("DivisionGUID"))
                                user.DivisionGuid = dr.GetGuid("DivisionGUID", null);

                            // Reads the PasswordResetAnswer column directly, even though the
                            // business object only loads that answer through a command.
                            user.DontHaveQuestionOrAnswer = dr.IsDBNull("PasswordResetQuestionId") || dr.IsDBNull("PasswordResetAnswer");
                            list.Add(user);
                        }
                    }
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// The base class is given EditUsers as the right for editing and the owning organization
        /// id as the key to check it against.
        /// </summary>
        protected override SecurityRight? EditRight
        {
            get { return SecurityRight.EditUsers; }
        }

        protected override object EditOrgKey
        {
            get { return OrganizationId; }
        }

        #region Properties

        /// <summary>
        /// The getter trims on every read. The setter throws a SecurityException for any user that
        /// is no longer new and turns null into an empty string. It compares the untrimmed value
        /// with the stored trimmed one, so " abc" still counts as a change from "abc". On a change
        /// it stores the trimmed name, marks the property changed and reruns all rules, which
        /// includes the six-character minimum.
        /// </summary>
        public string Username
        {
            get { return _username.Trim(); }
            set
            {
                if (!IsNew) throw new SecurityException("Cannot alter an existing User Name.");
                if (value == null) value = string.Empty;
                if (!value.Equals(_username))
                {
                    _username = value.Trim();
                    PropertyHasChanged("Username");
                    ValidationRules.CheckRules();
                }
            }
        }

        /// <summary>
        /// Write-only. The hash is built from the current Username, so a new user's Username must
        /// be set before Password. For example, "jsmith" with "abc" hashes the UTF-16 text
        /// "JSMITHabc". The stored value changes only when the hex form differs. The audit entry
        /// uses the literal placeholders "**old**" and "**new**" under the name "User's Password",
        /// which Save treats as a password-reset change.
        /// </summary>
        public string Password
        {
            set
            {
                if (value == null)
                    value = string.Empty;
                byte[] hash = GetPasswordHashBytes(Username, value);
                if (HashBinaryToString(hash) != PasswordHash)
                {
                    _pwdHash = hash;
                    _passwordIsString = !string.IsNullOrEmpty(value);
                    ValidationRules.CheckRules("ConfirmPassword");
                    PropertyHasChanged("PasswordHash");
                    string tmp = "**old**";
                    SetPropertyValue(ref tmp, "**new**", "User's Password");
                }
            }
        }

        /// <summary>
        /// Stores the salt and a SHA-256 hash from Crypto.GetSha256Hash, whose base64 result is
        /// turned back into bytes. No change notification or rule check runs here, unlike the
        /// Password setter.
        /// </summary>
        internal void SetExtUserPassword(string pwd, byte[] salt)
        {
            _salt = salt;
            _pwdHash = Convert.FromBase64String(Crypto.GetSha256Hash(pwd, Convert.ToBase64String(salt)));
        }

        /// <summary>
        /// Mirrors Password but writes only _confirmPwdHash and marks ConfirmPasswordHash changed.
        /// ConfirmPWMatchPW then fails until both hashes are equal.
        /// </summary>
        public string ConfirmPassword
        {
            set
            {
                if (value == null)
                    value = string.Empty;
                var hash = GetPasswordHashBytes(Username, value);
                if (HashBinaryToString(hash) != ConfirmPasswordHash)
                {
                    _confirmPwdHash = hash;
                    _passwordIsString = !string.IsNullOrEmpty(value);
                    ValidationRules.CheckRules("ConfirmPassword");
                    PropertyHasChanged("ConfirmPasswordHash");
                }
            }
        }

        /// <summary>
        /// The first read fetches the answer through GetSecurityAnswerCommand with the pass phrase,
        /// keeps a copy as the old answer and sets the loaded flag. Later reads return the cached
        /// value. The setter does not touch the flag, so Save can tell a never-loaded answer from
        /// an edited one.
        /// </summary>
        public string PasswordResetAnswer
        {
            get
            {
                if (!_passwordResetAnswerLoaded)
                {
                    _passwordResetAnswer = GetSecurityAnswerCommand.GetAnswer(this, _passPhrase);
                    _oldPasswordResetAnswer = _passwordResetAnswer;
                    _passwordResetAnswerLoaded = true;
                }
                return _passwordResetAnswer;
            }
            set
            {
                _passwordResetAnswer = value;
                PropertyHasChanged("PasswordResetAnswer");
            }
        }

        /// <summary>
        /// Hex form used only by the ConfirmPWMatchPW rule and the ConfirmPassword setter's change
        /// check.
        /// </summary>
        private string ConfirmPasswordHash
        {
            get { return HashBinaryToString(_confirmPwdHash); }
        }

        /// <summary>
        /// Hex form compared by the Password setter, by PasswordMatches and by the ConfirmPWMatchPW
        /// rule.
        /// </summary>
        internal string PasswordHash
        {
            get { return HashBinaryToString(_pwdHash); }
        }

        /// <summary>
        /// Checks against the stored hash using the current Username, accepting any of the four
        /// hash variants that the static overload tries.
        /// </summary>
        public bool PasswordMatches(string pass)
        {
            return PasswordMatches(Username, pass, PasswordHash);
        }

        public int OrganizationId
        {
            get { return _referenceId; }
        }

        public string OrganizationType
        {
            get { return _referenceType; }
        }

        public string UserInitials
        {
            get { return GetPropertyValue(_userInitials); }
            // Stores the initials in upper case, so "jd" becomes "JD" before the change is
            // recorded.
            set { SetPropertyValue(ref _userInitials, value.ToUpper(), "UserInitials"); }
        }

        /// <summary>
        /// Gets/sets the date the user is terminated.
        /// </summary>
        /// <returns>Date or null if null</returns>
        public DateTime? TerminationDate
        {
            get { return GetPropertyValue(_termDate); }
            set { SetPropertyValue(ref _termDate, value, "TerminationDate"); }
        }

        /// <summary>
        /// Returns false once a termination date is set and is now or in the past. A null date
        /// means active, and a date one day ahead still counts as active.
        /// </summary>
        public bool IsActive
        {
            get
            {
                if (TerminationDate != null && TerminationDate <= DateTime.Now)
                    return false;
                return true;
            }
        }

        public string PhysicalID
        {
            get { return GetPropertyValue(_physicalID); }
            set { SetPropertyValue(ref _physicalID, value, "PhysicalID"); }
        }

        public bool ForcePasswordChange
        {
            get { return GetPropertyValue(_forcePasswordChange); }
            set { SetPropertyValue(ref _forcePasswordChange, value); }
        }

        /// <summary>
        /// Returns DateTime.MinValue when the stored date is null.
        /// </summary>
        public DateTime LastPasswordChangeDate
        {
            get { var val = GetPropertyValue(_lastPasswordChangeDate); return (val == null ? DateTime.MinValue : val.Value); }
            set { SetPropertyValue(ref _lastPasswordChangeDate, value); }
        }

        /// <summary>
        /// Writes the role column and records the change under "RoleName", which both permission
        /// checks count among the password-reset properties.
        /// </summary>
        [Obsolete("Use RoleList class for adding roles to the user. This method is for backward compatibility.")]
        public void SetRoleNameForBackwardCompatibility(string roleName)
        {
            SetPropertyValue(ref _roleName, roleName, "RoleName", true);
        }

        /// <summary>
        /// The setter is private, so outside code changes the code through
        /// SetRestrictionCodeWithReadableInfo.
        /// </summary>
        public string RestrictionCode
        {
            get { return GetPropertyValue_Fast(_restrictionCode); }
            private set { SetPropertyValue(ref _restrictionCode, value, "RestrictionCode", true); }
        }

        /// <summary>
        /// Returns early when the code is unchanged. Otherwise it first clears the restriction
        /// list, recording readable names for the audit, and only then sets the new code.
        /// </summary>
        public void SetRestrictionCodeWithReadableInfo(string code, Dictionary<string, string> codeToReadableName)
        {
            if (RestrictionCode == code)
                return;

            SetRestrictionListWithReadableInfo(null, codeToReadableName);
            RestrictionCode = code;
        }

        public void SetOrganizationIdForUser(int newOrgId)
        {
            _referenceId = newOrgId;
        }

        public void SetOrganizationTypeForUser(string organizationType)
        {
            _referenceType = organizationType;
        }

        /// <summary>
        /// The getter never returns null, because a null store splits "" into a one-element array
        /// holding an empty string. The setter stores null for a null or empty array and otherwise
        /// joins with commas, so {"A","B"} becomes "A,B".
        /// </summary>
        public string[] RestrictionList
        {
            get { return (_restrictionList == null ? "" : _restrictionList).Split(','); }
            private set
            {
                if (value == null || value.Length == 0)
                    SetPropertyValue(ref _restrictionList, null, "RestrictionList", false);
                else
                    SetPropertyValue(ref _restrictionList, string.Join(",", value), "RestrictionList", false);
            }
        }

        /// <summary>
        /// Builds readable "; "-joined name lists for the old and new codes, using the code itself
        /// when the dictionary has no entry. With a map of A to "North", old codes {"A","B"} read
        /// "North; B". It records them through SetPropertyValue on a local under
        /// "RestrictionListNames" for auditing, then assigns the real list.
        /// </summary>
        public void SetRestrictionListWithReadableInfo(string[] codes, Dictionary<string, string> codeToReadableName)
        {
            string oldNames = RestrictionList == null ? "" : string.Join("; ", RestrictionList.Select(x => codeToReadableName.ContainsKey(x) ? codeToReadableName[x] : x));
            string newNames = codes == null ? "" : string.Join("; ", codes.Select(x => codeToReadableName.ContainsKey(x) ? codeToReadableName[x] : x));
            SetPropertyValue(ref oldNames, newNames, "RestrictionListNames", true);

            RestrictionList = codes;
        }

        public string NPI
        {
            get { return GetPropertyValue(_npi); }
            set { SetPropertyValue(ref _npi, value, "NPI"); }
        }

        public string ExternalId
        {
            get { return GetPropertyValue(externalId); }
            set { SetPropertyValue(ref externalId, value, "ExternalId"); }
        }

        public string ExternalSystemName
        {
            get { return GetPropertyValue(externalSystemName); }
            set { SetPropertyValue(ref externalSystemName, value, "ExternalSystemName"); }
        }

        public string ExternalUsername
        {
            get { return GetPropertyValue(externalUsername); }
            set { SetPropertyValue(ref externalUsername, value, "ExternalUsername"); }
        }

        public string PinHash
        {
            get { return GetPropertyValue(_pinHash); }
            set { SetPropertyValue(ref _pinHash, value, "PinHash"); }
        }

        public bool ForcePinReset
        {
            get { return GetPropertyValue(_forcePinReset); }
            set { SetPropertyValue(ref _forcePinReset, value, "ForcePinReset"); }
        }

        public bool MigrationComplete
        {
            get { return GetPropertyValue(_migrationComplete); }
            set { SetPropertyValue(ref _migrationComplete, value, "MigrationComplete"); }
        }

        public string ExternalRealm
        {
            get { return GetPropertyValue(externalRealm); }
            set { SetPropertyValue(ref externalRealm, value, "ExternalRealm"); }
        }

        /// <summary>
        /// Guid.Empty and null are treated as the same value in both directions.
        /// </summary>
        public Guid PasswordResetQuestionId
        {
            get { return (_passwordResetQuestionId == null ? Guid.Empty : _passwordResetQuestionId.Value); }
            set
            {
                if (value == Guid.Empty)
                    SetPropertyValue(ref _passwordResetQuestionId, (Guid?)null, "PasswordResetQuestionId");
                else
                    SetPropertyValue(ref _passwordResetQuestionId, (Guid?)value, "PasswordResetQuestionId");
            }
        }

        #endregion

        /// <summary>
        /// True if all of the object's <see cref="ValidationRules"/> are met.
        /// </summary>
        public override bool IsValid
        {
            // Overridden but only forwards to the base implementation.
            get { return base.IsValid; }
        }

        /// <summary>
        /// True if this object's data has been changed.
        /// </summary>
        /// <returns>True if this object's data has been changed.</returns>
        public override bool IsDirty
        {
            get { return base.IsDirty; }
        }

        /// <summary>
        /// Writes two lowercase hex digits per byte, so {0x0A, 0xFF} becomes "0aff". A null array
        /// gives null and an empty array gives an empty string.
        /// </summary>
        internal static string HashBinaryToString(byte[] hash)
        {
            if (hash == null)
                return null;

            StringBuilder buf = new StringBuilder();
            foreach (byte b in hash)
                buf.Append(b.ToString("x2").ToLower());
            return buf.ToString();
        }

        /// <summary>
        /// Hashes the UTF-16 (Encoding.Unicode) bytes of the input, so the same text hashed as
        /// UTF-8 would give a different result.
        /// </summary>
        private static byte[] GetHash(string input, HashAlgorithm hashAlgorithm)
        {
            byte[] data = Encoding.Unicode.GetBytes(input);
            return hashAlgorithm.ComputeHash(data);
        }

        /// <summary>
        /// Accepts a stored hash matching any of four variants: MD5 or SHA-1, each over the
        /// uppercased username with or without a trailing space, followed by the password. The
        /// computed strings are never null, so a null stored hash never matches.
        /// </summary>
        internal static bool PasswordMatches(string username, string pass, string hash)
        {
            return hash == GetPasswordHashString(username, pass, MD5.Create())
                   || hash == GetPasswordHashString(
                                              username + " ",
                                              pass,
                                              MD5.Create())
                   || hash == GetPasswordHashString(username, pass, SHA1.Create())
                   || hash == GetPasswordHashString(
                                              username + " ",
                                              pass,
                                              SHA1.Create());
        }

        #region Validation Rules

        /// <summary>
        /// Add all business validation rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Both ConfirmPassword rules are attached to the ConfirmPassword property name, and
            // both the Password and ConfirmPassword setters rerun them by that name.
            ValidationRules.AddRule(CommonRules.StringRequired, "FirstName");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("FirstName", 50));
            ValidationRules.AddRule<User>(PasswordStringRequired<User>, "ConfirmPassword");
            ValidationRules.AddRule<User>(ConfirmPWMatchPW<User>, "ConfirmPassword");
            ValidationRules.AddRule<User>(ConfirmNewUsernameLength<User>, "Username");
            base.AddBusinessRules();
        }

        /// <summary>
        /// Fails when the last password or confirmation assigned was null or empty.
        /// </summary>
        private static bool PasswordStringRequired<T>(T target, RuleArgs e) where T : User
        {
            if (!target._passwordIsString)
            {
                e.Description = "Password must be non empty string";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Compares the hex forms. When both hashes are null the strings are equal and the rule
        /// passes.
        /// </summary>
        private static bool ConfirmPWMatchPW<T>(T target, RuleArgs e) where T : User
        {
            if (target.ConfirmPasswordHash != target.PasswordHash)
            {
                e.Description = "Passwords do not match.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Applies only to new users. The name is measured after trimming, so "abcde" fails and
        /// "abcdef" passes.
        /// </summary>
        private static bool ConfirmNewUsernameLength<T>(T target, RuleArgs e) where T : User
        {
            if (target.IsNew)
            {
                if (target.Username == null || target.Username.Length < 6)
                {
                    e.Description = "Username must be at least 6 characters.";
                    return false;
                }
            }
            return true;
        }

        #region Not used

        /// <summary>
        /// Fails for a new user whose name Exists reports as already used, which costs a
        /// data-portal round trip.
        /// </summary>
        private static bool ConfirmUniqueUserName<T>(T target, RuleArgs e) where T : User
        {
            if (target.IsNew && Exists(target.Username))
            {
                e.Description = "User already defined with UserName.  User Name must be unique.";
                return false;
            }
            return true;
        }

        #endregion

        #endregion

        /// <summary>
        /// Uses reflection to find OrganizationBase's public static generic Get, closes it over the
        /// type resolved from _referenceType and invokes it with the stored id.
        /// </summary>
        public OrganizationBase GetOrganization()
        {
            MethodInfo getMethod = typeof(OrganizationBase).GetMethod("Get", BindingFlags.Static | BindingFlags.Public);
            var getMI = getMethod.MakeGenericMethod(Types.LookupType(_referenceType, true));
            return (OrganizationBase)getMI.Invoke(null, new object[] { _referenceId });
        }

        /// <summary>
        /// The type string includes the assembly's full name so GetOrganization can resolve the
        /// type later.
        /// </summary>
        public static User Create(OrganizationBase parent)
        {
            User result = Create();
            result._referenceId = parent.OrganizationId;
            result._referenceType = parent.GetType().FullName + ", " + parent.GetType().Assembly.FullName;
            return result;
        }

        /// <summary>
        /// Calls the constructor directly and keeps orgType exactly as given, so GetOrganization
        /// works only if Types.LookupType can resolve that string.
        /// </summary>
        internal static User Create(int orgId, string orgType)
        {
            return new User { _referenceId = orgId, _referenceType = orgType };
        }

        protected static User CreateChild(OrganizationBase parent)
        {
            User result = CreateChild();
            result._referenceId = parent.OrganizationId;
            result._referenceType = parent.GetType().FullName + ", " + parent.GetType().Assembly.FullName;
            return result;
        }

        /// <summary>
        /// Always goes through the data portal; the static cache is used only by Get(Guid).
        /// </summary>
        public static User Get(string username)
        {
            return DataPortal.Fetch<User>(new UserCriteria(typeof(User), username));
        }

        /// <summary>
        /// Runs for every instance, so each user carries the configured pass phrase for the
        /// security-answer commands.
        /// </summary>
        protected User()
        {
            _passPhrase = AppConfig.PassPhrase;
        }

        /// <summary>
        /// Empties the process-wide cache under its lock, so later Get(Guid) calls fetch fresh
        /// data.
        /// </summary>
        public static void ClearCache()
        {
            lock (LocalCacheLock)
                LocalCacheList.Clear();
        }

        /// <summary>
        /// Replaces every cached entry with the same ContactGUID by this instance, keeping at most
        /// one copy per id from this call.
        /// </summary>
        public static void UpdateUserInCache(User user)
        {
            lock (LocalCacheLock)
            {
                LocalCacheList.RemoveAll(x => x.ContactGUID == user.ContactGUID);
                LocalCacheList.Add(user);
            }
        }

        /// <summary>
        /// Shared by all threads through LocalCacheLock; entries are only handed out as clones.
        /// </summary>
        private static readonly List<User> LocalCacheList = new List<User>();
        private static readonly object LocalCacheLock = new object();
        /// <summary>
        /// A cache hit returns a Clone of the cached object, so the caller's edits do not change
        /// the cached copy. On a miss the fetch runs outside the lock and the result is added
        /// afterwards. A fetch that throws adds nothing.
        /// </summary>
        public static User Get(Guid id)
        {
            lock (LocalCacheLock)
            {
                foreach (var cachedItem in LocalCacheList)
                {
                    if (cachedItem.ContactGUID == id)
                        return cachedItem.Clone();
                }
            }

            var item = DataPortal.Fetch<User>(new UserCriteria(typeof(User), id));
            lock (LocalCacheLock)
            {
                LocalCacheList.Add(item);
            }
            return item.Clone();
        }

        // return Logged in user or null
        internal static LoginUserData UserLogin(string username, string password, string externalSystem, string externalRealm, int? belongToOrgId)
        {
            // When an external system is named and any rows match ExternalUsername, the result
            // comes only from those rows: the first with the same system and realm, a valid
            // password, and no termination date or one in the future. Otherwise the internal
            // Username rows are used.
            try
            {
                if (!string.IsNullOrWhiteSpace(externalSystem))
                {
                    var extUsers = GetUsers(username, true);
                    if (extUsers.Length > 0)
                        return extUsers.FirstOrDefault(x => x.ExternalSystemName == externalSystem
                                                            && x.ExternalRealm == externalRealm
                                                            && CheckExternalUserIsValid(x, password)
                                                            && (x.TerminationDate == null || x.TerminationDate.Value > DateTime.Now));
                }

                // GalsaNex internal user
                var res = GetUsers(username, false);
                var user = res.Length > 0 ? res[0] : null;
                // With an organization filter, the first row whose organization passes
                // ServerSecurityHelper replaces the plain first row, or becomes null if none
                // qualifies.
                if (belongToOrgId != null)
                {
                    user = res.FirstOrDefault(x => ServerSecurityHelper.OrgHasPermissionToOrgId(x.OrganizationId, belongToOrgId.Value));
                }

                // Hashes the supplied username rather than the stored one. The name is uppercased
                // first, so "JSmith" and "jsmith" produce the same hash.
                if (user == null || string.IsNullOrEmpty(password) || !PasswordMatches(username, password, user.PasswordHashAsString))
                    return null;

                return user;
            }
            catch (Exception)
            {
                throw;
            }
        }

        // checks if user is known - meaning it is rigestered in QM database. works with external providers - SSO
        internal static LoginUserData UserForgotPassword(string username, string externalSystem, string externalRealm)
        {
            // Same lookup order as the password login but with no password or termination check,
            // so any known account is returned.
            try
            {

                if (!string.IsNullOrWhiteSpace(externalSystem))
                {
                    var extUsers = GetUsers(username, true);
                    if (extUsers.Length > 0)
                        return extUsers.FirstOrDefault(x => x.ExternalSystemName == externalSystem
                                                            && x.ExternalRealm == externalRealm);
                }

                // GalsaNex internal user
                var res = GetUsers(username, false);
                return res.Length > 0 ? res[0] : null;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Loads the full user by name through the data portal and fails when no PIN hash is
        /// stored.
        /// </summary>
        public static bool AuthenticateWithPin(string username, string pin)
        {
            var fullUser = Get(username);
            return !string.IsNullOrEmpty(fullUser.PinHash) && ConfirmPinHash(fullUser.PinHash, pin);
        }

        /// <summary>
        /// Turns the salt and hash bytes to base64. "PBKDF2" verifies the salt text joined to the
        /// password, "SHA256" compares Crypto's salted hash with the stored one, and any other
        /// algorithm is rejected.
        /// </summary>
        internal static bool CheckExternalUserIsValid(LoginUserData extUser, string password)
        {
            var salt = Convert.ToBase64String(extUser.Salt);
            var hashFromws = Convert.ToBase64String(extUser.PasswordHash);

            if (extUser.Algorithm == "PBKDF2")
                return Crypto.VerifyHashedPBKDF2Password(hashFromws, salt + password);

            if (extUser.Algorithm == "SHA256")
                return Crypto.GetSha256Hash(password, salt) == hashFromws;

            return false;
        }

        /// <summary>
        /// Accepts exactly eight ASCII digits, so "01234567" passes and "1234567" or "1234567a"
        /// fail. A null pin throws inside IsMatch and is caught, giving the same failure message.
        /// On success the out text holds the success message.
        /// </summary>
        public static bool ValidatePin(string pin, out string error)
        {
            try
            {
                Regex pinRegex = new Regex(@"^[0-9]{8}$");
                if (!pinRegex.IsMatch(pin))
                {
                    error = "Offline Pin must be 8 characters long, and contain only numeric values[0 - 9].";
                    return false;
                }
                error = "Pin Successfully changed.";
                return true;
            }
            catch
            {
                error = "Offline Pin must be 8 characters long, and contain only numeric values[0 - 9].";
                return false;
            }
        }

        /// <summary>
        /// The part before the colon is the base64 of the UTF-16 username used as salt. After
        /// decoding it, the method rebuilds the whole stored form with the supplied pin and
        /// compares the complete strings, so both the name part and the hash must match.
        /// </summary>
        public static bool ConfirmPinHash(string pinHashString, string pin)
        {
            var split = pinHashString.Split(':');
            var inputEmail = split[0];
            var inputPass = split[1];

            var emailAndPassInput = GetPinHashStringWithSalt(Encoding.Unicode.GetString(Convert.FromBase64String(inputEmail)), pin);
            return pinHashString.Equals(emailAndPassInput);
         }

        /// <summary>
        /// For example, for "ab" this gives the base64 of the UTF-16 bytes of "ab", a colon, then
        /// 40 hex characters from the 20-byte PBKDF2 output.
        /// </summary>
        public static string GetPinHashStringWithSalt(string username, string pin)
        {
            return Convert.ToBase64String(Encoding.Unicode.GetBytes(username)) + ":" + HashBinaryToString(GetPinHash(username, pin));
        }

        /// <summary>
        /// The salt is the UTF-16 text of the uppercased username plus one space, so names that
        /// differ only in case give the same PIN hash. The derivation runs 256000 iterations.
        /// </summary>
        public static byte[] GetPinHash(string username, string pin)
        {
            var usernameCased = username.ToUpper() + ' ';
            var salt = Encoding.Unicode.GetBytes(usernameCased);
            return CreateHash(salt, pin, 256000);
        }

        /// <summary>
        /// Rfc2898DeriveBytes built this way uses PBKDF2 with HMAC-SHA1, and 20 bytes are taken
        /// from it.
        /// </summary>
        private static byte[] CreateHash(byte[] salt, string input, int itterations)
        {
            Rfc2898DeriveBytes deriveBytes = new Rfc2898DeriveBytes(input, salt, itterations);

            return deriveBytes.GetBytes(20);
        }

        /// <summary>
        /// Produces only the MD5 variant for the uppercased name; PasswordMatches also accepts the
        /// SHA-1 and trailing-space forms.
        /// </summary>
        public static byte[] GetPasswordHashBytes(string username, string pwd)
        {
            return GetHash(username.ToUpper() + pwd, MD5.Create());
        }

        public static string GetPasswordHashString(string username, string pwd)
        {
            return GetPasswordHashString(username, pwd, MD5.Create());
        }

        private static string GetPasswordHashString(string username, string pwd, HashAlgorithm hashAlgorithm)
        {
            return HashBinaryToString(GetHash(username.ToUpper() + pwd, hashAlgorithm));
        }

        /// <summary>
        /// Returns true only when a physical-id record exists, the scanned id is non-empty and it
        /// equals the stored id with case-sensitive ordinal comparison.
        /// </summary>
        internal static bool UserCheckPhysicalID(Guid userId, string scanID)
        {
            UserInfo_PhysicalId ui_phyid = UserInfo_PhysicalId.Get(userId);
            return (ui_phyid != null && !string.IsNullOrEmpty(scanID) && scanID.Equals(ui_phyid.PhysicalId));
        }

        /// <summary>
        /// Returns the first row for that contact, or null when none exists.
        /// </summary>
        internal static LoginUserData UserLogin(Guid contactGUID)
        {
            try
            {
                return GetUsers(contactGUID).FirstOrDefault();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Uses the offline lookup, so a name prefix before '@' or an e-mail address works. When no
        /// user is found, or the first match has no PIN, it throws ArgumentNullException. Otherwise
        /// it returns the user only if the PIN verifies.
        /// </summary>
        internal static LoginUserData UserLogin(string userName, string pin)
        {
            var res = GetUsersForOfflineUse(userName, false);
            var user = (res.Length > 0 ? res[0] : null);
            if(string.IsNullOrEmpty(user?.PinHash))
                throw new ArgumentNullException("EMPTY PIN");
            if(user != null && ConfirmPinHash(user.PinHash, pin))
                return user;
            return null;
        }

        /// <summary>
        /// The string keys are part of the serialized form, so renaming one breaks exchange with
        /// peers that still use the old key. The transient answer state, pass phrase and
        /// preferences travel too, while _passwordIsString is not included.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_username", ref _username, getState);
            GetOrSet(info, "_referenceId", ref _referenceId, getState);
            GetOrSet(info, "_referenceType", ref _referenceType, getState);
            GetOrSet(info, "_userInitials", ref _userInitials, getState);
            GetOrSet(info, "_termDate", ref _termDate, getState);
            GetOrSet(info, "_physicalID", ref _physicalID, getState);
            GetOrSet(info, "_pwdHash", ref _pwdHash, getState);
            GetOrSet(info, "_confirmPwdHash", ref _confirmPwdHash, getState);
            GetOrSet(info, "_forcePasswordChange", ref _forcePasswordChange, getState);
            GetOrSet(info, "_lastPasswordChangeDate", ref _lastPasswordChangeDate, getState);
            GetOrSet(info, "_restrictionCode", ref _restrictionCode, getState);
            GetOrSet(info, "_restrictionList", ref _restrictionList, getState);
            GetOrSet(info, "_roleName", ref _roleName, getState);
            GetOrSet(info, "_npi", ref _npi, getState);
            GetOrSet(info, "externalId", ref externalId, getState);
            GetOrSet(info, "externalSystemName", ref externalSystemName, getState);
            GetOrSet(info, "externalRealm", ref externalRealm, getState);
            GetOrSet(info, "externalUsername", ref externalUsername, getState);
            GetOrSet(info, "_passwordResetQuestionId", ref _passwordResetQuestionId, getState);
            GetOrSet(info, "_salt", ref _salt, getState);
            GetOrSet(info, "_passwordResetAnswer", ref _passwordResetAnswer, getState);
            GetOrSet(info, "_oldPasswordResetAnswer", ref _oldPasswordResetAnswer, getState);
            GetOrSet(info, "_passwordResetAnswerLoaded", ref _passwordResetAnswerLoaded, getState);
            GetOrSet(info, "_passPhrase", ref _passPhrase, getState);
            GetOrSet(info, "_userPrefs", ref _userPrefs, getState);
            GetOrSet(info, "_pinHash", ref _pinHash, getState);
            GetOrSet(info, "_forcePinReset", ref _forcePinReset, getState);
            GetOrSet(info, "_migrationComplete", ref _migrationComplete, getState);
        }

        /// <summary>
        /// Loads a <see cref="User"/> object.
        /// </summary>
        /// <param name="criteria"><see cref="UserCriteria"/> object containing criteria.</param>
        protected void DataPortal_Fetch(UserCriteria criteria)
        {
            // With no GUID in the criteria, the id is first resolved from the Username filter.
            // Only a resolved id loads data. The permission check runs afterwards because
            // OrganizationId comes from the loaded row, and viewing another user requires
            // ResetPasswords on that organization.
            if (!criteria.ContactGuid.HasValue)
                criteria.ContactGuid = FetchObjectId(
                    new IdentityCriteria(typeof(User))
                    {
                        Filter = ExtraFilter.Equals("Username", criteria.Username)
                    });
            if (criteria.ContactGuid.HasValue)
                DataPortal_Fetch(new IdentityCriteria(typeof(User), criteria.ContactGuid.Value));
            if (UserIdentity.LoggedInUser.ContactGUID != ContactGUID)
                ServerSecurityHelper.CheckUserAllowed(UserIdentity.LoggedInUser, OrganizationId, SecurityRight.ResetPasswords);
        }

        /// <summary>
        /// A user with an empty GUID needs EditUsers. Otherwise the stored copy from Get(Guid) is
        /// diffed against this one. For self-edits, changes limited to the allowed list need no
        /// right, changes within the allowed or reset lists need ResetPasswords, and anything else
        /// needs EditUsers. For example, changing FirstName alone needs nothing, adding
        /// ForcePasswordChange needs ResetPasswords, and adding NPI needs EditUsers.
        /// </summary>
        protected override void CheckEditRight()
        {
            if (this.ContactGUID == Guid.Empty)
                ServerSecurityHelper.CheckUserAllowed(UserIdentity.LoggedInUser, OrganizationId, SecurityRight.EditUsers);
            else
            {
                var user = Get(ContactGUID);
                var changedProperties = GetChangedProperties(user);
                var resetPasswordProperties = new List<string>(_resetPasswordProperties);
                SecurityRight? right = SecurityRight.EditUsers;
                if (ContactGUID == UserIdentity.LoggedInUser.ContactGUID)
                { // User edits self so limited access
                    resetPasswordProperties.AddRange(_allowedProperties);
                    right = !changedProperties.Any(prop => Array.IndexOf(_allowedProperties, prop) < 0)
                                ? null
                                : (SecurityRight?)(changedProperties.Any(prop => !resetPasswordProperties.Contains(prop))
                                                      ? SecurityRight.EditUsers
                                                      : SecurityRight.ResetPasswords);
                }
                else
                    right =
                        (SecurityRight?)
                        (changedProperties.Any(prop => !resetPasswordProperties.Contains(prop))
                                   ? SecurityRight.EditUsers
                                   : SecurityRight.ResetPasswords);
                if (right != null)
                    ServerSecurityHelper.CheckUserAllowed(UserIdentity.LoggedInUser, OrganizationId, right.Value);
            }
        }

        /// <summary>
        /// Bookkeeping properties listed in _ignoredProperties are excluded from the diff.
        /// </summary>
        private IEnumerable<string> GetChangedProperties(User user)
        {
            return this.GetChangedProperties(user, _ignoredProperties);
        }

        /// <summary>
        /// The right is checked before the base update, so a refused edit throws before anything is
        /// written.
        /// </summary>
        protected override void DataPortal_Update()
        {
            CheckEditRight();
            base.DataPortal_Update();
        }

        protected override void Init()
        {
            base.Init();
            _userPrefs = new UserPreferenceHelper(this._contactGUID, true);
        }

        public UserPreferenceHelper Preferences
        {
            get
            {
                if (_userPrefs == null)
                    _userPrefs = new UserPreferenceHelper(this._contactGUID, true);
                return _userPrefs;
            }
        }

        /// <summary>
        /// These names must match the names used when changes are recorded, such as PasswordHash
        /// from the Password setter and ConfirmPasswordHash from the ConfirmPassword setter, or the
        /// permission choice will differ.
        /// </summary>
        private static string[] _resetPasswordProperties = new string[] { "PasswordHash", "ConfirmPasswordHash", "ForcePasswordChange", "RoleName" };
        /// <summary>
        /// Self-service fields a user may change on their own record without any extra right.
        /// </summary>
        private static string[] _allowedProperties = new string[] { "Title", "UserInitials", "FirstName", "LastName", "EMailAddress", "PasswordResetQuestionId", "PasswordResetAnswer" };
        private static string[] _ignoredProperties = new string[] { "IsDirty", "IsSavable", "Preferences", "ValidationRules", "SavedDateTime" };
        /// <summary>
        /// Applies the same right selection as CheckEditRight, but to the locally tracked
        /// ChangedProperties and with "User's Password" added to the reset list. For a self-edit it
        /// first pushes a non-blank reset answer through ChangeSecurityAnswerCommand, before the
        /// right check and the base save run.
        /// </summary>
        public override User Save()
        {
            var resetPasswordProperties = new List<string>(_resetPasswordProperties);
            resetPasswordProperties.Add("User's Password");
            SecurityRight? right = SecurityRight.EditUsers;
            if (ContactGUID == UserIdentity.LoggedInUser.ContactGUID)
            {
                // User edits self so limited access
                if (!string.IsNullOrWhiteSpace(_passwordResetAnswer))
                {
                    // When the answer was never loaded, the old copy is null, and the
                    // short-circuit means CompareTo is never called on it.
                    if (!_passwordResetAnswerLoaded || _oldPasswordResetAnswer.CompareTo(_passwordResetAnswer) != 0)
                    {
                        ChangeSecurityAnswerCommand.ChangeAnswer(this, _passwordResetAnswer, _passPhrase);
                        _oldPasswordResetAnswer = _passwordResetAnswer;
                    }
                }
                resetPasswordProperties.AddRange(_allowedProperties);
                right = !ChangedProperties.Any(prop => Array.IndexOf(_allowedProperties, prop) < 0)
                            ? null
                            : (SecurityRight?)(ChangedProperties.Any(prop => !resetPasswordProperties.Contains(prop))
                                                   ? SecurityRight.EditUsers
                                                   : SecurityRight.ResetPasswords);
            }
            else
                right =
                    (SecurityRight?)
                    (ChangedProperties.Any(prop => !resetPasswordProperties.Contains(prop))
                               ? SecurityRight.EditUsers
                               : SecurityRight.ResetPasswords);
            if (right != null)
                CheckAllowed(right.Value);
            return base.Save();
        }

        /// <summary>
        /// Runs on the data-portal side to find out whether a username is taken, by trying to fetch
        /// that user.
        /// </summary>
        [Serializable]
        private class ExistsCommand : CommandBase
        {
            private string _userName;
            private bool _exists;

            public bool Exists
            {
                get { return _exists; }
            }

            /// <summary>
            /// Rejects null or empty names with ArgumentNullException and stores the trimmed name.
            /// </summary>
            public ExistsCommand(string userName)
            {
                if (string.IsNullOrEmpty(userName))
                    throw new ArgumentNullException("userName");
                _userName = userName.Trim();
            }

            protected override void DataPortal_Execute()
            {
                try
                {
                    User user = User.Get(_userName);
                    // Any exception from the fetch, including no matching user, sets the result to
                    // false.
                    _exists = user.ToString() != Guid.Empty.ToString();
                }
                catch
                { _exists = false; }
            }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "_userName", ref _userName, getState);
                GetOrSet(info, "_exists", ref _exists, getState);
            }
        }

        public override void Save(NHibernate.ISession session)
        {
            base.Save(session);
        }

        /// <summary>
        /// Is this username already used by another user in DortaRex.
        /// </summary>
        /// <param name="userName">User name</param>
        public static bool Exists(string userName)
        {
            // Runs ExistsCommand through the data portal and returns its flag; a null or empty
            // name throws before the portal call.
            return DataPortal.Execute(new ExistsCommand(userName)).Exists;
        }
    }
}
