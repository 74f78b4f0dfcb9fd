namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Setter part of the arbitrary waveform parameter property pane.
	/// </summary>
	public interface IALWaveformParamPropertyEditorUIManipulator : IParamPropertyEditorUIManipulator
	{
		/// <summary>
		/// Set-only; binds the pane to the waveform parameter.
		/// </summary>
		ALWaveformParamPropertyProxy Proxy
		{
			set;
		}
	}
}
