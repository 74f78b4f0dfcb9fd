/*
 * Extends the parameter property editor events with one raised when waveform resource editing is
 * invoked.
 */
using System;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	public interface IALWaveformParamPropertyEditorUIEvent : IParamPropertyEditorUIEvent
	{
		event EventHandler ALWaveformResourceEditInvoked;
	}
}
