// Stand-in for the host's GuiModels.Applications assembly: the output parameter pane (one row per output: name and expression) and its controller.
using System.Windows.Forms;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.GuiModels.Applications
{
	public class OutputParamCollectionEditPane : AnalysisRowCollectionEditPane
	{
		public OutputParamCollectionEditPane()
			: base("Output Parameters", new string[] { "Name", "Expression" }, new int[] { 140, 280 })
		{
		}
	}

	public class OutputParamCollectionEditController : AnalysisRowCollectionEditController
	{
		public OutputParamCollectionEditController(OutputParamCollectionEditPane pane) : base(pane)
		{
		}

		public void Refresh(IScalarOutputDefinition scalar)
		{
			Load(scalar);
		}

		protected override void AddItem()
		{
			((IScalarOutputDefinition)RowSet).Add();
		}

		protected override void Bind(int index, Control[] fields)
		{
			IScalarOutput output = ((IScalarOutputDefinition)RowSet)[index];
			((TextBoxStringField)fields[0]).Coordinator.Proxy = new StringProxy(v => output.Name = v, () => output.Name, null, null, null);
			((TextBoxStringField)fields[1]).Coordinator.Proxy = new StringProxy(v => output.Expression = v, () => output.Expression, null, null, null);
		}
	}
}
