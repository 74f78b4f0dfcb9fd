/*
 * Binds an analysis definition to the parameter dialog. One edit controller is built for the
 * definition's vectors and one for its scalars, each paired with the matching pane of the form.
 * Itemizer, messenger and lock calls are passed on to both controllers. When the dialog tries to
 * close, the definition is verified, and an NlsException keeps the dialog open.
 */
namespace Agilent.B1500.Test.Creation.ApplicationTest {
  using System;
  using System.ComponentModel;
  using System.Windows.Forms;

  using Agilent.B1500.InterOpModels;
  using Agilent.B1500.Nls;

  using Agilent.B1500.GuiModels;

  using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

  public class AnalysisParamSetupFormEditor : SingleAutoRefHolder, IItemizing, IMessaging {
    AnalysisParamSetupForm form;
    AnalysisParamCollectionEditController vectorController;
    AnalysisParamCollectionEditController scalarController;

    IAnalysisDefinition abs;
    IItemizer itemizer;
    IMessenger messenger;

    /// <summary>
    /// AnalysisParamSetupFormEditorクラスのインスタンスを作成します。
    /// </summary>
    public AnalysisParamSetupFormEditor ( IAnalysisDefinition abs ) : base ( abs ) {
      if ( abs == null ) throw new ArgumentNullException();
      
      this.abs = abs;
      form = new AnalysisParamSetupForm();
      // Subscribed before the form can be shown, so every close attempt runs Complete.
      form.Completing += new CancelEventHandler ( Complete );
      vectorController = new AnalysisParamCollectionEditController ( abs.Vectors, form.VectorSetupUI );
      scalarController = new AnalysisParamCollectionEditController ( abs.Scalars, form.ScalarSetupUI );
      itemizer = new ItemizerBase();
      // Default messenger until SetMessenger replaces it; Complete reports through whichever one
      // is current.
      messenger = new GuiModels.MessageDialog();
    }

    /// <summary>
    /// Only the controllers are resynchronized with the given definition; the definition stored at
    /// construction, which Complete verifies, stays as it was.
    /// </summary>
    public void Refresh ( IAnalysisDefinition abs )
    {
      vectorController.Synchronize ( abs.Vectors );
      scalarController.Synchronize ( abs.Scalars );
    }

    public void ShowForm()
    {
      this.form.ShowDialog();
    }

    #region IItemizing メンバ

    /// <summary>
    /// Only the controllers receive this itemizer; the itemizer field keeps the ItemizerBase
    /// created in the constructor.
    /// </summary>
    public void SetItemizer(IItemizer itemizer)
    {
      this.vectorController.SetItemizer( itemizer );
      this.scalarController.SetItemizer( itemizer );
    }

    #endregion

    #region IMessaging メンバ

    public void SetMessenger(IMessenger messenger)
    {
      this.vectorController.SetMessenger( messenger );
      this.scalarController.SetMessenger( messenger );
      this.messenger = messenger;
    }

    #endregion

    public void LockCurrentSetup()
    {
      this.vectorController.LockCurrentSetup();
      this.scalarController.LockCurrentSetup();
    }

    public void UnlockCurrentSetup()
    {
      this.vectorController.UnlockCurrentSetup();
      this.scalarController.UnlockCurrentSetup();
    }


    /// <summary>
    /// Handles the form's Completing notice. An NlsException is reported and sets Cancel, so the
    /// dialog stays open for correction. Any other exception is reported but leaves Cancel false,
    /// so the dialog still closes.
    /// </summary>
    private void Complete ( object sender, CancelEventArgs args ) {
      try {
        this.abs.Verify();
      }
      catch ( NlsException e ) {
        this.messenger.Notify ( e );
        args.Cancel = true;
      }
      catch ( Exception e ) {
        this.messenger.Notify ( e );
      }
    }
  }
}
