using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Interface of event notification of application test parameter editor views
	/// </summary>
	public interface IApplicationTestParamEditorUIEvent : IParamEditorUIEvent
	{
		/// <summary>
		/// Type editing has been done
		/// </summary>
		event ParamEditEventHandler Type_Changed;
		
		/// <summary>
		/// External editing has been done
		/// </summary>
		event ParamEditEventHandler Ext_Entered;
		
		/// <summary>
		/// Alignment editing has been done
		/// </summary>
		event ParamEditEventHandler Align_Entered;
	}
}
