namespace DortaRex.GalsaNex.Controls.FaceSheet.Base
{
    public abstract partial class BaseConfigurationControl<TList, TEntity>
    {
        /// <summary>
        /// The entity of the grid's current row; null when no row is current.
        /// </summary>
        protected TEntity SelectedItem
        {
            get { return gridConfig.CurrentRow == null ? null : gridConfig.CurrentRow.DataBoundItem as TEntity; }
        }
    }
}
