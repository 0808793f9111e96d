using System;
using DortaRex.GalsaNex.Objects.Business.Deployment;

namespace DortaRex.GalsaNex.Controls.Deployment
{
    /// <summary>
    /// A page of the release editor: it shows a release, writes its entries back into it and
    /// says whether they are valid; OnValuesChanged tells of an edit.
    /// </summary>
    public interface IClientAppReleaseView
    {
        event EventHandler OnValuesChanged;

        void CopyDataFromEntityToView(ClientAppRelease release);

        void CopyDataFromViewToEntity();

        bool IsValid();
    }
}
