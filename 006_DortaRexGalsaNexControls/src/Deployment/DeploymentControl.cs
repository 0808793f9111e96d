/*
 * Hosts a Releases page and a Holds page. After a permission check, it loads the current product's
 * client application and hands it to both lists.
 */
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Util;

namespace DortaRex.GalsaNex.Controls.Deployment
{
	public partial class DeploymentControl : UserControl
	{
		public DeploymentControl()
		{
			InitializeComponent();
			if (DesignMode) return;

			if (!Objects.Business.Security.UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.GlobalReleaseManager)) {
				MessageBoxOK.ShowMessageBox("Permission violation", "Only a user with the Global Release Manager permission is allowed to schedule deployments.", ParentForm, MessageBoxIcon.Hand);
				// On a denied permission both lists are left uninitialized, so the pages stay
				// empty.
				return;
			}

			var productCode = Objects.EnvironmentInfo.ProductCode;
			var clientApp = DataCache.GetClientApplication(productCode);

			// Each lambda reads the other list's property each time it is called, so each list
			// always sees the other's latest items.
			releasesList.Init(clientApp, () => holdsList.Holds);
			holdsList.Init(clientApp, () => releasesList.Releases);
		}
	}
}
