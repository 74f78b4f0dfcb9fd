using Agilent.B1500.GuiModels;
using System.Windows.Forms;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Interface for application test parameter editor views
	/// </summary>
	public interface IApplicationTestParamEditorUI : IApplicationTestParamEditorUIManipulator, IParamEditorUIManipulator, IApplicationTestParamEditorUIEvent, IParamEditorUIEvent, IItemizing, IMessaging
	{
		/// <summary>
		/// Occurs when a change of the edit menu is requested
		/// </summary>
		event EditMenuChangeRequestEventHandler EditMenuChangeRequest;
		
		/// <summary>
		/// proxy of user control
		/// </summary>
		new ApplicationTestParamProxy Proxy
		{
			// Hides the base Proxy with the application test proxy type, readable and writable.
			get;
			set;
		}
		
		/// <summary>
		/// field location views
		/// </summary>
		FieldLocations FieldLocations
		{
			// Location fields of this editor, separate from the collection's FieldLocations.
			get;
		}
		
		/// <summary>
		/// Set numeric key pad to be used by the views.
		/// </summary>
		/// <param name="keypad">keypad to be installed</param>
		void SetKeypad(NumericKeyPad keypad);
	}
}
