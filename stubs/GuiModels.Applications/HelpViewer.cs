// Stand-in for the host's GuiModels.Applications assembly: the help viewer (the host's help file is not here, so a short summary is shown).
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels.Applications
{
	public static class HelpViewer
	{
		private const string MainHelp =
			"Application test definition editor\n\n" +
			"Specification: name, description, categories and icon of the test, and the DUT and test parameters, their types, values, layout and properties.\n" +
			"Contents: the test program, which can be run and debugged here.\n" +
			"Output: the XY graph, the list display and the output parameters, and the analysis parameters.\n\n" +
			"Save the definition from the File menu to add it to the test library.";

		public static void ShowMainHelp()
		{
			MessageBox.Show(MainHelp, "Help", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
