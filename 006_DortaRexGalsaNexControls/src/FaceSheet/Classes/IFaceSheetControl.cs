namespace DortaRex.GalsaNex.Controls.FaceSheet.Classes
{
    /// <summary>
    /// The control of one face sheet field on a resident's profile: it shows the entity given to
    /// Initialize and writes its values back on UpdateContactData.
    /// </summary>
    public interface IFaceSheetControl<TEntity>
    {
        void Initialize(TEntity entity);

        /// <summary>
        /// False when the entry is invalid; the control marks the wrong input itself.
        /// </summary>
        bool CheckDataCorrectness();

        void UpdateContactData();

        TEntity Entity { get; }

        /// <summary>
        /// True when the control takes a whole row of its section.
        /// </summary>
        bool IsOneControlAtRow { get; }

        /// <summary>
        /// True when nothing is entered, so a new entity need not be stored.
        /// </summary>
        bool IsEmpty();
    }
}
