/*
 * Declares Changed, raised when a watched sibling input control changes.
 */
using System;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Util
{
	partial class ControlChangeWatcher
	{
        public event EventHandler Changed;	
	}
}
