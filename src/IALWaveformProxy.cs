/*
 * Exposes a waveform parameter's value both as IAlwgData and as a script string, and raises events
 * when the value or its candidates change.
 */
using System;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Proxy interface of ArbitraryWaveformParameter
	/// </summary>
	public interface IALWaveformProxy
	{
		event EventHandler ValueChanged;
		event EventHandler CandidatesChanged;

		void SetValue(IAlwgData data);
		IAlwgData GetValue();

		void SetScript(string script);
		string GetScript();
	}
}
