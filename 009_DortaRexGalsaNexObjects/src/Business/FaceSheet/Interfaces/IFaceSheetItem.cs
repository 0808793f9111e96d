/*
 * Face sheet entry exposing the Guid of the field it records.
 */
using System;

namespace DortaRex.GalsaNex.Objects.Business.FaceSheet.Interfaces;

public interface IFaceSheetItem
{
    Guid FieldGuid { get; }
}
