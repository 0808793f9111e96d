
namespace DortaRex.GalsaNex.Controls.Util
{
    /// <summary>
    /// Holds a user's id and username or email, both as strings.
    /// </summary>
    public class IdentityLoginUserData
    {
        public string userGuid { get; set; }
        public string usernameOrEmail { get; set; }
    }
}
