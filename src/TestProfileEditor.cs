/*
 * A WinForms control that edits a test profile's category, name, description and icon path. Name,
 * categories and description are bound to proxies through their field coordinators, and Proxy,
 * SetItemizer and SetMessenger pass shared objects into those coordinators. The icon text is never
 * edited directly: Browse or Clear raise IconLoadRequested with a chosen path or an empty string,
 * and the controller writes Icon back once the load is done. Enter and Leave on every child
 * control raise EditMenuChangeRequest with a menu state and an IEditMenu target. The IEditMenu
 * methods here act on the icon box or on whichever icon button has focus.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;
using System.IO;
using System.Drawing;
using System.Reflection;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.Nls;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// An user interface editor for measurement/analysis properties.
	/// </summary>
	public class TestProfileEditor : ParamEditor, ITestProfileEditorUI, IEditMenu
  {
    /// <summary>
    /// Backing field for TestNameChanged. The constructor adds Fallback to it, so the call in
    /// Coordinator_ValueChanged always has a handler to invoke.
    /// </summary>
    private event EventHandler onTestNameChanged;
    public event EventHandler TestNameChanged
    {
      add { onTestNameChanged += value; }
      remove { onTestNameChanged -= value; }
    }
    /// <summary>
    /// Raised directly, with no null check, by both icon buttons and by IEditMenu.Select. A
    /// listener must therefore be attached before those are used; TestProfileEditorController
    /// attaches one in its constructor.
    /// </summary>
    private event GuiModels.Applications.FileOp.EventHandler onIconLoadRequested;
    public event GuiModels.Applications.FileOp.EventHandler IconLoadRequested
    {
      add { onIconLoadRequested += value; }
      remove { onIconLoadRequested -= value; }
    }

    /// <summary>
    /// Raised only through changeMenu, and only while it has a subscriber.
    /// </summary>
    private event EditMenuChangeRequestEventHandler editMenuChangeRequest;
    public event EditMenuChangeRequestEventHandler EditMenuChangeRequest
    {
      add { editMenuChangeRequest += value; }
      remove { editMenuChangeRequest -= value; }
    }

    // for EditMenu
    private MenuStateList stateList = new MenuStateList();

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label label_Category;
    private System.Windows.Forms.Label label_TestName;
    private System.Windows.Forms.Label label_Icon;
    private System.Windows.Forms.Label label_Description;
    private System.Windows.Forms.Button button_IconBrowse;
    private TextBoxStringField textBox_TestName;
    private MultiLinedTextBoxStringField textBox_Description;
    private System.Windows.Forms.OpenFileDialog openFileDialog_Icon;
    private TextBoxDescriptorSetField textBox_Categories;
    private System.Windows.Forms.TextBox textBox_Icon;
    private System.Windows.Forms.Button button_IconClear;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private System.Windows.Forms.ToolStripMenuItem menuCut;
    private System.Windows.Forms.ToolStripMenuItem menuCopy;
    private System.Windows.Forms.ToolStripMenuItem menuPaste;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem menuClear;
    private System.Windows.Forms.ToolStripMenuItem menuSelectAll;

		/// <summary>
		/// InitializeComponent must run first, because it creates every control the following lines
		/// attach to, including the icon box's ContextMenuStrip.
		/// </summary>
		public TestProfileEditor():base()
		{
			InitializeComponent();
      onTestNameChanged += new EventHandler(Fallback);
      // Each change reported by the name field's coordinator is passed on as TestNameChanged, with
      // this editor as the sender.
      textBox_TestName.Coordinator.ValueChanged += new EventHandler(Coordinator_ValueChanged);
      this.textBox_Icon.ContextMenuStrip.Opening += new CancelEventHandler(ContextMenu_Popup);
      // Hooks focus tracking on the whole control tree that InitializeComponent built. Running it
      // a second time would attach every handler twice.
      this.setFocusCallbacks(this);
    }

    /// <summary>
    /// Like Categories, Icon and Description, this setter turns null into an empty string, so the
    /// field never receives a null text.
    /// </summary>
    public string TestName
    {
      get { return textBox_TestName.Text; }
      set { textBox_TestName.Text = value != null ? value : string.Empty; }
    }

    public string Categories
    {
      get { return textBox_Categories.Text; }
      set { textBox_Categories.Text = value != null ? value : string.Empty; }
    }

    /// <summary>
    /// Only the displayed path. Setting it loads no image; the controller sets it after a
    /// successful load, or after a clear.
    /// </summary>
    public string Icon
    {
      get { return textBox_Icon.Text; }
      set { textBox_Icon.Text = value != null ? value : string.Empty; }
    }

    public string Description
    {
      get { return textBox_Description.Text; }
      set { textBox_Description.Text = value != null ? value : string.Empty; }
    }

    /// <summary>
    /// Write-only and dereferenced at once, so the value must not be null. The icon has no proxy
    /// and is filled separately through Icon.
    /// </summary>
    public TestProfileProxy Proxy
    {
			set
			{
				textBox_TestName.Coordinator.Proxy = value.NameProxy;
				textBox_Categories.Coordinator.Proxy = value.CategoriesProxy;
				textBox_Description.Coordinator.Proxy = value.DescriptionProxy;
			}
    }

    /// <summary>
    /// All three bound fields share the same itemizer.
    /// </summary>
    public void SetItemizer(IItemizer argItemizer)
		{
			((ITextFieldCoordinator)textBox_TestName.Coordinator).Itemizer = argItemizer;
			((ITextFieldCoordinator)textBox_Categories.Coordinator).Itemizer = argItemizer;
			((ITextFieldCoordinator)textBox_Description.Coordinator).Itemizer = argItemizer;
		}

    /// <summary>
    /// Only the name and category coordinators receive the messenger; the description's coordinator
    /// is given none.
    /// </summary>
    public void SetMessenger(IMessenger argMessenger)
		{
			((ITextFieldCoordinator)textBox_TestName.Coordinator).Messenger = argMessenger;
			((ITextFieldCoordinator)textBox_Categories.Coordinator).Messenger = argMessenger;
		}

		/// <summary>
		/// Opens the dialog at the current icon's folder with its file name preselected. For
		/// example, "C:\Icons\a.bmp" gives FileName "a.bmp" and InitialDirectory "C:\Icons". An
		/// empty box starts in the default icon folder instead. On OK only the request is raised;
		/// the box shows the new path once a listener sets Icon.
		/// </summary>
		private void button_IconBrowse_Click(object sender, System.EventArgs e)
		{
            string iconPath = textBox_Icon.Text;
            
            if (iconPath != string.Empty)
            {
                openFileDialog_Icon.FileName = Path.GetFileName(iconPath);
                openFileDialog_Icon.InitialDirectory = Path.GetDirectoryName(iconPath);
            }
            else
            {
                openFileDialog_Icon.FileName = string.Empty;
                openFileDialog_Icon.InitialDirectory = GetDefaultIconPathName();
            }

            if (openFileDialog_Icon.ShowDialog() == DialogResult.OK)
			{
				onIconLoadRequested(this, new GuiModels.Applications.FileOp.EventArgs(openFileDialog_Icon.FileName));
			}
		}
		
		/// <summary>
		/// An empty path is the clear request; the controller answers by giving the profile a fresh
		/// loader and emptying Icon.
		/// </summary>
		private void button_IconClear_Click(object sender, System.EventArgs e)
		{
			onIconLoadRequested(this, new GuiModels.Applications.FileOp.EventArgs(string.Empty));
		}

    private void Coordinator_ValueChanged(object sender, System.EventArgs e)
    {
      onTestNameChanged(this, e);
    }

    /// <summary>
    /// Empty handler whose only role is to keep onTestNameChanged non-null.
    /// </summary>
    protected static void Fallback(object sender, System.EventArgs args)
    {
    }

    /// <summary>
    /// Resolves a Graphics\Icons folder beside the entry assembly's folder (this library's when a host
    /// has no entry assembly). With the program in
    /// C:\App\bin this yields C:\App\bin\..\Graphics\Icons, which is C:\App\Graphics\Icons.
    /// Path.Combine does not collapse the "..".
    /// </summary>
    private static string GetDefaultIconPathName()
    {
      Assembly currentAssembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();

      return Path.Combine(
        Path.GetDirectoryName(currentAssembly.Location),
        @"..\Graphics\Icons"); 
    }

    /// <summary>
    /// The designer makes the icon box ReadOnly, so Cut, Paste and Clear stay disabled while that
    /// holds, and Copy needs at least one selected character. Select All turns off when everything
    /// is already selected: for text length 10, a selection of 10 disables it, while a selection of
    /// 3 enables it.
    /// </summary>
    private void ContextMenu_Popup(object sender, CancelEventArgs e)
    {
      this.menuCopy.Enabled = (this.textBox_Icon.SelectionLength >= 1);
      this.menuCut.Enabled = (this.textBox_Icon.SelectionLength >= 1 && this.textBox_Icon.ReadOnly == false);
      this.menuPaste.Enabled = (this.textBox_Icon.ReadOnly == false);
      this.menuClear.Enabled = (this.textBox_Icon.TextLength > 0 && this.textBox_Icon.ReadOnly == false);
      this.menuSelectAll.Enabled = (this.textBox_Icon.TextLength > 0 && this.textBox_Icon.TextLength !=this.textBox_Icon.SelectionLength);
    }
    private void menuCopy_Click(object sender, System.EventArgs e)
    {
      this.textBox_Icon.Copy();
    }
    private void menuCut_Click(object sender, System.EventArgs e)
    {
      this.textBox_Icon.Cut();
    }
    private void menuPaste_Click(object sender, System.EventArgs e)
    {
      this.textBox_Icon.Paste();
    }
    private void menuClear_Click(object sender, System.EventArgs e)
    {
      this.textBox_Icon.Clear();
    }
    private void menuSelectAll_Click(object sender, System.EventArgs e)
    {
      this.textBox_Icon.SelectAll();
    }

    /// <summary>
    /// Walks the tree depth-first and attaches Enter and Leave to every descendant, labels
    /// included. Labels match no branch in gotFocus or lostFocus, so they produce no menu change.
    /// </summary>
    private void setFocusCallbacks(Control parent)
    {
      foreach (Control control in parent.Controls)
      {
        if (control.Controls != null)
        {
          this.setFocusCallbacks(control);
        }
        control.Enter += new EventHandler(gotFocus);
        control.Leave += new EventHandler(lostFocus);
      }
    }

    /// <summary>
    /// The checks are independent ifs, so one sender can pass several type tests, but only a match
    /// on Name triggers a request. For example, if a field derives from TextBox, its Name differs
    /// from textBox_Icon's, so the TextBox branch does nothing. The name and description fields
    /// pass themselves as the menu target; the icon box and both buttons pass this editor, so menu
    /// actions reach the IEditMenu members below.
    /// </summary>
    private void gotFocus(object sender, EventArgs e)
    {
      if (sender is TextBoxStringField)
      {
        TextBoxStringField stringField = (TextBoxStringField)sender;
        if (this.textBox_TestName.Name.Equals(stringField.Name))
        {
          this.changeMenu(this.stateList.EditMenuDefinitionTextBoxSelectState, this.textBox_TestName);
        }
      }
      if (sender is TextBoxDescriptorSetField)
      {
        TextBoxDescriptorSetField descriptorSetField = (TextBoxDescriptorSetField)sender;
        if (this.textBox_Categories.Name.Equals(descriptorSetField.Name))
        {
          this.changeMenu(this.stateList.EditMenuDefinitionReadOnlyBoxState, this.textBox_Categories);
        }
      }
      if (sender is MultiLinedTextBoxStringField)
      {
        MultiLinedTextBoxStringField stringField = (MultiLinedTextBoxStringField)sender;
        if (this.textBox_Description.Name.Equals(stringField.Name))
        {
          this.changeMenu(this.stateList.EditMenuDefinitionTextBoxSelectState, textBox_Description);
        }
      }
      if (sender is TextBox)
      {
        TextBox textBox = (TextBox)sender;
        if (this.textBox_Icon.Name.Equals(textBox.Name))
        {
          this.changeMenu(this.stateList.EditMenuDefinitionReadOnlyBoxState, this);
        }
      }
      if (sender is Button)
      {
        Button button = (Button)sender;
        if (this.button_IconBrowse.Name.Equals(button.Name))
        {
          this.changeMenu(this.stateList.EditMenuDefinitionSelectState, this);
        }
        if (this.button_IconClear.Name.Equals(button.Name))
        {
          this.changeMenu(this.stateList.EditMenuDefinitionSelectState, this);
        }
      }
    }

    /// <summary>
    /// Every control handled in gotFocus returns to the init state here, with the same target it
    /// was given on entry.
    /// </summary>
    private void lostFocus(object sender, EventArgs e)
    {
      if (sender is TextBoxStringField)
      {
        TextBoxStringField stringField = (TextBoxStringField)sender;
        if (this.textBox_TestName.Name.Equals(stringField.Name))
        {
          this.changeMenu(this.stateList.EditMenuDefinitionInitState, this.textBox_TestName);
        }
      }
      if (sender is TextBoxDescriptorSetField)
      {
        TextBoxDescriptorSetField descriptorSetField = (TextBoxDescriptorSetField)sender;
        if (this.textBox_Categories.Name.Equals(descriptorSetField.Name))
        {
          this.changeMenu(this.stateList.EditMenuDefinitionInitState, this.textBox_Categories);
        }
      }
      if (sender is MultiLinedTextBoxStringField)
      {
        MultiLinedTextBoxStringField stringField = (MultiLinedTextBoxStringField)sender;
        if (this.textBox_Description.Name.Equals(stringField.Name))
        {
          this.changeMenu(this.stateList.EditMenuDefinitionInitState, textBox_Description);
        }
      }
      if (sender is TextBox)
      {
        TextBox textBox = (TextBox)sender;
        if (this.textBox_Icon.Name.Equals(textBox.Name))
        {
          this.changeMenu(this.stateList.EditMenuDefinitionInitState, this);
        }
      }
      if (sender is Button)
      {
        Button button = (Button)sender;
        if (this.button_IconBrowse.Name.Equals(button.Name))
        {
          this.changeMenu(this.stateList.EditMenuDefinitionInitState, this);
        }
        if (this.button_IconClear.Name.Equals(button.Name))
        {
          this.changeMenu(this.stateList.EditMenuDefinitionInitState, this);
        }
      }
    }

    /// <summary>
    /// The list is one of the state arrays from stateList. When nobody is subscribed, the request
    /// is dropped.
    /// </summary>
    private void changeMenu(int[] list, IEditMenu menu)
    {
      if (this.editMenuChangeRequest != null)
      {
        this.editMenuChangeRequest(list, menu);
      }
    }

    /// <summary>
    /// Cut, Copy, Paste and SelectAll always act on the icon box, whichever control the menu came
    /// from, because this editor is the target only while the icon box or an icon button has focus.
    /// </summary>
    public void Cut()
    {
      this.textBox_Icon.Cut();
    }


    public void Copy()
    {
      this.textBox_Icon.Copy();
    }


    public void Paste()
    {
      this.textBox_Icon.Paste();
    }

    /// <summary>
    /// Rename, Delete, DeleteAll, UnSelectAll, Extended and RemarkFlag do nothing for this editor.
    /// </summary>
    public void Rename()
    {
    }

    public void Delete()
    {
    }

    public void DeleteAll()
    {
    }

    /// <summary>
    /// Repeats the Browse or Clear click handler for whichever icon button has focus. This matches
    /// gotFocus, which asks for the select state only for those buttons. If neither button is
    /// focused, nothing happens.
    /// </summary>
    void IEditMenu.Select()
    {
      if (this.button_IconBrowse.Focused)
      {
        string iconPath = textBox_Icon.Text;

        if (iconPath != string.Empty)
        {
          openFileDialog_Icon.FileName = Path.GetFileName(iconPath);
          openFileDialog_Icon.InitialDirectory = Path.GetDirectoryName(iconPath);
        }
        else
        {
          openFileDialog_Icon.FileName = string.Empty;
          openFileDialog_Icon.InitialDirectory = GetDefaultIconPathName();
        }

        if (openFileDialog_Icon.ShowDialog() == DialogResult.OK)
        {
          onIconLoadRequested(this, new GuiModels.Applications.FileOp.EventArgs(openFileDialog_Icon.FileName));
        }
      }
      if (this.button_IconClear.Focused)
      {
        onIconLoadRequested(this, new GuiModels.Applications.FileOp.EventArgs(string.Empty));
      }  
    }

    public void SelectAll()
    {
      this.textBox_Icon.SelectAll();
    }

    public void UnSelectAll()
    {
    }

    public void Extended()
    {
    }

    public void RemarkFlag()
    {
    }

    /// <summary>
    /// components owns the context menu strip, which was created with it, so disposing components
    /// also releases the menu.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// The category and icon boxes are read-only and skipped by Tab; users reach the icon only
    /// through Browse and Clear.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.label_Category = new System.Windows.Forms.Label();
      this.label_TestName = new System.Windows.Forms.Label();
      this.label_Icon = new System.Windows.Forms.Label();
      this.button_IconBrowse = new System.Windows.Forms.Button();
      this.label_Description = new System.Windows.Forms.Label();
      this.openFileDialog_Icon = new System.Windows.Forms.OpenFileDialog();
      this.textBox_TestName = new Agilent.B1500.GuiModels.TextBoxStringField();
      this.textBox_Description = new Agilent.B1500.GuiModels.MultiLinedTextBoxStringField();
      this.textBox_Categories = new Agilent.B1500.GuiModels.TextBoxDescriptorSetField();
      this.textBox_Icon = new System.Windows.Forms.TextBox();
      this.button_IconClear = new System.Windows.Forms.Button();
      this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.menuCut = new System.Windows.Forms.ToolStripMenuItem();
      this.menuCopy = new System.Windows.Forms.ToolStripMenuItem();
      this.menuPaste = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.menuClear = new System.Windows.Forms.ToolStripMenuItem();
      this.menuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
      this.contextMenuStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // label_Category
      // 
      this.label_Category.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      this.label_Category.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.label_Category.Location = new System.Drawing.Point(8, 7);
      this.label_Category.Name = "label_Category";
      this.label_Category.Size = new System.Drawing.Size(96, 22);
      this.label_Category.TabIndex = 0;
      this.label_Category.Text = "Category :";
      this.label_Category.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label_TestName
      // 
      this.label_TestName.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      this.label_TestName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.label_TestName.Location = new System.Drawing.Point(8, 40);
      this.label_TestName.Name = "label_TestName";
      this.label_TestName.Size = new System.Drawing.Size(96, 22);
      this.label_TestName.TabIndex = 1;
      this.label_TestName.Text = "Test Name :";
      this.label_TestName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label_Icon
      // 
      this.label_Icon.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      this.label_Icon.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.label_Icon.Location = new System.Drawing.Point(8, 77);
      this.label_Icon.Name = "label_Icon";
      this.label_Icon.Size = new System.Drawing.Size(96, 22);
      this.label_Icon.TabIndex = 2;
      this.label_Icon.Text = "Icon :";
      this.label_Icon.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // button_IconBrowse
      // 
      this.button_IconBrowse.BackColor = System.Drawing.SystemColors.Control;
      this.button_IconBrowse.Font = new System.Drawing.Font("Tahoma", 9F);
      this.button_IconBrowse.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.button_IconBrowse.Location = new System.Drawing.Point(330, 77);
      this.button_IconBrowse.Name = "button_IconBrowse";
      this.button_IconBrowse.Size = new System.Drawing.Size(86, 24);
      this.button_IconBrowse.TabIndex = 4;
      this.button_IconBrowse.Text = "Browse...";
      this.button_IconBrowse.UseVisualStyleBackColor = false;
      this.button_IconBrowse.Click += new System.EventHandler(this.button_IconBrowse_Click);
      // 
      // label_Description
      // 
      this.label_Description.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      this.label_Description.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.label_Description.Location = new System.Drawing.Point(395, 8);
      this.label_Description.Name = "label_Description";
      this.label_Description.Size = new System.Drawing.Size(120, 22);
      this.label_Description.TabIndex = 7;
      this.label_Description.Text = "Description :";
      this.label_Description.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // openFileDialog_Icon
      // 
      this.openFileDialog_Icon.DefaultExt = "bmp";
      this.openFileDialog_Icon.Filter = "Bitmap files(*.bmp)|*.bmp|Icon files(*.ico)|*.ico";
      this.openFileDialog_Icon.RestoreDirectory = true;
      this.openFileDialog_Icon.Title = "Browse images for icon";
      // 
      // textBox_TestName
      // 
      this.textBox_TestName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.textBox_TestName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBox_TestName.Location = new System.Drawing.Point(104, 40);
      this.textBox_TestName.Name = "textBox_TestName";
      this.textBox_TestName.ReadOnly = false;
      this.textBox_TestName.Size = new System.Drawing.Size(280, 22);
      this.textBox_TestName.TabIndex = 2;
      // 
      // textBox_Description
      // 
      this.textBox_Description.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
      this.textBox_Description.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.textBox_Description.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBox_Description.Location = new System.Drawing.Point(520, 6);
      this.textBox_Description.Name = "textBox_Description";
      this.textBox_Description.ReadOnly = false;
      this.textBox_Description.Size = new System.Drawing.Size(416, 101);
      this.textBox_Description.TabIndex = 6;
      // 
      // textBox_Categories
      // 
      this.textBox_Categories.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.textBox_Categories.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBox_Categories.Location = new System.Drawing.Point(104, 7);
      this.textBox_Categories.Name = "textBox_Categories";
      this.textBox_Categories.ReadOnly = true;
      this.textBox_Categories.Size = new System.Drawing.Size(280, 22);
      this.textBox_Categories.TabIndex = 1;
      this.textBox_Categories.TabStop = false;
      // 
      // textBox_Icon
      // 
      this.textBox_Icon.ContextMenuStrip = this.contextMenuStrip1;
      this.textBox_Icon.Font = new System.Drawing.Font("Tahoma", 9F);
      this.textBox_Icon.Location = new System.Drawing.Point(104, 77);
      this.textBox_Icon.Name = "textBox_Icon";
      this.textBox_Icon.ReadOnly = true;
      this.textBox_Icon.Size = new System.Drawing.Size(220, 22);
      this.textBox_Icon.TabIndex = 3;
      this.textBox_Icon.TabStop = false;
      // 
      // button_IconClear
      // 
      this.button_IconClear.BackColor = System.Drawing.SystemColors.Control;
      this.button_IconClear.Font = new System.Drawing.Font("Tahoma", 9F);
      this.button_IconClear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.button_IconClear.Location = new System.Drawing.Point(422, 77);
      this.button_IconClear.Name = "button_IconClear";
      this.button_IconClear.Size = new System.Drawing.Size(86, 24);
      this.button_IconClear.TabIndex = 5;
      this.button_IconClear.Text = "Clear";
      this.button_IconClear.UseVisualStyleBackColor = false;
      this.button_IconClear.Click += new System.EventHandler(this.button_IconClear_Click);
      // 
      // contextMenuStrip1
      // 
      this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.menuCut,
        this.menuCopy,
        this.menuPaste,
        this.toolStripSeparator1,
        this.menuClear,
        this.menuSelectAll});
      this.contextMenuStrip1.Name = "contextMenuStrip1";
      this.contextMenuStrip1.Size = new System.Drawing.Size(131, 120);
      // 
      // menuCut
      // 
      this.menuCut.Name = "menuCut";
      this.menuCut.Size = new System.Drawing.Size(130, 22);
      this.menuCut.Text = "Cut";
      this.menuCut.Click += new System.EventHandler(this.menuCut_Click);
      // 
      // menuCopy
      // 
      this.menuCopy.Name = "menuCopy";
      this.menuCopy.Size = new System.Drawing.Size(130, 22);
      this.menuCopy.Text = "Copy";
      this.menuCopy.Click += new System.EventHandler(this.menuCopy_Click);
      // 
      // menuPaste
      // 
      this.menuPaste.Name = "menuPaste";
      this.menuPaste.Size = new System.Drawing.Size(130, 22);
      this.menuPaste.Text = "Paste";
      this.menuPaste.Click += new System.EventHandler(this.menuPaste_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
      // 
      // menuClear
      // 
      this.menuClear.Name = "menuClear";
      this.menuClear.Size = new System.Drawing.Size(130, 22);
      this.menuClear.Text = "Clear";
      this.menuClear.Click += new System.EventHandler(this.menuClear_Click);
      // 
      // menuSelectAll
      // 
      this.menuSelectAll.Name = "menuSelectAll";
      this.menuSelectAll.Size = new System.Drawing.Size(130, 22);
      this.menuSelectAll.Text = "Select All";
      this.menuSelectAll.Click += new System.EventHandler(this.menuSelectAll_Click);
      // 
      // TestProfileEditor
      // 
      this.Controls.Add(this.button_IconClear);
      this.Controls.Add(this.textBox_Icon);
      this.Controls.Add(this.textBox_Categories);
      this.Controls.Add(this.textBox_Description);
      this.Controls.Add(this.textBox_TestName);
      this.Controls.Add(this.label_Description);
      this.Controls.Add(this.button_IconBrowse);
      this.Controls.Add(this.label_Icon);
      this.Controls.Add(this.label_TestName);
      this.Controls.Add(this.label_Category);
      this.Name = "TestProfileEditor";
      this.Size = new System.Drawing.Size(940, 108);
      this.contextMenuStrip1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
