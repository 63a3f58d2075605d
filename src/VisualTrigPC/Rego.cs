/*
 * Builds a small message form entirely in its constructor. A fixed-position label carries the
 * registration instructions, and an OK button ends the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BradeTor.VisualTrigPC
{
	/// <summary>
	/// Registration dialog, shown when the trial has ended.
	/// </summary>
	public class Rego : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblRego;
		private System.Windows.Forms.Button btnOK;

		public Rego()
		{
			this.lblRego = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.lblRego.Location = new System.Drawing.Point(8, 8);
			// The label's x of 8 plus its width of 224 leaves an 8-pixel margin on each side of
			// the 240-pixel client area.
			this.lblRego.Size = new System.Drawing.Size(224, 120);
			this.lblRego.Text = "The trial of Visual Trig has ended.\n\nTo register, copy the key file VTPCRego.tit into My Documents and start Visual Trig again.";
			// With DialogResult set, a click closes a form shown through ShowDialog and returns
			// OK, so no Click handler is needed.
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			// The x of 84 centres the 72-pixel button in the client area: (240 - 72) / 2 = 84.
			this.btnOK.Location = new System.Drawing.Point(84, 136);
			this.btnOK.Size = new System.Drawing.Size(72, 20);
			this.btnOK.Text = "OK";
			this.BackColor = System.Drawing.Color.FromArgb(225, 225, 210);
			this.ClientSize = new System.Drawing.Size(240, 170);
			this.Controls.Add(this.lblRego);
			this.Controls.Add(this.btnOK);
			this.Text = "Visual Trig";
		}
	}
}
