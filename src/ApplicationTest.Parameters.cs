/*
 * Provides Windows Forms editing for a list of output-parameter allocations, shown as one row per
 * allocation. AnalysisParamCollectionEditController keeps the allocation set and the editor
 * collection in step by index: it rebuilds rows in Synchronize, and it handles the add, delete and
 * up/down requests from the setup UI by changing both lists the same way. Each AnalysisParamEditor
 * row edits the name, unit and description of one allocation through the bound proxies of an
 * AnalysisParamProxy. A click or focus on a row passes to the collection, which makes that row the
 * single selection, and then to the controller, which sets the enabled state of the buttons. The
 * itemizer and messenger are passed down from the controller to the three fields of every row.
 */
namespace Agilent.B1500.Test.Creation.ApplicationTest
{
  using System;

  using Agilent.B1500.DataModels;
  using Agilent.B1500.GuiModels;
  using Agilent.B1500.GuiModels.Composition;

  using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

  public class AnalysisParamCollectionEditController : ParamCollectionEditController, IItemizing, IMessaging
  {
    #region Construction
    /// <summary>
    /// The definitions go to the base constructor, and the gui's add, delete and sort requests are
    /// wired to this controller. The closing Synchronize builds one editor row per definition, so
    /// rows exist as soon as construction ends.
    /// </summary>
    public AnalysisParamCollectionEditController(IOutputParameterAllocationSet definitions, IAnalysisParamSetupBaseUI gui)
      : base(new object[] { definitions })
    {
      if (definitions == null || gui == null)
        throw new ArgumentNullException();
      this.definitions = definitions;
      this.gui = gui;
      this.gui.AddItem += AddItem;
      this.gui.DeleteItem += DeleteItem;
      this.gui.SortItem += SortItem;
      this.editors = this.gui.Editors;
      (this.editors as IParamEditorUIEvent).Item_Clicked += HandleItemSelected;
      this.itemizer = new ItemizerBase();
      this.messenger = new MessageDialog();
      Synchronize();
    }
    #endregion
    
    #region IItemizing メンバ
    /// <summary>
    /// Existing editors receive the argument as given, even when it is null. The field falls back
    /// to a new ItemizerBase, so rows created later by Synchronize or AddItem always get a non-null
    /// itemizer.
    /// </summary>
    public void SetItemizer( IItemizer itemizer)
    {
      foreach (IItemizing editor in this.editors)
        editor.SetItemizer(itemizer);
      this.itemizer = itemizer == null ? new ItemizerBase() : itemizer;
    }
    #endregion

    #region IMessaging メンバ
    /// <summary>
    /// This follows the same pattern as SetItemizer: existing rows get the argument unchanged,
    /// while the stored messenger used for new rows is never null.
    /// </summary>
    public void SetMessenger(IMessenger messenger)
    {
      foreach (IMessaging editor in this.editors)
        editor.SetMessenger(messenger);
      this.messenger = messenger == null ? new MessageDialog() : messenger;
    }
    #endregion
    
    #region Operation
    public void LockCurrentSetup()
    {
      gui.Enabled = false;
    }

    public void UnlockCurrentSetup()
    {
      gui.Enabled = true;
    }
    #endregion

    #region Isochronal Execution Management
    public void Synchronize(IOutputParameterAllocationSet definitions)
    {
      if (definitions == null)
        throw new ArgumentNullException();
      // The assignment inside the array expression stores the new set in the field before it is
      // handed on. The following Synchronize therefore reads the new definitions.
      RenewAutoRefs(new object[] { this.definitions = definitions });
      Synchronize();
    }

    /// <summary>
    /// Editors that already exist are reused for the first min(count, editors) definitions, then
    /// rows are added or removed to match. For example, 5 definitions and 3 editors rebind 3 rows
    /// and add 2. 2 definitions and 4 editors rebind 2 rows and remove at index 2 until 2 rows
    /// remain. The pass ends with nothing selected.
    /// </summary>
    private void Synchronize()
    {
      int i = 0, count = definitions.Count;
      int maxcount = Math.Min(count, this.editors.Count);
      for (; i < maxcount; ++i)
      {
        this.editors[i].SetProxy(new AnalysisParamProxy(definitions[i]));
        this.editors[i].Selected = false;
      }
      if (i < count)
        for (; i < count; ++i)
        {
          int index = this.editors.Add(new AnalysisParamProxy(definitions[i]));
          this.editors[index].SetItemizer(itemizer);
          this.editors[index].SetMessenger(messenger);
        }
      else
        while (this.editors.Count > maxcount)
          this.editors.RemoveAt(i);
      this.gui.Add_Enabled = true;
      UpdateCollectionOperabilities(-1);
    }
    #endregion

