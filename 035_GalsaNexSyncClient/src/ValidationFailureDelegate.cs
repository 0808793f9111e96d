namespace GalsaNex.Sync.Client
{
    /// <summary>
    /// Raised by Validations for each item whose local value does not match the server's.
    /// </summary>
    public delegate void ValidationFailureDelegate(object sender, ValidationItem item);
}
