using System.Drawing;
using System.Windows.Forms;

namespace cs_net_lib
{
	/// <summary>
	/// A window that shows the operation log, over the owner given.
	/// </summary>
	public class Log : Form
	{
		private IWin32Window owner;
		private TextBox textBox;

		public Log(string text, IWin32Window owner)
		{
			this.owner = owner;
			textBox = new TextBox();
			textBox.Multiline = true;
			textBox.ReadOnly = true;
			textBox.ScrollBars = ScrollBars.Both;
			textBox.Dock = DockStyle.Fill;
			textBox.Text = text;
			Controls.Add(textBox);
			ClientSize = new Size(600, 400);
			StartPosition = FormStartPosition.CenterParent;
			FormClosing += (sender, e) =>
			{
				// Closing only hides the window, so the next run can show it again.
				if (e.CloseReason == CloseReason.UserClosing)
				{
					e.Cancel = true;
					Hide();
				}
			};
		}

		/// <summary>
		/// Shows the text; the window opens if it is not open yet.
		/// </summary>
		public void ShowLog(string text)
		{
			textBox.Text = text;
			if (!Visible)
				Show(owner);
			Activate();
		}
	}
}
