namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// A home screen item shown only where its row filter matches the organization's data and
    /// the user holds one of its rights (comma-separated names or numbers).
    /// </summary>
    public interface IHomeScreenFilter
    {
        string Filter { get; }
        string PermissionList { get; }
    }
}
