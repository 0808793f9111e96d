namespace DortaRex.GalsaNex.Controls.Util
{
    /// <summary>
    /// The loaders that InternalDataCache and ResilientCache call on a miss, by number of
    /// parameters: each fetches the object from the server for the given arguments.
    /// </summary>
    public delegate T ZeroParameterDelegate<T>();

    public delegate T OneParameterDelegate<T, P1>(P1 param1);

    public delegate T TwoParameterDelegate<T, P1, P2>(P1 param1, P2 param2);

    public delegate T ThreeParameterDelegate<T, P1, P2, P3>(P1 param1, P2 param2, P3 param3);

    public delegate T FourParameterDelegate<T, P1, P2, P3, P4>(P1 param1, P2 param2, P3 param3, P4 param4);
}
