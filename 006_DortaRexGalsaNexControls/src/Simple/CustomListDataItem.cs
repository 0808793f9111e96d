/*
 * A Telerik list item with a Checked RadProperty, default false, that follows the Checked property
 * of its data-bound item when that item implements INotifyPropertyChanged. The subscription moves
 * to the new item on each SetDataBoundItem call.
 */
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class CustomListDataItem : RadListDataItem
    {
        public static readonly RadProperty CheckedProperty = RadProperty.Register(nameof(Checked), typeof(bool),
            typeof(CustomListDataItem), new RadElementPropertyMetadata(false));

        public bool Checked
        {
            get
            {
                return (bool)this.GetValue(CheckedProperty);
            }
            set
            {
                this.SetValue(CheckedProperty, value);
            }
        }

        protected override void SetDataBoundItem(bool dataBinding, object value)
        {
            // Unhooks the old item before the base replaces it, so a previously bound item stops
            // updating this one.
            if (this.DataBoundItem is System.ComponentModel.INotifyPropertyChanged)
                (this.DataBoundItem as System.ComponentModel.INotifyPropertyChanged).PropertyChanged -= ItemPropertyChanged;
            base.SetDataBoundItem(dataBinding, value);
            if (value is System.ComponentModel.INotifyPropertyChanged)
                (value as System.ComponentModel.INotifyPropertyChanged).PropertyChanged += ItemPropertyChanged;
        }

        /// <summary>
        /// Copies the bound item's Checked value when it is a bool.
        /// </summary>
        private void ItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A null or empty property name, which by convention means all properties changed, is
            // not handled.
            if (e.PropertyName == "Checked")
            {
                // Null when the sender is null or has no public Checked property.
                object checkedValue = sender?.GetType().GetProperty("Checked")?.GetValue(sender, null);
                if (checkedValue is bool)
                    this.Checked = (bool)checkedValue;
            }
        }
    }
}
