using System;
using System.ComponentModel;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Applications.Container;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.GuiModels.Terminal;
using Agilent.B1500.Nls;
using System.Windows.Forms;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
    /// <summary>
    /// Class of test param editor collection.
    /// </summary>
    public partial class TestParamEditorCollection : ParamEditorCollection,
                                                     IApplicationTestParamEditorCollectionUI
    {
        #region Definition of Event

        /// <summary>
        /// Occurs when the call back function of context menu for editor corrections is called.
        /// </summary>
        private event EditMenuChangeRequestEventHandler editMenuChangeRequest;
        #endregion

        /// <summary>
        /// Stays null until AddPluginValueFieldProviders is called; the value is handed to each
        /// editor created afterwards.
        /// </summary>
        private IObjectGuiMediatorProvider[] pluginValueFieldProviders;

        /// <summary>
        /// Null when no editor is selected; set only by SelectSingleEditor.
        /// </summary>
        private IApplicationTestParamEditorUI currentEditor;

        #region Constructors

        /// <summary>
        /// Default constructor 
        /// </summary>
        public TestParamEditorCollection()
        {
            this.InitializeComponent();
            this.currentEditor = null;
            this.pluginValueFieldProviders = null;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Occurs when the call back function of context menu for editor corrections is called.
        /// </summary>
        public event EditMenuChangeRequestEventHandler EditMenuChangeRequest
        {
            // Handlers are kept in a private field so that each editor's menu requests can be
            // passed to them with the same list and menu arguments.
            add
            {
                this.editMenuChangeRequest += value;
            }

            remove
            {
                this.editMenuChangeRequest -= value;
            }
        }

        #endregion

        #region Indexers

        /// <summary>
        /// Gets an item of this collection.
        /// </summary>
        /// <param name="index">Index of the item to get.</param>
        public IApplicationTestParamEditorUI this[int index]
        {
            get
            {
                // Casts the child control at the index, so it throws if that control does not
                // implement IApplicationTestParamEditorUI and throws ArgumentOutOfRangeException
                // for an index outside the control list.
                return (IApplicationTestParamEditorUI)this.Controls[index];
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds param editor.
        /// </summary>
        /// <param name="argProxy">Proxy.</param>
        /// <returns>Index of the added param editor.</returns>
        public override int AddEditor(ParamProxy argProxy)
        {
            if (argProxy == null)
            {
                throw new ArgumentNullException("argProxy");
            }
            // Only ApplicationTestParamProxy is accepted, because the editor's Proxy property
            // takes that type; any other ParamProxy is rejected here instead of becoming null
            // after the cast below.
            if (!(argProxy is ApplicationTestParamProxy))
            {
                throw new System.ArgumentException("argProxy");
            }

            // The providers passed here are whatever AddPluginValueFieldProviders last stored, so
            // that call must come before AddEditor for the editor to receive them; editors added
            // earlier keep the value they were built with, which may be null.
            TestParamEditor newEditor = new TestParamEditor(this.pluginValueFieldProviders);

            newEditor.Proxy = argProxy as ApplicationTestParamProxy;

            // Each editor's events are routed to this panel's handlers so that subscribers attach
            // once to the panel instead of to every editor.
            newEditor.Item_Clicked += new ParamEditEventHandler(editor_Item_Clicked);
            newEditor.Type_Changed += new ParamEditEventHandler(editor_Type_Changed);
            newEditor.Ext_Entered += new ParamEditEventHandler(editor_Ext_Entered);
            newEditor.Align_Entered += new ParamEditEventHandler(editor_Align_Entered);
            newEditor.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(this.newEditor_EditMenuChangeRequest);

            // Leaves room for the vertical scroll bar so the editor fits inside the panel;
            // OnResize applies the same width rule to every editor later.
            newEditor.Width = this.Width - ParamEditorCollection.marginOfScrollBar;

            this.Controls.Add(newEditor);

            // The returned index is taken from the editor after it has been added to the panel.
            return newEditor.Index;
        }

        /// <summary>
        ///This method is for the call back function of the context menu for ext and the context menu for align.
        /// This method fires indirectly the event "EditMenuChangeRequest".
        /// </summary>>
        private void newEditor_EditMenuChangeRequest(int[] list, IEditMenu menu)
        {
            // With no subscriber, a menu request from an editor is dropped silently.
            if (this.editMenuChangeRequest != null)
            {
                this.editMenuChangeRequest(list, menu);
            }
        }

        /// <summary>
        /// Select single editor.
        /// </summary>
        /// <param name="index">Index of the editor.</param>
        public void SelectSingleEditor(int index)
        {
            // Cleared first so that an index matching no editor, such as -1 or one past the end,
            // leaves every editor unselected and CurrentEditor null.
            this.currentEditor = null;
            for (int i = 0; i < this.Count; i++)
            {
                if (i == index)
                {
                    this[i].Selected = true;
                    this.currentEditor = this[i];

                }
                else
                {
                    this[i].Selected = false;
                }
            }
        }

        /// <summary>
        /// Called when the "OnResize" event occurs.
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnResize(EventArgs e)
        {
            // The foreach casts every child control to TestParamEditor, so any other control type
            // added to this panel makes the resize throw an InvalidCastException.
            foreach (TestParamEditor editor in this.Controls)
            {
                editor.Width = this.Width - ParamEditorCollection.marginOfScrollBar;
            }
            // The widths are set before the base handler runs, so layout and Resize subscribers
            // see editors that already match the new panel width.
            base.OnResize(e);
        }

        #endregion

        #region Events

        #region Editor

        #region Item_Clicked
        /// <summary>
        /// Occurs when the event "Item_Clicked" fires.
        /// </summary>
        public event ParamEditEventHandler Item_Clicked;

        /// <summary>
        /// Fires the event "Item_Clicked".
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected void OnItemClicked(ParamEditEventArgs e)
        {
            if (this.Item_Clicked != null)
            {
                Item_Clicked(this, e);
            }
        }

        /// <summary>
        /// This method is invoked when the event "Item_Clicked" occurs in an editor. 
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void editor_Item_Clicked(Object sender, ParamEditEventArgs e)
        {
            // Selection is updated before the event is passed on, so handlers of Item_Clicked
            // already see the clicked editor as CurrentEditor.
            this.SelectSingleEditor(this.IndexOf(e.Target));
            this.OnItemClicked(e);
        }
        #endregion

        #region Type_Changed
        /// <summary>
        /// Occurs when the event "Type_Changed" fires.
        /// </summary>
        public event ParamEditEventHandler Type_Changed;

        /// <summary>
        /// Fires the event "Type_Changed".
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected void OnTypeChanged(ParamEditEventArgs e)
        {
            if (this.Type_Changed != null)
            {
                Type_Changed(this, e);
            }
        }

        /// <summary>
        /// This method is invoked when the event "Type_Changed" occurs in an editor. 
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void editor_Type_Changed(Object sender, ParamEditEventArgs e)
        {
            // Passed on unchanged, with this panel as the sender instead of the editor.
            this.OnTypeChanged(e);
        }
        #endregion

        #region Ext_Entered
        /// <summary>
        /// Occurs when the event "Ext_Entered" fires.
        /// </summary>
        public event ParamEditEventHandler Ext_Entered;

        /// <summary>
        /// Fires the event "Ext_Entered".
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected void OnExtEntered(ParamEditEventArgs e)
        {
            if (this.Ext_Entered != null)
            {
                Ext_Entered(this, e);
            }
        }

        /// <summary>
        /// This method is invoked when the event "Ext_Entered" occurs in an editor. 
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void editor_Ext_Entered(Object sender, ParamEditEventArgs e)
        {
            this.OnExtEntered(e);
        }
        #endregion

        #region Align_Entered
        /// <summary>
        /// Occurs when the event "Align_Entered" occurs.
        /// </summary>
        public event ParamEditEventHandler Align_Entered;

        /// <summary>
        /// Fires the event "Align_Entered".
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected void OnAlignEntered(ParamEditEventArgs e)
        {
            if (this.Align_Entered != null)
            {
                Align_Entered(this, e);
            }
        }

        /// <summary>
        /// This method is invoked when the event "Align_Entered" occurs in an editor. 
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void editor_Align_Entered(Object sender, ParamEditEventArgs e)
        {
            this.OnAlignEntered(e);
        }
        #endregion

        #endregion

        #endregion

        #region IApplicationTestParamEditorCollectionUI Members

        /// <summary>
        /// Null until an editor is selected, and again after a selection with an index that matches
        /// no editor.
        /// </summary>
        public IApplicationTestParamEditorUI CurrentEditor
        {
            get { return this.currentEditor; }
        }

        public FieldLocations FieldLocations
        {
            get
            {
                if (this.Count > 0)
                {
                    return this[0].FieldLocations;
                }
                // Used only while the panel holds no editors; once any editor exists, its own
                // field locations are returned instead.
                return new FieldLocations(23, 127, 215, 385, 675, 713, 773, 833, 896);
            }
        }

        #endregion

        /// <summary>
        /// Replaces the stored providers; editors that already exist are not updated.
        /// </summary>
        public void AddPluginValueFieldProviders(IObjectGuiMediatorProvider[] argPluginValueFieldProviders)
        {
            pluginValueFieldProviders = argPluginValueFieldProviders;
        }
    }
}
