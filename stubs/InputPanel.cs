// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the Pocket PC's soft input panel
// (on-screen keyboard), which only a device has. It keeps the members Form1 uses:
// Enabled, EnabledChanged and VisibleDesktop, the screen left visible above the panel.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
	public class InputPanel
	{
		private const int PanelHeight = 80;
		private bool enabled;

		public event EventHandler EnabledChanged;

		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				if(value == this.enabled) return;
				this.enabled = value;
				if(this.EnabledChanged != null) this.EnabledChanged(this, EventArgs.Empty);
			}
		}

		public Rectangle VisibleDesktop
		{
			get
			{
				Rectangle desktop = Screen.PrimaryScreen.WorkingArea;
				if(this.enabled) desktop.Height -= PanelHeight;
				return desktop;
			}
		}
	}
}
