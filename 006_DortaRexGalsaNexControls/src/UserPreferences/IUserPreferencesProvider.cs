namespace DortaRex.GalsaNex.Controls.UserPreferences
{
    /// <summary>
    /// Where the screens keep a user's preferences by key (the main program hands in its own
    /// store, e.g. UserFuncRolesFrm.PreferencesProvider).
    /// </summary>
    public interface IUserPreferencesProvider
    {
        string GetValue(string key, string defaultValue = null);

        void SetValue(string key, string value);
    }
}
