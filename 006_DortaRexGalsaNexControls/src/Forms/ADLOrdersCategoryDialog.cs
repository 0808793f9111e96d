/*
 * Hosts an order-template admin control restricted to the ADL category group, docked to fill the
 * dialog's main panel.
 */
namespace DortaRex.GalsaNex.Controls.Forms
{
    using System.Windows.Forms;

    using DortaRex.GalsaNex.Objects;

    public partial class ADLOrdersCategoryDialog : BaseForms.SkinnedFormBase { 
        private readonly AdminOrderTemplatesControl _panel;

        public ADLOrdersCategoryDialog()
        {
            this.InitializeComponent();

            // Created after InitializeComponent, since mainPanel must exist before the control is
            // added to it.
            _panel = new AdminOrderTemplatesControl(OrderTemplateCategoryGroup.ADL)
                         {
                             Dock = DockStyle.Fill
                         };

            this.mainPanel.Controls.Add(_panel);
        }

    }
}
