using System.Windows.Forms;

using Tekla.Structures.Dialog;

namespace cs_net_lib
{
	/// <summary>
	/// Translates the texts of a form and single texts through the host's dialog localization; a
	/// text without a translation stays as it is.
	/// </summary>
	public class CSLocalization
	{
		private Localization localization;

		public CSLocalization(string name)
		{
			localization = new Localization(name);
		}

		/// <summary>
		/// The control's text, and those of all the controls it holds, are translated in place.
		/// </summary>
		public void Localize(Control control)
		{
			control.Text = GetText(control.Text);
			foreach (Control child in control.Controls)
				Localize(child);
		}

		public string GetText(string text)
		{
			return localization.GetText(text);
		}
	}
}
