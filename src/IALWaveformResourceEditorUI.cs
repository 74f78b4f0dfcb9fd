/*
 * Editor view for one waveform resource that combines manipulation and event contracts and is
 * given a write-only proxy.
 */
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	public interface IALWaveformResourceEditorUI : IALWaveformResourceEditorUIManipulator, IParamEditorUIManipulator, IALWaveformResourceEditorUIEvent, IParamEditorUIEvent
	{
		ALWaveformResourceProxy Proxy { set; }
	}
}
