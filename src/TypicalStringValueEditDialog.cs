/*
 * A modal form that shows one TypicalStringValueEditor row per value inside a scrolling panel and
 * turns button presses and row clicks into events for whoever holds it. The panel's ControlAdded
 * and ControlRemoved handlers stack the rows top to bottom. As a result, the panel's child order
 * is the row order and is the index used by every indexer, move and removal. A hint label sits on
 * the form only while the panel has no rows. Adding, deleting and moving data is left to event
 * subscribers; the form itself keeps layout, tab order and the single selected row.
 */
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.Test.Creation.ApplicationTest {
  public class TypicalStringValueEditDialog : ParamCollectionEditDialog, ITypicalStringValueEditCoordinatorUI, IParamsEditCoordinatorUI, ITypicalStringValueEditorCollectionUI, IParamEditorCollectionUI, IEnumerable, IItemizing, IMessaging {
    private IItemizer itemizer;
    private IMessenger messenger;
    /// <summary>
    /// Starts as a no-op so OnEditorAdded can raise it without a null check.
    /// </summary>
    private ParamEditEventHandler	editorAdded = Fallback;
    private static void Fallback(object sender, ParamEditEventArgs e) {}
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel basepanel;
    private System.Windows.Forms.Label label_NoEntry;
    private System.Windows.Forms.Button buttonClose;

    #region Construct
    /// <summary>
    /// The panel handlers are attached here so that every row added later gets laid out.
    /// </summary>
    public TypicalStringValueEditDialog() {
      InitializeComponent();
      basepanel.ControlAdded += new ControlEventHandler(basepanel_ControlAdded);
      basepanel.ControlRemoved += new ControlEventHandler(basepanel_ControlRemoved);
      itemizer = new ItemizerBase();
      messenger = new MessageDialog();
    }
    #endregion
    #region Get UI Objects
    /// <summary>
    /// The form is its own row collection; Values and Control both return this.
    /// </summary>
    public ITypicalStringValueEditorCollectionUI Values {
      get { return this; }
    }
    public Control Control {
      get { return this; }
    }
    /// <summary>
    /// Indexes the panel's children, which are the rows in display order.
    /// </summary>
    public ITypicalStringValueEditorUI this[int index] {
      get { return basepanel.Controls[index] as ITypicalStringValueEditorUI; }
    }
    IParamEditorUI IParamEditorCollectionUI.this[int index] {
      get { return basepanel.Controls[index] as IParamEditorUI; }
    }
    /// <summary>
    /// Callers reaching Controls through the collection interface get the panel's children, not the
    /// form's own Controls, which also hold the buttons and the hint label.
    /// </summary>
    Control.ControlCollection IParamEditorCollectionUI.Controls {
      get { return basepanel.Controls; }
    }
    #endregion
    #region Iterator
    public int Count {
      get {
        return Values.Controls.Count;
      }
    }
    /// <summary>
    /// Returns the ascending indices of rows whose radio button is checked, or an empty array, not
    /// null, when none is.
    /// </summary>
    public int[] SelectedIndices {
      get {
        ArrayList result = new ArrayList();
        for(int i = 0; i < basepanel.Controls.Count; i++) {
          if(this[i].Selected) result.Add(i);
        }
        return (int[])result.ToArray(typeof(int));
      }
    }
    #endregion
    #region Public methods
    /// <summary>
    /// Only rows created after this call receive the new itemizer.
    /// </summary>
    public void SetItemizer(IItemizer argItemizer) {
      itemizer = argItemizer;
    }
    public void SetMessenger(IMessenger argMessenger) {
      messenger = argMessenger;
    }
    #endregion
    #region Add / Remove editor
    int IParamEditorCollectionUI.Add(ParamProxy argProxy)
    {
      return base.Add(argProxy);
    }

    /// <summary>
    /// Only a TypicalStringValueProxy is accepted. Adding the editor to the panel runs
    /// basepanel_ControlAdded, which places the row below the last one and raises EditorAdded
    /// before this returns.
    /// </summary>
    public override int AddImpl(ParamProxy argProxy) {
      if(argProxy == null) throw new ArgumentNullException();
      if (!(argProxy is TypicalStringValueProxy)) throw new ArgumentException();
      TypicalStringValueEditor editor = new TypicalStringValueEditor();
      editor.SetItemizer(itemizer);
      editor.SetMessenger(messenger);
      editor.Proxy = argProxy as TypicalStringValueProxy;
      editor.Item_Clicked += new ParamEditEventHandler(editor_Item_Clicked);
      Values.Controls.Add(editor);
      return editor.Index;
    }

    public void Remove(IParamEditorUI argEditor) {
      if(argEditor == null) throw new ArgumentNullException();
      if(!(argEditor is ITypicalValueEditorUI)) throw new ArgumentException();
      RemoveAt(IndexOf(argEditor));
    }

    void IParamEditorCollectionUI.RemoveAt(int index)
    {
      base.RemoveAt(index);
    }

    /// <summary>
    /// Removing from the panel runs basepanel_ControlRemoved, which restacks the remaining rows or
    /// shows the hint label.
    /// </summary>
    public override void RemoveAtImpl(int argIndex) {
      if(argIndex < 0) throw new ArgumentOutOfRangeException();
      Control removed = Values.Controls[argIndex];
      Values.Controls.RemoveAt(argIndex);
      removed.Dispose();  // a row taken out of the panel is no longer disposed with the dialog
      return ;
    }

    void IParamEditorCollectionUI.MoveTo(int argSrcIndex, int argDstIndex)
    {
      base.MoveTo(argSrcIndex, argDstIndex);
    }

    /// <summary>
    /// Indices outside 0..Count-1 make this a silent no-op. SetChildIndex only changes order, so
    /// every row's Top is rebuilt from the scroll origin afterwards.
    /// </summary>
    public override void MoveToImpl(int argSrcIndex, int argDstIndex) {
      if(argSrcIndex < 0 || argSrcIndex >= Count || argDstIndex < 0 || argDstIndex >= Count) {
        return ;
      }
      Values.Controls.SetChildIndex(Values.Controls[argSrcIndex], argDstIndex);
      Control target = Values.Controls[argDstIndex];
      // AutoScrollPosition.Y is zero or negative when scrolled, so rows can start above the
      // visible area: scrolled by 64 with 32-pixel rows gives tops -64, -32 and 0.
      Values.Controls[0].Top = basepanel.AutoScrollPosition.Y;
      for(int i = 1; i < Values.Controls.Count; i++) {
        Values.Controls[i].Top = Values.Controls[i - 1].Top + Values.Controls[i - 1].Height;
      }
      int top = target.Location.Y;
      // Scrolls only when the moved row is partly or fully out of view. Example: top -32 while
      // scrolled by 64 sets the offset to 32, the row's place in the content, bringing it to the
      // top edge.
      if(top < 0 || (top + target.Height) >= basepanel.Bounds.Height) {
        Point location = basepanel.AutoScrollPosition;
        location.Y = top - location.Y;  // AutoScrollPosition reads negative and is set as a positive offset
        basepanel.AutoScrollPosition = location;
      }
      // Tab order is renumbered to match the new visual order.
      for(int i = 0; i < Values.Controls.Count; i++) {
        if(Values.Controls[i] is TypicalStringValueEditor) {
          IParamEditorUI editor = Values.Controls[i] as IParamEditorUI;
          if(editor != null) editor.Control.TabIndex = i;
        }
      }
      target.Focus();
    }
    public int IndexOf(IParamEditorUI argEditor) {
      return Values.Controls.IndexOf(argEditor.Control);
    }
    public bool Contains(IParamEditorUI argEditor) {
      return Values.Controls.Contains(argEditor.Control);
    }
    #endregion
    #region Iterator
    public IEnumerator GetEnumerator() {
      return Values.Controls.GetEnumerator();
    }
    #endregion
    #region Handling events
    public new event ParamEditEventHandler	EditorAdded { add { editorAdded += value; } remove { editorAdded -= value; } }

    private void OnEditorAdded(IParamEditorUI target) {
      editorAdded(this, new ParamEditEventArgs(target));
    }
    /// <summary>
    /// The rows' radio buttons do not uncheck one another, so single selection is kept here by
    /// checking only the clicked row. The click is then passed on through OnItemClicked.
    /// </summary>
    private void editor_Item_Clicked(object sender, ParamEditEventArgs target) {
      for(int i = 0; i < Count; i++) {
        this[i].Selected = (i == IndexOf(target.Target));
      }
      OnItemClicked(target);
    }
    /// <summary>
    /// The button events carry no index; subscribers read SelectedIndices themselves.
    /// </summary>
    override protected void button_Delete_Click(object sender, System.EventArgs e) {
      OnDeleteItem(new ParamEditEventArgs());
    }
    override protected void button_Up_Click(object sender, System.EventArgs e) {
      ParamEditSortEventArgs args = new ParamEditSortEventArgs();
      args.Direction = ParamEditSortEventArgs.DIRECTION.UP;
      OnSortItem(args);
    }
    override protected void button_Down_Click(object sender, System.EventArgs e) {
      ParamEditSortEventArgs args = new ParamEditSortEventArgs();
      args.Direction = ParamEditSortEventArgs.DIRECTION.DOWN;
      OnSortItem(args);
    }
    /// <summary>
    /// Any other control type throws. The new row is the last child, so it goes under row count-2:
    /// with rows at tops 0 and 32 and height 32, the third is placed at 64.
    /// </summary>
    private void basepanel_ControlAdded(object sender, ControlEventArgs e) {
      if(! (e.Control is TypicalStringValueEditor)) throw new ArgumentException("Invalid type of the component to be added.");
      // The hint label leaves the form as soon as any row exists.
      base.Controls.Remove(label_NoEntry);
      int count = Values.Count;
      if(count == 1) {
        e.Control.Location = new Point(0, 0);
      } else {
        e.Control.Location = new Point(0, (Values.Controls[count - 2].Top + Values.Controls[count - 2].Height));
      }
      OnEditorAdded(e.Control as IParamEditorUI);
    }
    /// <summary>
    /// With no rows left, the hint label returns at the front of the z-order. Otherwise rows are
    /// restacked from the scroll origin, so the removed row leaves no gap.
    /// </summary>
    private void basepanel_ControlRemoved(object sender, ControlEventArgs e) {
      if(Values.Count == 0) {
        base.Controls.Add(label_NoEntry);
        base.Controls.SetChildIndex(label_NoEntry, 0);
        return ;
      }
      Values.Controls[0].Top = basepanel.AutoScrollPosition.Y;
      for(int i = 1; i < Values.Count; i++) {
        Values.Controls[i].Top = Values.Controls[i - 1].Top + Values.Controls[i - 1].Height;
      }
    }
    #endregion

    /// <summary>
    /// Close raises Closing, where subscribers can read the rows and cancel.
    /// </summary>
    private void buttonClose_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// Disposes the designer container; rows still in the panel go with the form as its child
    /// controls.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.basepanel = new System.Windows.Forms.Panel();
      this.label_NoEntry = new System.Windows.Forms.Label();
      this.buttonClose = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // button_Add
      // 
      this.button_Add.BackColor = System.Drawing.SystemColors.Control;
      this.button_Add.Font = new System.Drawing.Font("Tahoma", 9F);
      this.button_Add.Location = new System.Drawing.Point(8, 6);
      this.button_Add.Size = new System.Drawing.Size(86, 24);
      this.button_Add.TabIndex = 1;
      this.button_Add.UseVisualStyleBackColor = false;
      // 
      // button_Delete
      // 
      this.button_Delete.BackColor = System.Drawing.SystemColors.Control;
      this.button_Delete.Font = new System.Drawing.Font("Tahoma", 9F);
      this.button_Delete.Location = new System.Drawing.Point(100, 6);
      this.button_Delete.Size = new System.Drawing.Size(86, 24);
      this.button_Delete.TabIndex = 2;
      this.button_Delete.UseVisualStyleBackColor = false;
      // 
      // button_Up
      // 
      this.button_Up.BackColor = System.Drawing.SystemColors.Control;
      this.button_Up.Font = new System.Drawing.Font("Tahoma", 9F);
      this.button_Up.Location = new System.Drawing.Point(192, 6);
      this.button_Up.Size = new System.Drawing.Size(86, 24);
      this.button_Up.TabIndex = 3;
      this.button_Up.UseVisualStyleBackColor = false;
      // 
      // button_Down
      // 
      this.button_Down.BackColor = System.Drawing.SystemColors.Control;
      this.button_Down.Font = new System.Drawing.Font("Tahoma", 9F);
      this.button_Down.Location = new System.Drawing.Point(284, 6);
      this.button_Down.Size = new System.Drawing.Size(86, 24);
      this.button_Down.TabIndex = 4;
      this.button_Down.UseVisualStyleBackColor = false;
      // 
      // basepanel
      // 
      this.basepanel.AutoScroll = true;
      this.basepanel.Location = new System.Drawing.Point(8, 41);
      this.basepanel.Name = "basepanel";
      this.basepanel.Size = new System.Drawing.Size(362, 331);
      this.basepanel.TabIndex = 21;
      // 
      // label_NoEntry
      // 
      this.label_NoEntry.Font = new System.Drawing.Font("Tahoma", 9.75F);
      this.label_NoEntry.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.label_NoEntry.Location = new System.Drawing.Point(57, 184);
      this.label_NoEntry.Name = "label_NoEntry";
      this.label_NoEntry.Size = new System.Drawing.Size(264, 39);
      this.label_NoEntry.TabIndex = 23;
      this.label_NoEntry.Text = "To add a Typical value, press the [Add] button in this area.";
      // 
      // buttonClose
      // 
      this.buttonClose.BackColor = System.Drawing.SystemColors.Control;
      this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonClose.Font = new System.Drawing.Font("Tahoma", 9F);
      this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.buttonClose.Location = new System.Drawing.Point(146, 379);
      this.buttonClose.Name = "buttonClose";
      this.buttonClose.Size = new System.Drawing.Size(86, 24);
      this.buttonClose.TabIndex = 101;
      this.buttonClose.Text = "Close";
      this.buttonClose.UseVisualStyleBackColor = false;
      this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
      // 
      // TypicalStringValueEditDialog
      // 
      this.AcceptButton = this.buttonClose;
      this.CancelButton = this.buttonClose;
      this.ClientSize = new System.Drawing.Size(378, 407);
      this.ControlBox = false;
      this.Controls.Add(this.buttonClose);
      this.Controls.Add(this.label_NoEntry);
      this.Controls.Add(this.basepanel);
      this.Name = "TypicalStringValueEditDialog";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Define Typical Values";
      this.Controls.SetChildIndex(this.button_Delete, 0);
      this.Controls.SetChildIndex(this.button_Add, 0);
      this.Controls.SetChildIndex(this.button_Down, 0);
      this.Controls.SetChildIndex(this.button_Up, 0);
      this.Controls.SetChildIndex(this.basepanel, 0);
      this.Controls.SetChildIndex(this.label_NoEntry, 0);
      this.Controls.SetChildIndex(this.buttonClose, 0);
      this.ResumeLayout(false);

    }

    #endregion
  }
}
