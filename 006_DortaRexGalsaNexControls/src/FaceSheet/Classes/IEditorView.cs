using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.FaceSheet.Classes
{
    /// <summary>
    /// A modal editor of one entity: ShowModal fills it from the entity and returns OK once the
    /// entity holds the edited values.
    /// </summary>
    public interface IEditorView<TEntity>
    {
        DialogResult ShowModal(TEntity entity);

        TEntity Entity { get; }
    }
}
