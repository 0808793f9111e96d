namespace DortaRex.GalsaNex.Objects.Business.Security
{
    /// <summary>
    /// Provides a common interface to retrieve password settings regardless of where the settings are stored.
    /// </summary>
    public interface IPasswordSettings
    {
        /// <summary>
        /// Gets a value indicating whether the system should use strong passwords.
        /// </summary>
        /// <value>
        /// <c>true</c> if the system should use strong passwords; otherwise, <c>false</c>.
        /// </value>
        bool UseStrongPassword { get; }

        /// <summary>
        /// Gets the length of a strong password.
        /// </summary>
        /// <value>
        /// The length of a strong password.
        /// </value>
        int StrongPasswordLength { get; }

        /// <summary>
        /// Gets the non alpha numeric in a strong password.
        /// </summary>
        /// <value>
        /// The non alpha numeric in a strong password.
        /// </value>
        int StrongPasswordNonAlphaCount { get; }

        /// <summary>
        /// Gets a value indicating whether the password should use expiration.
        /// </summary>
        /// <value>
        /// <c>true</c> if the password should use expiration; otherwise, <c>false</c>.
        /// </value>
        bool UsePasswordExpiration { get; }

        /// <summary>
        /// Gets the password expiration days.
        /// </summary>
        /// <value>
        /// The password expiration days.
        /// </value>
        int PasswordExpirationDays { get; }
    }
}
