using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Rows of the output channel dialog of an arbitrary waveform parameter.
	/// </summary>
	public interface IALWaveformResourceEditorCollectionUI : IParamEditorCollectionUI
	{
		/// <summary>
		/// Hides the base indexer so callers get the channel row without casting.
		/// </summary>
		new IALWaveformResourceEditorUI this[int index]
		{
			get;
		}
	}
}
