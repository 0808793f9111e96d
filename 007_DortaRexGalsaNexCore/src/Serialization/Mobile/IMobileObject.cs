namespace DortaRex.GalsaNex.Core.Serialization.Mobile
{
    /// <summary>
    /// An object whose fields the MobileFormatter writes and reads through RegisterState.
    /// </summary>
    public interface IMobileObject
    {
        void GetState(SerializationInfo info);
        void SetState(SerializationInfo info);
    }
}
