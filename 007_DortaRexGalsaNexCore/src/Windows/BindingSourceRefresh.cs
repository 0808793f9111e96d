using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Core.Windows
{
    /// <summary>
    /// Gives a BindingSource the ReadValuesOnChange option: once a control has written its value
    /// into the business object, the control reads the value back, so that it shows what the
    /// object kept (a value the setter trimmed, rounded or refused).
    /// </summary>
    [ProvideProperty("ReadValuesOnChange", typeof(BindingSource))]
    public class BindingSourceRefresh : Component, IExtenderProvider
    {
        private readonly Dictionary<BindingSource, bool> _readValuesOnChange = new Dictionary<BindingSource, bool>();

        public BindingSourceRefresh()
        {
        }

        public BindingSourceRefresh(IContainer container)
        {
            container.Add(this);
        }

        public bool CanExtend(object extendee)
        {
            return extendee is BindingSource;
        }

        public bool GetReadValuesOnChange(BindingSource source)
        {
            bool value;
            return _readValuesOnChange.TryGetValue(source, out value) && value;
        }

        public void SetReadValuesOnChange(BindingSource source, bool value)
        {
            source.BindingComplete -= Source_BindingComplete;
            if (value) source.BindingComplete += Source_BindingComplete;
            _readValuesOnChange[source] = value;
        }

        private static void Source_BindingComplete(object sender, BindingCompleteEventArgs e)
        {
            if (e.BindingCompleteContext == BindingCompleteContext.DataSourceUpdate &&
                e.BindingCompleteState == BindingCompleteState.Success && e.Binding != null)
                e.Binding.ReadValue();
        }
    }
}
