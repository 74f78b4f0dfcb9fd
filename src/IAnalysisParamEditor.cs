/*
 * Analysis parameter editor view that combines manipulation, events, itemizing and messaging, and
 * receives its proxy through SetProxy rather than a property.
 */
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	public interface IAnalysisParamEditor : IAnalysisParamEditorManipulator, IParamEditorUIManipulator, IAnalysisParamEditorEvent, IParamEditorUIEvent, IItemizing, IMessaging
	{
		void SetProxy(AnalysisParamProxy proxy);
	}
}