    #region Methods of Relative Operations
    /// <summary>
    /// An index outside 0 to Count-1 (such as -1) disables Delete, Up and Down. With 3 rows, index
    /// 0 enables Down only, index 2 enables Up only, and a single row allows Delete but no move.
    /// </summary>
    private void UpdateCollectionOperabilities(int selected)
    {
      gui.Add_Enabled = true;
      if (selected < 0 || selected >= this.editors.Count)
      {
        gui.Delete_Enabled = false;
        gui.Up_Enabled = false;
        gui.Down_Enabled = false;
      }
      else
      {
        gui.Delete_Enabled = true;
        gui.Up_Enabled = this.editors.Count > 1 && selected > 0;
        gui.Down_Enabled = this.editors.Count > 1 && selected < (this.editors.Count - 1);
      }
    }
    #endregion

    #region HandleItemSelected
    /// <summary>Invoke properties after the selection of an item.</summary> 
    private void HandleItemSelected(object sender, ParamEditEventArgs e)
    {
      // IndexOf maps the clicked editor back to its row index, which then drives the button
      // states.
      UpdateCollectionOperabilities(this.editors.IndexOf(e.Target));
    }
    #endregion
    
    #region AddItem
    /// <summary>Invoke when the "Add"-button is clicked.</summary> 
    private void AddItem(object sender, ParamEditEventArgs e)
    {
      // definitions.Add() creates the new allocation that the new row is bound to. The row also
      // gets the controller's current itemizer and messenger and then takes focus.
      int index = this.editors.Add(new AnalysisParamProxy(definitions.Add()));
      this.editors[index].SetItemizer(itemizer);
      this.editors[index].SetMessenger(messenger);
      this.editors[index].Focus();
      UpdateCollectionOperabilities(index);
    }
    #endregion

    #region DeleteItem
    /// <summary>Invoke when the "Delete"-button is clicked.</summary> 
    private void DeleteItem(object sender, ParamEditEventArgs e)
    {
      // Only the first selected index is used.
      int[] indices = this.editors.SelectedIndices;
      if (indices.Length < 1)
        return;
      int selected = indices[0];
      // Focus moves to a neighbouring row before the selected row goes away: the previous row if
      // there is one, otherwise the next.
      if (selected > 0)
        this.editors[selected - 1].Focus();
      if (selected == 0 && this.editors.Count > 1)
        this.editors[selected + 1].Focus();
      // The definition is removed before the editor at the same index, so both lists stay aligned.
      definitions.Remove(definitions[selected]);
      this.editors.RemoveAt(selected);
      // The row that received focus becomes the selection. Deleting index 0 of 3 selects the new
      // index 0, and deleting index 2 of 3 selects 1. Deleting the only row gives -1, which
      // disables Delete, Up and Down.
      UpdateCollectionOperabilities(selected == 0 && this.editors.Count > 0 ? selected : selected - 1);
    }
    #endregion

    #region SortItem
    /// <summary>Invoke when the "Up"-/"Down"-button is clicked.</summary> 
    private void SortItem(object sender, ParamEditSortEventArgs e)
    {
      int[] indices = this.editors.SelectedIndices;
      if (indices.Length < 1)
        return;
      int selected = indices[0];
      // Up at the first row or Down at the last row does nothing. Otherwise the definition moves
      // by one, the editor moves to the same new index, and the selection follows the item.
      if (e.Direction == ParamEditorDirection.Up && selected > 0)
      {
        this.definitions.Move(this.definitions[selected], -1);
        this.editors.MoveTo(selected, selected - 1);
        UpdateCollectionOperabilities(selected - 1);
      }
      else if (e.Direction == ParamEditorDirection.Down && selected < (this.editors.Count - 1))
      {
        this.definitions.Move(this.definitions[selected], 1);
        this.editors.MoveTo(selected, selected + 1);
        UpdateCollectionOperabilities(selected + 1);
      }
    }
    #endregion

    /// <summary>
    /// The editors stay parallel to this set, so editors[i] always edits definitions[i].
    /// </summary>
    private IOutputParameterAllocationSet definitions;
    private IAnalysisParamSetupBaseUI gui;
    private IAnalysisParamEditorCollection editors;

