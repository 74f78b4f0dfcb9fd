// Stand-in for the host program's parameter UI provider: the edit control the host shows for a test parameter on its parameter pane.
using System.Drawing;
using System.Windows.Forms;
using Agilent.B1500.Test.Creation.ApplicationTest.Design;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace HostStandIns
{
	public class ParameterUIProvider : IParameterUIProvider
	{
		/// <summary>A caption with the parameter's name over a text box; the caller places and sizes it.</summary>
		public Control CreateParameterUI(IParameterDefinition definition)
		{
			IParameter parameter = definition.Model;
			Panel panel = new Panel { BorderStyle = BorderStyle.FixedSingle, Height = 44 };
			Label caption = new Label { Text = parameter.Name, Dock = DockStyle.Top, Height = 18 };
			TextBox value = new TextBox { Dock = DockStyle.Bottom, ReadOnly = true, Text = definition.Type == null ? "" : definition.Type.Name };
			panel.Controls.Add(value);
			panel.Controls.Add(caption);
			return panel;
		}
	}
}
