using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	#region [ITypicalValueEditorUIEvent]
	/// <summary>
	/// Events of one typical value row; it adds nothing to the row events.
	/// </summary>
	public interface ITypicalValueEditorUIEvent : IParamEditorUIEvent
	{
	}
	#endregion
}
