/*
 * Holds the parameter property editor UI passed to the constructor and hands it back through UI.
 * The itemizer and messenger setters accept their arguments without storing them, so the
 * controller keeps no state besides the UI.
 */
using System;

using Agilent.B1500.DataModels;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;
namespace Agilent.B1500.Test.Creation.ApplicationTest {
    /// <summary>Default parameter property edit controller.</summary>
    public class DefaultParamPropertyEditController
        : IParamPropertyEditController {

        #region Public Methods & Properties

        /// <summary>Gets the editor UI handled by this controller.</summary>
        public IParamPropertyEditorUI UI {
            get { return ui; }
        }

        #endregion

        #region IItemizing Members

        public void SetItemizer(IItemizer argItemizer) {
        }

        #endregion

        #region IMessaging Members

        public void SetMessenger(IMessenger argMessenger) {
        }

        #endregion

        #region Constructor / Destructor

        /// <summary>Constructor</summary>
        /// <param name="argUI">
        /// The editor UI.
        /// </param>
        public DefaultParamPropertyEditController(IParamPropertyEditorUI argUI) {
            // A null UI is rejected before any field is set, so the ui field always holds a
            // non-null editor once construction succeeds.
            if (argUI == null) {
                throw new ArgumentNullException();
            }

            ui = argUI;
        }
        #endregion

        #region PrivateFields

        /// <summary>
        /// Set only in the constructor, so UI returns the same editor for the controller's whole
        /// life.
        /// </summary>
        private IParamPropertyEditorUI ui;

        #endregion
    }
}
