// Replacement for Intelliprog.Windows.Forms.LinkLabel, a Compact Framework control that no
// package registry serves. System.Windows.Forms.LinkLabel does the work; this adds the
// members Form1 sets: LinkBehavior, in Intelliprog's enum, and LinkData.
namespace Intelliprog.Windows.Forms
{
	public enum LinkBehavior
	{
		NeverUnderline = (int)System.Windows.Forms.LinkBehavior.NeverUnderline
	}

	public class LinkLabel : System.Windows.Forms.LinkLabel
	{
		private string linkData;

		public new LinkBehavior LinkBehavior
		{
			get { return (LinkBehavior)base.LinkBehavior; }
			set { base.LinkBehavior = (System.Windows.Forms.LinkBehavior)value; }
		}

		public string LinkData
		{
			get { return this.linkData; }
			set { this.linkData = value; }
		}
	}
}
