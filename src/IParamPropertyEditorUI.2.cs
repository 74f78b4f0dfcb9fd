using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	#region [IParamPropertyEditorUI]
	/// <summary>
	/// UI of a property panel that edits nothing of its own, such as the default (empty) panel.
	/// </summary>
	public interface IParamPropertyEditorUI : IParamPropertyEditorUIManipulator, IParamPropertyEditorUIEvent, IItemizing, IMessaging
	{
	}
	#endregion
}