    /// <summary>
    /// After construction these two fields are never null, because the constructor and both setters
    /// substitute defaults.
    /// </summary>
    private IItemizer itemizer;
    private IMessenger messenger;

  }

  public class AnalysisParamEditor : ParamEditor, IAnalysisParamEditor
  {
    #region Construction
    public AnalysisParamEditor()
    {
      // InitializeComponent creates radioButton_Selected, so it must run before the Click
      // subscription on the next line.
      InitializeComponent();
      this.radioButton_Selected.Click += HandleSelectionClicked;
    }

    public AnalysisParamEditor( AnalysisParamProxy proxy )
      : this()
    {
      // These three assignments bind each field's coordinator to the matching proxy of the same
      // allocation.
      NameProxy = proxy.NameProxy;
      UnitProxy = proxy.UnitProxy;
      DefinitionProxy = proxy.DescriptionProxy;
    }
    #endregion

    #region IAnalysisEditorManipulator メンバ
    public IStringProxy NameProxy
    {
      set { this.textBox_Name.Coordinator.Proxy = value; }
      get { return this.textBox_Name.Coordinator.Proxy; }
    }

    public IDescriptorProxy UnitProxy
    {
      set { this.comboBox_Unit.Coordinator.Proxy = value; }
      get { return this.comboBox_Unit.Coordinator.Proxy; }
    }

    public IStringProxy DefinitionProxy
    {
      set { this.textBox_Definition.Coordinator.Proxy = value; }
      get { return this.textBox_Definition.Coordinator.Proxy; }
    }

    /// <summary>
    /// The row's selection state is the radio button's Checked state. Each row is its own
    /// container, so the collection, not Windows Forms grouping, keeps only one row checked.
    /// </summary>
    public override bool Selected
    {
      set { this.radioButton_Selected.Checked = value; }
      get { return this.radioButton_Selected.Checked; }
    }

    public void SetProxy(AnalysisParamProxy proxy)
    {
      // A null proxy is rejected before any field is rebound, so a row is never left partly bound.
      if (proxy == null)
        throw new ArgumentNullException();
      NameProxy = proxy.NameProxy;
      UnitProxy = proxy.UnitProxy;
      DefinitionProxy = proxy.DescriptionProxy;
    }

    public void SetItemizer(IItemizer itemizer)
    {
      this.textBox_Name.Coordinator.Itemizer = itemizer;
      this.comboBox_Unit.Coordinator.Itemizer = itemizer;
      this.textBox_Definition.Coordinator.Itemizer = itemizer;
    }

    public void SetMessenger(IMessenger messenger)
    {
      this.textBox_Name.Coordinator.Messenger = messenger;
      this.comboBox_Unit.Coordinator.Messenger = messenger;
      this.textBox_Definition.Coordinator.Messenger = messenger;
    }
    #endregion

    #region HandleSelectionClicked
    /// <summary>Invoke properties after the click of selection radio button.</summary> 
    void HandleSelectionClicked(object sender, EventArgs e)
    {
      // Clicking the radio button reports this editor as the event target through OnItemClicked.
      OnItemClicked(new ParamEditEventArgs(this));
    }
    #endregion

    #region editor_Enter
    /// <summary>Invoke properties after the focus is switched to another editor.</summary> 
    private void editor_Enter(object sender, EventArgs e)
    {
      // All three fields are wired to this handler in InitializeComponent, so tabbing or clicking
      // into any field selects the row, just like the radio button does.
      OnItemClicked(new ParamEditEventArgs(this));
    }
    #endregion

    #region Disposing
    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if ( disposing && (components != null) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }
    #endregion

