/*
 * Edit pane for a DUT parameter collection that adds copy and paste, where callers set the enabled
 * flags and the pane raises copy, paste and edit menu events.
 */
using System;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	public interface IDUTParamCollectionEditPane : IApplicationTestParamsEditCoordinatorUI, IParamsEditCoordinatorUI
	{
		bool Copy_Enabled
		{
			get;
			set;
		}

		bool Paste_Enabled
		{
			get;
			set;
		}

		event EventHandler CopyItem;

		event EventHandler PasteItem;

		event EditMenuChangeRequestEventHandler EditMenuChangeRequest;
	}
}
