/*
 * Builds a parameter property editor on top of ParamPropertyEditor, restyling its inherited
 * basepanel and adding an Item_Clicked event that subclasses raise through OnItemClicked. The
 * proxy comparison answers false for every proxy, and the itemizer and messenger setters ignore
 * their arguments. Disposal releases the components container and then defers to the base class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.DataModels;
using Agilent.B1500.Nls;
using Agilent.B1500.InterOpModels;

namespace Agilent.B1500.Test.Creation.ApplicationTest {
    /// <summary>Default parameter property editor.</summary>
    public class DefaultParamPropertyEditor
        : ParamPropertyEditor
        , IParamPropertyEditorUIEvent, IParamPropertyEditorUIManipulator, IParamPropertyEditorUI {
        #region Event Declaration
        ParamEditEventHandler item_ClickedHandler;

        public event ParamEditEventHandler Item_Clicked {
            add {
                item_ClickedHandler += value;
            }
            remove {
                item_ClickedHandler -= value;
            }
        }

        /// <summary>
        /// When no handler is subscribed the delegate field is null and the call does nothing;
        /// otherwise every subscriber gets this editor as sender along with the given arguments.
        /// </summary>
        protected void OnItemClicked(ParamEditEventArgs e) {
            if (item_ClickedHandler != null) {
                item_ClickedHandler(this, e);
            }
        }
        #endregion

        #region IParamPropertyEditorUIManipulator Members

        /// <summary>
        /// Returns false for every argument, null included.
        /// </summary>
        public bool Equals(ParamProxy argProxy) {
            return false;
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

        #region Constructor

        public DefaultParamPropertyEditor() {
            // InitializeComponent uses the inherited basepanel, so basepanel must already be
            // non-null here; the base constructor has run before this body starts.
            InitializeComponent();
        }

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // basepanel
            // 
            this.basepanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Left
                        | System.Windows.Forms.AnchorStyles.Right;
            this.basepanel.AutoScroll = true;
            this.basepanel.BackColor = System.Drawing.Color.FromArgb(248, 247, 242);
            this.basepanel.BorderStyle = System.Windows.Forms.BorderStyle.None;

            this.Name = "DefaultParamPropertyEditor";
            this.ResumeLayout(false);
        }
        #endregion
        #region IDisposable Members
        private IContainer components = null;

        /// <summary>
        /// The components container is disposed only when disposing is true, while base.Dispose is
        /// called in both cases.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
