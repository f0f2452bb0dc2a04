using System;
using System.Windows.Forms;

namespace CyraRel_Export_Import_ML045 {
	static class Program {
		[STAThread]
		static void Main() {
			Application.Run( new CyraRelExportImportML045Form() );
		}
	}
}
