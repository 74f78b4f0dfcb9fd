/*
 * Lets the user edit the output channel list of an ALWaveform parameter in a dialog of rows, and
 * writes the result back into the parameter when the dialog closes. The property editor's button
 * event leads to Refresh, which builds a fresh dialog and a parallel list of row proxies from the
 * parameter's channel list, and then the dialog is shown. Add, delete, move and click events from
 * the dialog keep that row list and the dialog's items at the same indices, and set which buttons
 * are enabled. On closing, ReflectChannels checks the rows and rewrites the channel list to match
 * them; an error cancels the close, and Completing is raised either way.
 */
namespace Agilent.B1500.Test.Creation.ApplicationTest
{
    using System;
    using System.Collections;
    using System.ComponentModel;

    using Agilent.B1500.GuiModels;
    using Agilent.B1500.GuiModels.Composition;

    using Agilent.B1500.Nls;
    using Agilent.B1500.DataModels;
    using Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface;
    using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
    using Agilent.B1500.Test.Methods.ServiceInterface;
    
    public class ALWaveformParamPropertyEditController : IParamPropertyEditController,
                                                     IItemizing, IMessaging
    {
        /// <summary>
        /// Upper limit on rows: UpdateButtonEnabled disables Add once the dialog holds this many
        /// items.
        /// </summary>
        private const int MAX_CHANNELS = 10;
        private ALWaveformParamPropertyProxy proxy;
        private IALWaveformParamPropertyEditorUI gui;
        private IItemizer itemizer;
        private IMessenger messenger;
        /// <summary>
        /// Replaced by a new dialog on each Refresh and null until Refresh first runs.
        /// </summary>
        private ALWaveformResourceEditDialog editorDialog;
        /// <summary>
        /// Row proxies in the same order as the dialog's items; every add, remove and move is
        /// applied to both, so index i names the same row in each.
        /// </summary>
        private ParamProxyCollection proxies;

        /// <summary>
        /// Starts with the no-op Fallback subscribed, so HandleCompletion can raise the event
        /// without a null check.
        /// </summary>
        public event CancelEventHandler Completing = new CancelEventHandler(Fallback);


        // Constructor
        public ALWaveformParamPropertyEditController(ALWaveformParamPropertyProxy proxy,
                                        IALWaveformParamPropertyEditorUI gui)
        {
            // Both arguments are required; a null throws before any field is set.
            if (proxy == null || gui == null) {
                throw new ArgumentNullException();
            }
            this.proxy = proxy;
            this.gui = gui;
            this.gui.Proxy = this.proxy;

            // Only the concrete editor exposes the button event; for any other UI no button is
            // wired here.
            if (gui is ALWaveformParamPropertyEditor)
            {
                ((ALWaveformParamPropertyEditor)gui).ALWaveformResourceEditInvoked += new EventHandler(editor_ALWaveformResourceEditInvoked);
            }

           
            // Defaults, used until SetItemizer or SetMessenger replaces them.
            this.itemizer = new ItemizerBase();
            this.messenger = new MessageDialog();
        }

        /// <summary>
        /// The dialog is rebuilt before every showing, so each session starts from the parameter's
        /// current channel list.
        /// </summary>
        public void editor_ALWaveformResourceEditInvoked(object sender, System.EventArgs args)
        {
            this.Refresh();
            editorDialog.ShowDialog();
        }

        /// <summary>
        /// Empties the row list, then fills a new dialog with one row per channel in ChannelList,
        /// each row proxy built from that channel's descriptor. The dialog gets whichever itemizer
        /// and messenger are held at this moment.
        /// </summary>
        public void Refresh(){

            if (proxies == null) {
                proxies = new ParamProxyCollection();
            }
            else {
                proxies.Clear();
            }
            // A new dialog is created each time, and the handlers below are attached to that new
            // instance only; the previous one is released.
            if (editorDialog != null) editorDialog.Dispose();
            editorDialog = new ALWaveformResourceEditDialog();
            editorDialog.SetItemizer(itemizer);
            editorDialog.SetMessenger(messenger);

            for (int i = 0; i < this.proxy.ChannelList.Count; i++)
            {
                this.AddItem(new ALWaveformResourceProxy(proxy.ChannelList[i].Channel));
            }
            // -1 means no selection: Delete, Up and Down start disabled, and only Add depends on
            // the row count.
            UpdateButtonEnabled(-1);

            editorDialog.Item_Clicked += new ParamEditEventHandler(editorDialog_Item_Clicked);
            editorDialog.AddItem += new ParamEditEventHandler(editorDialog_AddItem);
            editorDialog.DeleteItem += new ParamEditEventHandler(editorDialog_DeleteItem);
            editorDialog.SortItem += new ParamEditSortEventHandler(editorDialog_SortItem);
            editorDialog.Closing += new CancelEventHandler(HandleCompletion);
           
        }


        /// <summary>
        /// Shows the dialog as it stands; the dialog exists only after Refresh has run.
        /// </summary>
        public void Invoke()
        {
            editorDialog.ShowDialog();
        }

        public ALWaveformParamPropertyProxy Proxy {
            get {
                return proxy;
            }
            // A null proxy hides the editor UI and clears its proxy; any other value shows the UI
            // and passes the proxy on.
            set {
                if (value != null) {
                    proxy = value;
                    gui.Visible = true;
                    gui.Proxy = value;
                }
                else {
                    proxy = null;
                    gui.Visible = false;
                    gui.Proxy = null;
                }
            }
        }

        public IALWaveformParamPropertyEditorUI UI {
            get {
                return gui;
            }
        }

        /// <summary>
        /// The dialog receives the new itemizer only at the next Refresh.
        /// </summary>
        public void SetItemizer(IItemizer itemizer) {
            this.itemizer = itemizer;
            gui.SetItemizer(itemizer);
        }

        /// <summary>
        /// The dialog receives the new messenger only at the next Refresh.
        /// </summary>
        public void SetMessenger(IMessenger messenger) {
            this.messenger = messenger;
            gui.SetMessenger(messenger);
        }

        #region IALWaveformParamPropertyEditController handlers
        
        /// <summary>
        /// Adds a row holding an empty resource proxy, as the dialog's Add button requests.
        /// </summary>
        private int AddItem()
        {
            return AddItem(new ALWaveformResourceProxy());
        }

        /// <summary>
        /// Appends to both lists; the returned index is the one the dialog assigns to the new item.
        /// </summary>
        private int AddItem(ALWaveformResourceProxy argProxy)
        {
            if (argProxy == null)
            {
                throw new ArgumentNullException();
            }

            
            // Updating ALWaveformParam trace set
            proxies.Add(argProxy);
            return editorDialog.Add(argProxy);
        }

        /// <summary>
        /// Removes the row at the same index from both lists; a negative index throws, and upper
        /// bounds are left to the collections.
        /// </summary>
        private void RemoveItem(int argIndex)
        {
            if (argIndex < 0)
            {
                throw new ArgumentOutOfRangeException();
            }

            proxies.RemoveAt(argIndex);
            editorDialog.RemoveAt(argIndex);
        }

        /// <summary>
        /// Sets the dialog buttons for the row at target, where -1 means none. With 3 rows and
        /// target 0, Delete is on, Up off, Down on (0 &lt; 2) and Add on; with target 2, Up is on
        /// and Down off. Add turns off once the count reaches MAX_CHANNELS.
        /// </summary>
        private void UpdateButtonEnabled(int target)
        {
            int count = editorDialog.Values.Count;

            editorDialog.Delete_Enabled = (target >= 0);
            editorDialog.Up_Enabled = (target >= 1 && count >= 2);
            editorDialog.Down_Enabled = (target >= 0 && target < count - 1 && count >= 2);
            editorDialog.Add_Enabled = (count < MAX_CHANNELS);

        }


        #endregion
        #region Event handlers
        /**
         *	Event handlers.
         *
         */
        private void editorDialog_Item_Clicked(object sender, ParamEditEventArgs e) {
          
            // When several rows are selected the buttons follow the first; when none is, they are
            // left unchanged.
            int[] selectedIndices = editorDialog.SelectedIndices;
            if (selectedIndices.Length == 0) {
                return;
            }
            
            UpdateButtonEnabled(selectedIndices[0]);
        }

        private void editorDialog_AddItem(object sender, ParamEditEventArgs e) {
           
            // The new row gets focus, and the buttons are set as if it were selected.
            int index = AddItem();
            ((IParamEditorUIManipulator)editorDialog.Values[index]).Focus();
            
            UpdateButtonEnabled(index);
        }

        private void editorDialog_DeleteItem(object sender, ParamEditEventArgs e) {
           
            int[] selectedIndices = editorDialog.SelectedIndices;
            if (selectedIndices.Length == 0) {
                return;
            }

            // Before anything is removed, focus moves to the row above the first selected one, or
            // to the row below when the first row is being deleted.
            int index = selectedIndices[0];
            if (index > 0) {
                ((IParamEditorUIManipulator)editorDialog[index-1]).Focus();
            }
            if (index == 0 && editorDialog.Count > 1) {
                ((IParamEditorUIManipulator)editorDialog[index+1]).Focus();
            }

            // Only the first index counts for focus and buttons; several indices are removed from
            // the last one down, so that no removal shifts an index still to come.
            for (int i = selectedIndices.Length - 1; i >= 0; i--) {
                RemoveItem(selectedIndices[i]);
            }
            // Whatever row now sits at index 0 gets focus once the removals are done.
            if (index == 0 && editorDialog.Count > 0) {
                ((IParamEditorUIManipulator)editorDialog[0]).Focus();
            }

            // Buttons follow the row above the deleted one, or row 0 if the first was deleted and
            // rows remain. Example: deleting index 2 of 4 rows gives target 1; deleting the only
            // row gives -1, leaving just Add enabled.
            UpdateButtonEnabled((index == 0 && editorDialog.Values.Count > 0) ? index : index-1);
        }

        private void editorDialog_SortItem(object sender, ParamEditSortEventArgs e) {
            
            // Only the first selected row is moved.
            int[] selectedIndices = editorDialog.Values.SelectedIndices;
            if (selectedIndices.Length < 1) {
                return;
            }

            int index = selectedIndices[0];
            // Up moves the row one place towards index 0, and any other direction moves it one
            // place away. No bound is checked here; UpdateButtonEnabled keeps Up off on the first
            // row and Down off on the last.
            int delta = e.Direction == ParamEditorDirection.Up ? -1 : 1;
            int nextIndex = index + delta;

            editorDialog.Values.MoveTo(index, nextIndex);
            // The row proxies are moved the same way, so both lists stay aligned.
            proxies.MoveTo(index, nextIndex);
            UpdateButtonEnabled(nextIndex);
        }

        /// <summary>
        /// Runs as the dialog closes. Any exception from ReflectChannels is shown through the
        /// messenger and sets Cancel, which keeps the dialog open. Completing is raised in every
        /// case with the same arguments, so its subscribers see the outcome and may set Cancel
        /// themselves.
        /// </summary>
        private void HandleCompletion(object sender, CancelEventArgs args) {
            try {
                // Parameter building.
                ReflectChannels();
            }
            catch (NlsException e) {
                messenger.Notify(e);
                args.Cancel = true;
            }
            catch (Exception e) {
                messenger.Notify(e);
                args.Cancel = true;
            }
            Completing(this, args);
        }

        /// <summary>
        /// Applies the rows to the parameter's channel list in stages. It validates the rows,
        /// brings missing names into the list, drops channels that no row started from, and then
        /// places and renames channels to match the rows in order. A failed check throws before the
        /// list is touched.
        /// </summary>
        private void ReflectChannels()
        {
            #region checking duplication
            // Each row needs a value, and no two rows may share one; each pair is compared once,
            // so n rows cost n(n-1)/2 comparisons.
            for (int i = 0; i < proxies.Count; ++i)
            {
                ALWaveformResourceProxy proxy_i = proxies[i] as ALWaveformResourceProxy;
                if (proxy_i.Value == null)
                    throw new EmptyAlwgChannelNameException();
                
                for (int j = i + 1; j < proxies.Count; ++j)
                {
                    ALWaveformResourceProxy proxy_j = proxies[j] as ALWaveformResourceProxy;
                    if (proxy_i.Value.Equals(proxy_j.Value))
                        throw new DuplicateNameException(proxy_i.Value.Name);
                }
            }
            #endregion

            #region keeping trace of ALWaveform obj.
            // delete the fragment from ALWaveform
            // empty channel list is invalid.
            bool isUsefulFirst = false;
            // When the list is empty, the first missing value is added so that later rows have an
            // entry at index 0 to work with; that entry is removed again after the loop. Otherwise
            // a missing value is passed through Rename on the first channel and straight back.
            for (int i = 0; i < proxies.Count; ++i)
            {
                ALWaveformResourceProxy proxy = proxies[i] as ALWaveformResourceProxy;
                if (!(this.proxy.ChannelList.Contains(proxy.Value)))
                {
                    if (this.proxy.ChannelList.Count == 0)
                    {
                        this.proxy.ChannelList.Add(proxy.Value);
                        isUsefulFirst = true;
                    }
                    else
                    {
                        IResourceDescriptor tmp = this.proxy.ChannelList[0].Channel;
                        this.proxy.ChannelList.Rename(tmp, proxy.Value);
                        this.proxy.ChannelList.Rename(proxy.Value, tmp);
                    }
                }
            }
            if (isUsefulFirst)
            {
                this.proxy.ChannelList.RemoveAt(0);
            }

            // delete depreciated fragment from ALWaveform
            for (int i = this.proxy.ChannelList.Count - 1; i >= 0; --i)
            {
                // Channels are visited from the end, so removing one does not shift those still to
                // be checked. A channel is kept only if some row's OriginalValue equals it; rows
                // added in this session have no OriginalValue and keep nothing.
                IResourceDescriptor channelDesc = this.proxy.ChannelList[i].Channel;
                bool isUseful = false;
                for (int j = 0; j < proxies.Count; ++j)
                {
                    ALWaveformResourceProxy proxy = proxies[j] as ALWaveformResourceProxy;
                    IResourceDescriptor proxyDesc = proxy.OriginalValue;
                    if (proxyDesc == null)
                        continue;

                    if (proxyDesc.Equals(channelDesc))
                    {
                        isUseful = true;
                        break;
                    }
                }
                if (!isUseful)
                {
                    this.proxy.ChannelList.RemoveAt(this.proxy.ChannelList.IndexOf(channelDesc));
                }
            }
            #endregion

            #region handling name exchange problem
            // Each row's channel is first moved to the row's index and given a temporary name; for
            // a new row, a temporary entry is inserted there instead. Only then are all
            // temporaries renamed to the rows' values. Example: rows [B from A, A from B] give
            // A→tmp1 and B→tmp2, then tmp1→B and tmp2→A, so no two channels share a name mid-swap.
            // The duplicate check above keeps the final names distinct.
            Hashtable table = new Hashtable();
            for (int i = 0; i < proxies.Count; ++i)
            {
                ALWaveformResourceProxy proxy = proxies[i] as ALWaveformResourceProxy;
                IResourceDescriptor newDesc = proxy.Value;
                IResourceDescriptor desc = proxy.OriginalValue;
                // The dash-free text of a new GUID gives each row its own temporary name.
                IResourceDescriptor tmpDesc = new VoidResourceDescriptor("tmp" + System.Guid.NewGuid().ToString().Replace("-",""));
                if (desc != null)
                {
                    int index = this.proxy.ChannelList.IndexOf(desc);
                    if (index != i)
                    {
                        this.proxy.ChannelList.MoveTo(index, i);
                    }
                    this.proxy.ChannelList.Rename(desc, tmpDesc);
                }
                else
                {
                    this.proxy.ChannelList.Add(tmpDesc);
                    this.proxy.ChannelList.MoveTo(this.proxy.ChannelList.Count - 1, i);
                }
                table.Add(tmpDesc, newDesc);
            }
            foreach (DictionaryEntry de in table)
            {
                IResourceDescriptor tmpDesc = de.Key as IResourceDescriptor;
                IResourceDescriptor newDesc = de.Value as IResourceDescriptor;

                this.proxy.ChannelList.Rename(tmpDesc, newDesc);
            }

            #endregion
        }

        #endregion

        /// <summary>
        /// No-op default subscriber for Completing.
        /// </summary>
        static private void Fallback(object sender, CancelEventArgs args) {
        }
    }
}
