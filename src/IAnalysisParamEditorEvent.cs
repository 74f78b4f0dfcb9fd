using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Events of one analysis parameter row; it adds nothing to the row events.
	/// </summary>
	public interface IAnalysisParamEditorEvent : IParamEditorUIEvent
	{
	}
}
