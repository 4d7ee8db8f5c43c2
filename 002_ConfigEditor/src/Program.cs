/*
 * Opens the config editor window on the first argument, else on config.cfg.
 */
using System;
using System.Windows.Forms;

namespace ConfigEditor {
	static class Program {
		[STAThread]
		static void Main(string[] Args) {
			Application.Run(new ConfigEditorForm(Args.Length > 0 ? Args[0] : "config.cfg"));
		}
	}
}
