// Stand-in for the TeltaLor web API client library (TeltaLor.Client): the server environments.
namespace TeltaLor.Client.Enumerations
{
    public enum TeltaLorApiServerEnvironment
    {
        Production,
        Demo,
        Example
    }
}