    #region Designer generated code
    /// <summary>
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
      this.textBox_Definition = new Agilent.B1500.GuiModels.TextBoxStringField();
      this.comboBox_Unit = new Agilent.B1500.GuiModels.ComboBoxDescriptorField();
      this.textBox_Name = new Agilent.B1500.GuiModels.TextBoxStringField();
      this.radioButton_Selected = new System.Windows.Forms.RadioButton();
      this.SuspendLayout();
      // 
      // textBox_Definition
      // 
      this.textBox_Definition.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.textBox_Definition.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBox_Definition.Location = new System.Drawing.Point(266, 3);
      this.textBox_Definition.Name = "textBox_Definition";
      this.textBox_Definition.ReadOnly = false;
      this.textBox_Definition.Size = new System.Drawing.Size(312, 22);
      this.textBox_Definition.TabIndex = 4;
      this.textBox_Definition.Enter += new System.EventHandler(this.editor_Enter);
      // 
      // comboBox_Unit
      // 
      this.comboBox_Unit.DrawMode = System.Windows.Forms.DrawMode.Normal;
      this.comboBox_Unit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.comboBox_Unit.Items = new object[0];
      this.comboBox_Unit.Location = new System.Drawing.Point(178, 3);
      this.comboBox_Unit.Name = "comboBox_Unit";
      this.comboBox_Unit.SelectedIndex = -1;
      this.comboBox_Unit.SelectionLength = 0;
      this.comboBox_Unit.SelectionOnly = false;
      this.comboBox_Unit.SelectionStart = 0;
      this.comboBox_Unit.Size = new System.Drawing.Size(88, 22);
      this.comboBox_Unit.TabIndex = 3;
      this.comboBox_Unit.Enter += new System.EventHandler(this.editor_Enter);
      // 
      // textBox_Name
      // 
      this.textBox_Name.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.textBox_Name.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBox_Name.Location = new System.Drawing.Point(56, 3);
      this.textBox_Name.Name = "textBox_Name";
      this.textBox_Name.ReadOnly = false;
      this.textBox_Name.Size = new System.Drawing.Size(122, 22);
      this.textBox_Name.TabIndex = 2;
      this.textBox_Name.Enter += new System.EventHandler(this.editor_Enter);
      // 
      // radioButton_Selected
      // 
      this.radioButton_Selected.Font = new System.Drawing.Font("MS UI Gothic", 11.25F);
      this.radioButton_Selected.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.radioButton_Selected.Location = new System.Drawing.Point(28, 3);
      this.radioButton_Selected.Name = "radioButton_Selected";
      this.radioButton_Selected.Size = new System.Drawing.Size(22, 21);
      this.radioButton_Selected.TabIndex = 1;
      this.radioButton_Selected.TabStop = true;
      // 
      // AnalysisParamEditor
      // 
      this.Controls.Add(this.textBox_Definition);
      this.Controls.Add(this.comboBox_Unit);
      this.Controls.Add(this.textBox_Name);
      this.Controls.Add(this.radioButton_Selected);
      this.Name = "AnalysisParamEditor";
      this.Size = new System.Drawing.Size(584, 26);
      this.ResumeLayout(false);
    }
    #endregion
    
