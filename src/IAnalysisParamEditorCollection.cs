using System.Collections;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Interface for collection of analysis parameter editor views
	/// </summary>
	public interface IAnalysisParamEditorCollection : IParamEditorCollectionUI, IEnumerable, IAnalysisParamEditorEvent, IParamEditorUIEvent
	{
		/// <summary>
		/// indexer for random access
		/// </summary>
		/// <param name="index">index of the view in the collection</param>
		/// <returns>view to be accessed</returns>
		new IAnalysisParamEditor this[int index]
		{
			// Hides the base indexer so callers get the analysis-specific editor without casting.
			get;
		}
	}

}
