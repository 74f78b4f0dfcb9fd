using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	#region [ITestProfileEditorUIEvent]
	/// <summary>
	/// Events of the test profile editor; it adds nothing to the row events.
	/// </summary>
	public interface ITestProfileEditorUIEvent : IParamEditorUIEvent
	{
	}
	#endregion
}
