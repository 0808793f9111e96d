using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Util
{
    /// <summary>
    /// Bundles a patient control's type, lazy-load control, Telerik page, parent control and metric
    /// load name into public fields.
    /// </summary>
    class PatientControlWrapper
    {
        public Type ControlType;
        public IPatientLazyLoadControl ControlToInit;
        public RadPageViewPage Tab;
        public Control ParentControl;
        public string MetricLoadName;
    }
}