    private System.Windows.Forms.RadioButton radioButton_Selected;
    private System.ComponentModel.IContainer components;
    private Agilent.B1500.GuiModels.TextBoxStringField textBox_Definition;
    private Agilent.B1500.GuiModels.ComboBoxDescriptorField comboBox_Unit;
    private Agilent.B1500.GuiModels.TextBoxStringField textBox_Name;
  }

  public class AnalysisParamEditorCollection : ParamEditorCollection, IAnalysisParamEditorCollection
  {
    #region Construction
    public AnalysisParamEditorCollection()
    {
      InitializeComponent();
      // Fallback is registered from the start, so itemClicked has a target even when nobody has
      // subscribed yet.
      this.itemClicked = new ParamEditEventHandler(Fallback);
    }
    #endregion

    #region IAnalysisParamEditorCollection member
    /// <summary>
    /// The cast assumes every child control is an editor. AddEditor adds only AnalysisParamEditor
    /// instances.
    /// </summary>
    public new IAnalysisParamEditor this[int index]
    {
      get { return (IAnalysisParamEditor)(this.Controls[index]); }
    }
    #endregion

    #region AddEditor
    public override int AddEditor(ParamProxy proxy)
    {
      AnalysisParamEditor control = new AnalysisParamEditor();
      // A proxy of any other type becomes null here, and SetProxy then throws
      // ArgumentNullException.
      control.SetProxy(proxy as AnalysisParamProxy);
      control.Item_Clicked += HandleItemClicked;
      this.Controls.Add(control);
      return control.Index;
    }
    #endregion

    #region ParamEditEventHandler
    public event ParamEditEventHandler Item_Clicked
    {
      // Handlers are combined into the private itemClicked delegate. That delegate starts with
      // Fallback, so it is never null while Fallback stays registered.
      add { itemClicked = (ParamEditEventHandler)System.Delegate.Combine(itemClicked, value); }
      remove { itemClicked = (ParamEditEventHandler)System.Delegate.Remove(itemClicked, value); }
    }

    protected void OnItemClicked(ParamEditEventArgs e)
    {
      // No null check is needed here, because Fallback keeps the delegate populated.
      itemClicked(this, e);
    }

    private void HandleItemClicked(object sender, ParamEditEventArgs e)
    {
      // Only the sender stays checked and every other row is cleared, which gives a single
      // selection across the collection. The event is then forwarded to subscribers such as the
      // controller.
      foreach (AnalysisParamEditor editor in this.Controls)
        editor.Selected = editor.Equals(sender);
      OnItemClicked(e);
    }

    private static void Fallback(object sender, ParamEditEventArgs e) { }
    private event ParamEditEventHandler itemClicked;

    #region Disposing
    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if ( disposing && (components != null) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }
    #endregion

    #region Designer generated code
    /// <summary>
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // AnalysisParamEditorCollection
      // 
      this.Name = "AnalysisParamEditorCollection";
      this.ResumeLayout(false);
    }
    #endregion
    #endregion

    private System.ComponentModel.IContainer components;
  }


  public class AnalysisParamProxy : ParamProxy
  {
    #region Construction
    /// <summary>
    /// The allocation is passed to the base and kept so that every proxy reads and writes it
    /// directly. The three proxies are created lazily on first access.
    /// </summary>
    public AnalysisParamProxy(IOutputParameterAllocation setup)
      : base(new object[] { setup })
    {
      this.setup = setup;
      this.nameProxy = null;
      this.unitProxy = null;
      this.descriptionProxy = null;
    }
    #endregion

    #region IAnalysisParamProxy member
    public IStringProxy NameProxy
    {
      get
      {
        // The proxy is created once and cached, so every read of NameProxy returns the same
        // instance bound to setup.Name.
        if (nameProxy == null)
          nameProxy = new StringProxy(new StringProxy.SetValueMethod(SetNameValue),
                                      new StringProxy.GetValueMethod(GetNameValue),
                                      null, null, null);
        return nameProxy;
      }
    }
    private void SetNameValue(string value)
    {
      this.setup.Name = value;
    }
    private string GetNameValue()
    {
      return this.setup.Name;
    }

    public IDescriptorProxy UnitProxy
    {
      get
      {
        // This wires four of the five delegate slots: value get and set, free-text script and
        // enumeration. The fourth argument is null.
        if (unitProxy == null)
          unitProxy = new DescriptorProxy(new DescriptorProxy.SetValueMethod(SetUnitValue),
                                          new DescriptorProxy.GetValueMethod(GetUnitValue),
                                          new DescriptorProxy.SetScriptMethod(SetUnitScript),
                                          null,
                                          new DescriptorProxy.EnumeratingMethod(EnumUnit));
        return unitProxy;
      }
    }
    private void SetUnitValue( IDescriptor value )
    {
      // The descriptor's text is parsed back into a PhysicalUnit. GetUnitValue does the reverse by
      // wrapping the unit's ToString text.
      this.setup.Unit = PhysicalUnit.Parse(value.ToString());
    }
    private IDescriptor GetUnitValue(  )
    {
      return new Descriptor(this.setup.Unit.ToString());
    }
    private void SetUnitScript(string text)
    {
      // Script text becomes a UserDefinedPhysicalUnit rather than being parsed.
      this.setup.Unit = new UserDefinedPhysicalUnit(text);
    }
    private IDescriptorSet EnumUnit()
    {
      return GetUnitEnum();
    }
    private static IDescriptorSet GetUnitEnum( )
    {
      // The set is rebuilt on each call, with one Descriptor per entry of
      // PhysicalUnit.GetEnumeration, in that order.
      DescriptorSet itemset = new DescriptorSet();
      foreach (object o in PhysicalUnit.GetEnumeration())
        itemset.Add( new Descriptor(o.ToString()) );
      return itemset;
    }

    public IStringProxy DescriptionProxy
    {
      get
      {
        // This is created and cached like NameProxy, and is bound to setup.Description.
        if (descriptionProxy == null)
          descriptionProxy = new StringProxy(new StringProxy.SetValueMethod(SetDescriptionValue),
                                             new StringProxy.GetValueMethod(GetDescriptionValue),
                                             null, null, null);
        return descriptionProxy;
      }
    }
    private void SetDescriptionValue(string value)
    {
      this.setup.Description = value;
    }
    private string GetDescriptionValue()
    {
      return this.setup.Description;
    }
    #endregion

    private IOutputParameterAllocation setup;
    /// <summary>
    /// These fields stay null until the matching property is first read.
    /// </summary>
    private StringProxy nameProxy;
    private DescriptorProxy unitProxy;
    private StringProxy descriptionProxy;
  }
}
