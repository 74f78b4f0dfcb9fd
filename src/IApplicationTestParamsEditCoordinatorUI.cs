using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Interface of editor for parameters
	/// </summary>
	public interface IApplicationTestParamsEditCoordinatorUI : IParamsEditCoordinatorUI
	{
		/// <summary>
		/// collection of parameter views
		/// </summary>
		IApplicationTestParamEditorCollectionUI Editors
		{
			// Application test parameter editors hosted by this coordinator.
			get;
		}
		
		/// <summary>
		/// background color for new params
		/// </summary>
		string Background
		{
			// Background color as text, applied to parameters created afterwards.
			get;
			set;
		}

		/// <summary>
		/// proxy of user control
		/// </summary>
		ApplicationTestParamSetProxy Proxy
		{
			// Set-only; binds the coordinator to the whole parameter set.
			set;
		}
	}

}
