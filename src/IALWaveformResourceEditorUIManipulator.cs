/*
 * Adds a readable and writable string Value to the base parameter editor manipulation contract.
 */
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	public interface IALWaveformResourceEditorUIManipulator : IParamEditorUIManipulator
	{
		string Value { get; set; }
	}
}
