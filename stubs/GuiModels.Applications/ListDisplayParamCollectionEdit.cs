// Stand-in for the host's GuiModels.Applications assembly: the list display pane (one row per listed variable) and its controller.
using System.Windows.Forms;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.GuiModels.Applications
{
	public class ListDisplayParamCollectionEditPane : AnalysisRowCollectionEditPane
	{
		public ListDisplayParamCollectionEditPane()
			: base("List Display", new string[] { "Name" }, new int[] { 400 })
		{
		}
	}

	public class ListDisplayParamCollectionEditController : AnalysisRowCollectionEditController
	{
		public ListDisplayParamCollectionEditController(ListDisplayParamCollectionEditPane pane) : base(pane)
		{
		}

		public void Refresh(IListDisplayDefinition list)
		{
			Load(list);
		}

		protected override void AddItem()
		{
			((IListDisplayDefinition)RowSet).Add();
		}

		protected override void Bind(int index, Control[] fields)
		{
			IListDisplayItem item = ((IListDisplayDefinition)RowSet)[index];
			((TextBoxStringField)fields[0]).Coordinator.Proxy = new StringProxy(v => item.Name = v, () => item.Name, null, null, null);
		}
	}
}
