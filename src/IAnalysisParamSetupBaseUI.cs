using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Base interface for analysis parameter resetup
	/// </summary>
	public interface IAnalysisParamSetupBaseUI : IParamsEditCoordinatorUI
	{
		/// <summary>
		/// collection of parameter editors
		/// </summary>
		IAnalysisParamEditorCollection Editors
		{
			// Editors for the analysis parameters handled by this setup view.
			get;
		}
	}

}
