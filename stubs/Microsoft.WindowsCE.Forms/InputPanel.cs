// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the Windows CE soft keyboard, which Mono lacks.
// A desktop has a real keyboard, so the panel only keeps its Enabled state and tells of its changes.
using System;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel
    {
        private bool enabled;

        public event EventHandler EnabledChanged;

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled == value) return;
                enabled = value;
                if (EnabledChanged != null) EnabledChanged(this, EventArgs.Empty);
            }
        }
    }
}
