/*
 * Shared pane that holds a scrolling collection of parameter editors under Name, Unit and
 * Description headings and exposes it through Editors. A hint label shows while the collection is
 * empty, is taken off the panel when an editor is added, and comes back when the last one leaves.
 */
namespace Agilent.B1500.Test.Creation.ApplicationTest {
  using System;
  using System.Windows.Forms;
  
  using Agilent.B1500.GuiModels.Composition;

  public partial class AnalysisParamSetupBaseUI
  : TitledParamCollectionEditPane
  , IAnalysisParamSetupBaseUI {
    public AnalysisParamSetupBaseUI() {
      this.InitializeComponent();
      this.editors.ControlAdded += new ControlEventHandler( this.HandleEditorAdded );
      this.editors.ControlRemoved += new ControlEventHandler( this.HandleEditorRemoved );
    }


    public IAnalysisParamEditorCollection Editors {
      get { return this.editors; }
    }


    private void HandleEditorAdded( Object sender, ControlEventArgs e ) {
      if ( e.Control is AnalysisParamEditor ) {
        basepanel.Controls.Remove( this.label_NoEntry );
      }
    }

    /// <summary>
    /// Runs on every removal. Once no editor is left, the hint is put back on top of the panel. The
    /// buttons are then reset so that only Add stays enabled.
    /// </summary>
    private void HandleEditorRemoved( Object sender, ControlEventArgs e ) {
      if ( this.editors.Count == 0 ) {
        basepanel.Controls.Add( this.label_NoEntry );
        basepanel.Controls.SetChildIndex( this.label_NoEntry, 0 );
      }

      this.Add_Enabled = true;
      this.Delete_Enabled = false;
      this.Up_Enabled = false;
      this.Down_Enabled = false;
    }
  }
}
