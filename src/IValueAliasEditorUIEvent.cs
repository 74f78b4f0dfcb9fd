using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	#region [IValueAliasEditorUIEvent]
	/// <summary>
	/// Events of one value and name row; it adds nothing to the row events.
	/// </summary>
	public interface IValueAliasEditorUIEvent : IParamEditorUIEvent
	{
	}
	#endregion
}
