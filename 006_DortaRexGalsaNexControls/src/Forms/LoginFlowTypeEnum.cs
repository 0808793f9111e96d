namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// How a user signs in on the login dialog: at the outside identity provider (migrated users),
    /// with the GalsaNex password, or, offline, with the offline PIN or the offline password.
    /// </summary>
    public enum LoginFlowTypeEnum
    {
        LoginWithIdentity,
        LoginWithPassword,
        LoginWithOfflinePin,
        LoginWithOfflinePassword
    }
}
