/*
 * Bundles a list of combo box items with the property names a combo box binds to, so items show
 * their Text and are selected by their Value.
 */
using System;
using System.Collections.Generic;

namespace DortaRex.GalsaNex.Controls.Dashboard
{
    internal class PeriodComdoBoxData : IComboBoxData
    {

        #region constructor

        public PeriodComdoBoxData(IList<IComboBoxItem> data)
        {
            // A null list is rejected here, so Data never returns null. The list reference is kept
            // as given, so changes to it show through Data.
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            _data = data;
        }

        #endregion
        #region public members

        public string DisplayMember
        {
            get { return "Text"; }
        }

        public string ValueMember
        {
            get { return "Value"; }
        }

        public IList<IComboBoxItem> Data
        {
            get { return _data; }
        }

        #endregion

        #region private members

        private readonly IList<IComboBoxItem> _data;

        #endregion
    }
}
