/*
 * Declares the handler signature for events that carry MedSyncExceptionArgs.
 */
namespace GalsaNex.Sync.Core
{
    public delegate void MedSyncExceptionHandler(object sender, MedSyncExceptionArgs e);
}
