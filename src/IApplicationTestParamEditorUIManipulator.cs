using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Interface to manipulate application test parameter editor views 
	/// </summary>
	public interface IApplicationTestParamEditorUIManipulator : IParamEditorUIManipulator
	{
		/// <summary>
		/// Name of parameter
		/// </summary>
		string ParamName { get; set; }

		/// <summary>
		/// Type of parameter
		/// </summary>
		string ParamType { get; set; }

		/// <summary>
		/// Default value of numeric parameter
		/// </summary>
		string NumDefault { get; set; }

		/// <summary>
		/// Default value of resource parameter
		/// </summary>
		string ResDefault { get; set; }

		/// <summary>
		/// Default value of string parameter
		/// </summary>
		string StrDefault { get; set; }

		/// <summary>
		/// Description
		/// </summary>
		string Description { get; set; }

		/// <summary>
		/// Alignment has been indicated
		/// </summary>
		bool Align { get; set; }

		/// <summary>
		/// X location
		/// </summary>
		string LocationX { get; set; }

		/// <summary>
		/// Y location
		/// </summary>
		string LocationY { get; set; }

		/// <summary>
		/// Field width
		/// </summary>
		string FieldWidth { get; set; }

		/// <summary>
		/// External editing has been indicated
		/// </summary>
		bool Ext { get; set; }

		/// <summary>
		/// numeric default value has been changed
		/// </summary>
		void AssertNumericValueChange();

		/// <summary>
		/// resource default value has been changed
		/// </summary>
		void AssertResourceValueChange();

		/// <summary>
		/// string default value has been changed
		/// </summary>
		void AssertStringValueChange();

		/// <summary>
		/// vector default value has been changed
		/// </summary>
		void AssertVectorValueChange();

		/// <summary>
		/// alignment has been indicated
		/// </summary>
		void AssertAlignmentChange();
	}
}
