/*
 * Coordinates editing of waveform resources by exposing the editor collection, its hosting
 * control, and a cancellable Closing event whose handlers can stop the close.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	public interface IALWaveformResourceEditCoordinatorUI : IParamsEditCoordinatorUI
	{
		event CancelEventHandler Closing;

		IALWaveformResourceEditorCollectionUI Values
		{
			get;
		}

		Control Control
		{
			get;
		}
	}
}
