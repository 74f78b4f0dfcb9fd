/*
 * Combines the manipulation, event, itemizing and messaging contracts of an arbitrary waveform
 * parameter property editor view, and adds its hosting control and a proxy.
 */
using System.Windows.Forms;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	public interface IALWaveformParamPropertyEditorUI : IALWaveformParamPropertyEditorUIManipulator, IALWaveformParamPropertyEditorUIEvent, IParamPropertyEditorUIEvent, IParamPropertyEditorUIManipulator, IItemizing, IMessaging
	{
		event EditMenuChangeRequestEventHandler EditMenuChangeRequest;

		/// <summary>
		/// Write-only, so implementers receive the proxy but callers cannot read it back.
		/// </summary>
		ALWaveformParamPropertyProxy Proxy
		{
			set;
		}

		UserControl Control
		{
			get;
		}
	}
}
