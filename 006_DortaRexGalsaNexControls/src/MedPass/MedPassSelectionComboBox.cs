/*
 * Combo box with two glossary-translated choices, mapped to the codes "M" and "T". The items are
 * added only when the control is created outside design mode, so setting MedPassCode before then
 * has no effect.
 */
using System.ComponentModel;
using System.Windows.Forms;

using DortaRex.GalsaNex.Controls.Localization;

namespace DortaRex.GalsaNex.Controls.MedPass
{
	public partial class MedPassSelectionComboBox : ComboBox
	{
		public MedPassSelectionComboBox()
		{
			InitializeComponent();
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			if(!DesignMode)
			{
				this.Items.Clear();
				this.Items.Add(Glossary.ApplyGlossary("$(Med Pass)"));
				this.Items.Add(Glossary.ApplyGlossary("Treatment $(Pass)"));
			}
		}

		[Bindable(true)]
		public string MedPassCode
		{
			// With no selection (index -1), the getter reads as "M".
			get { return (this.SelectedIndex == 1) ? "T" : "M"; }
			// Any value other than "M" selects index 1.
			set { if(Items.Count > 0) SelectedIndex = (value == "M") ? 0 : 1; }
		}
	}
}
