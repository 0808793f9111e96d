namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    //level 2 screenshot are permitted to be included in the executables
    public enum ObfuscationLevelType
    {
        /// <summary>
        /// Higher levels restrict use more, as the comments show.
        /// </summary>
        Level1, //allowed in executables
        Level2, //allowed in executables
        Level3, //not allowed in executables, but compileable
        Level4, //not compileable
    }
}
