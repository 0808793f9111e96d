/*
 * Collection of face sheet business objects that adds, then returns, an entry for a given field.
 */
using DortaRex.GalsaNex.Core.CSLACore;

namespace DortaRex.GalsaNex.Objects.Business.FaceSheet.Interfaces;

public interface
    IFaceSheetItemsList<TEntity> where TEntity : BusinessBase<TEntity>, IFaceSheetItem
{
    TEntity Add(FaceSheetField field);
}
