using System.Collections.Generic;
using System.Collections;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Interface of collection of application test parameter editors.
	/// </summary>
	public interface IApplicationTestParamEditorCollectionUI : IParamEditorCollectionUI, IEnumerable, IApplicationTestParamEditorUIEvent, IParamEditorUIEvent
	{
		/// <summary>
		/// indexer for random access
		/// </summary>
		/// <param name="index">index of the views</param>
		/// <returns>view specified by index</returns>
		new IApplicationTestParamEditorUI this[int index]
		{
			// Hides the base indexer so callers get the application test editor type without
			// casting.
			get;
		}

		/// <summary>
		/// Current editor view
		/// </summary>
		IApplicationTestParamEditorUI CurrentEditor
		{
			// Editor the user is working in; may change after SelectSingleEditor.
			get;
		}

		/// <summary>
		/// collection of field location views
		/// </summary>
		FieldLocations FieldLocations
		{
			// Location fields shared by the editors in this collection.
			get;
		}

		/// <summary>
		/// Select the editor specified by index
		/// </summary>
		/// <param name="index">index of editor</param>
		void SelectSingleEditor(int index);
	}
}
