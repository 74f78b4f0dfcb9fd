/*
 * Connects an application test profile and its catalog to the editor pane. It builds a
 * TestProfileProxy for the bound text fields, shows the profile's icon path, and answers the
 * editor's icon requests by loading images into the profile's loader. Errors are reported through
 * a messenger, which is a MessageDialog until SetMessenger replaces it.
 */
using System;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.InterOpModels;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Mediator for an measurement/analysis property editor and measurement/analysis profile provide sharable informations as Itemizer.
	/// </summary>
	public class TestProfileEditorController : ParamEditController, IItemizing, IMessaging
	{
		#region  private
		private TestProfileProxy proxy;              
		private ITestProfileEditCoordinatorUI uiPane;
		private ITestProfileEditorUI uiEditor;
		private Methods.ApplicationTest.ServiceInterface.IApplicationTestProfile profile;
		private IMessenger messenger;
		#endregion

		public TestProfileEditorController(Methods.ApplicationTest.ServiceInterface.IApplicationTestProfile argProfile, ITestProfileEditCoordinatorUI argUIPane, Methods.ApplicationTest.ServiceInterface.IApplicationTestCatalog argCatalog):base(new object[]{argProfile, argCatalog})
		{
			// All three arguments are required; the exception carries no parameter name.
			if(argProfile == null || argCatalog == null || argUIPane == null)
				throw new ArgumentNullException();

			profile = argProfile;
			proxy = new TestProfileProxy(argProfile, argCatalog);
			uiPane = argUIPane;
			uiEditor = uiPane.Editor;
			uiEditor.Proxy = proxy;

			uiEditor.Icon = argProfile.IconLoader.Path;

			uiEditor.IconLoadRequested += new GuiModels.Applications.FileOp.EventHandler(IconLoad_Requested);

			messenger = new MessageDialog();
		}

		public void SetItemizer(IItemizer argItemizer)
		{
			uiEditor.SetItemizer(argItemizer);
		}

    /// <summary>
    /// Besides the editor's coordinators, this messenger also replaces the one used for icon load
    /// errors.
    /// </summary>
    public void SetMessenger(IMessenger argMessenger)
		{
			uiEditor.SetMessenger(argMessenger);
			messenger = argMessenger;
		}

		/// <summary>
		/// A non-empty path is loaded into the profile's loader, which is then stored back, and the
		/// editor text is updated only if Load did not throw. A null or empty path resets the
		/// profile to a new loader and clears the text through the editor's null-to-empty setter.
		/// </summary>
		private void IconLoad_Requested(object sender, GuiModels.Applications.FileOp.EventArgs e)
		{
			if(e.Path != null && e.Path != string.Empty)
			{
				try
				{
					RasterImageLoader loader = profile.IconLoader;

					loader.Load(e.Path);
					profile.IconLoader = loader;
					uiPane.Editor.Icon = e.Path;
				}
				catch(Nls.NlsException ex)
				{
					messenger.Notify(ex);
				}
				catch(Exception ex)
				{
					messenger.Notify(ex);
				}
			}
			else
			{
				profile.IconLoader = new RasterImageLoader();
				uiPane.Editor.Icon = e.Path;
			}
		}
	}
}
