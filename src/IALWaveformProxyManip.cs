namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Manipulator interface of arbitrary waveform proxy
	/// </summary>
	public interface IALWaveformProxyManip
	{
		/// <summary>
		/// Forces ValueChanged to be raised on the proxy.
		/// </summary>
		void AssertValueChange();

		/// <summary>
		/// Forces CandidatesChanged to be raised on the proxy.
		/// </summary>
		void AssertCandidatesChange();
	}
}
