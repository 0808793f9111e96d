/*
 * Handler signature that carries HotSpotClickedArgs when a hotspot is clicked.
 */
namespace DortaRex.GalsaNex.Objects.Business.Biometrics
{
    public delegate void HotSpotClickEvent(object sender, HotSpotClickedArgs e);
}
