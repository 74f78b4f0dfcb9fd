// Stand-in for the host's GuiModels.Composition assembly: bases of the controllers that tie an edit pane to its model objects.
using Agilent.B1500.InterOpModels;

namespace Agilent.B1500.GuiModels.Composition
{
	/// <summary>Controller of a pane that edits one object; keeps the given model objects until Dispose.</summary>
	public class ParamEditController : MultiAutoRefHolder
	{
		public ParamEditController(params object[] refs)
			: base(refs)
		{
		}
	}

	/// <summary>Controller of a pane that edits a list; keeps the given model objects until Dispose (RenewAutoRefs swaps them).</summary>
	public class ParamCollectionEditController : MultiAutoRefHolder
	{
		protected ParamCollectionEditController(params object[] refs)
			: base(refs)
		{
		}
	}
}
