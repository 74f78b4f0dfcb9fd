/*
 * Lays out the output page as a user control with a title row, a use checkbox, an
 * analysis-parameter button, a graph pane on top, and a list pane and output-parameter pane side
 * by side below. These parts are exposed for a controller to bind. The checkbox enables or
 * disables the three panes and the button together, then raises Use_CheckedChanged. Edit-menu
 * requests from the child panes, and from focus entering or leaving the checkbox and button, all
 * pass through changeMenu to the page's own EditMenuChangeRequest. OnResize recomputes the panel
 * sizes from the control's size, with minimums.
 */
using System;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Applications;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;


namespace Agilent.B1500.Test.Creation.ApplicationTest
{
    public class TestOutputPageUI : System.Windows.Forms.UserControl, IEditMenu
    {
        /// <summary>
        /// Starts as the no-op Fallback and keeps it, because the remove accessor only takes out
        /// handlers added through add. The checkbox handler can therefore invoke it without a null
        /// check.
        /// </summary>
        private EventHandler onUse_CheckedChanged;

        #region  UI MENU *************************************
        /// <summary>
        /// Has no subscribers until one is added, so changeMenu checks it for null before raising
        /// it.
        /// </summary>
        private EditMenuChangeRequestEventHandler editMenuChangeRequest; // ＵＩメニュー変更要求イベントハンドラ
        public event EditMenuChangeRequestEventHandler EditMenuChangeRequest
        {
            add { editMenuChangeRequest += value; }
            remove { editMenuChangeRequest -= value; }
        }

        /// <summary>
        /// Pixel constants for OnResize: the minimum width and height, the margin kept at the
        /// right, the space left below the two lower panels, and the gap between them.
        /// </summary>
        private static readonly int xMinLength = 650;
        private static readonly int yMinLength = 500;
        private static readonly int rightSpaceLength = 35;
        private static readonly int underSpaceLength = 40;
        private static readonly int centerSpaceLength = 20;


        #endregion

        #region Contents Property  ****************************
        public DisplayDefinitionUI DisplayDefinitionUI
        {
            get { return this.displayDefinitionUI; }
        }

        public XYGraphParamCollectionEditPane XYGraphPane
        {
            get { return this.xyGraphPane; }
        }

        public ListDisplayParamCollectionEditPane ListDisplayPane
        {
            get { return this.listDisplayPane; }
        }

        public OutputParamCollectionEditPane OutputParamPane
        {
            get { return this.outputParamPane; }
        }

        public Button AnalysisParamButton
        {
            get { return this.analysisParambutton; }
        }

        /// <summary>
        /// The checkbox is the page's only enable flag. Setting a different value raises
        /// CheckedChanged just as a click does, so the panes follow and Use_CheckedChanged fires.
        /// </summary>
        public bool PageEnabled
        {
            get { return this.checkBox_UseOutputParam.Checked; }
            set { this.checkBox_UseOutputParam.Checked = value; }
        }
        #endregion

        MenuStateList stateList = new MenuStateList();


        public TestOutputPageUI()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The designer leaves the checkbox unchecked and the panes and button disabled. The
            // handler runs only when Checked changes, so the two start in agreement.
            this.checkBox_UseOutputParam.CheckedChanged += checkBox_UseOutputParam_CheckedChanged;

            // UIメニュー変更要求イベント
            this.displayDefinitionUI.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(displayDefinitionUI_EditMenuChangeRequest);
            this.xyGraphPane.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(xyGraphPane_EditMenuChangeRequest);
            this.listDisplayPane.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(listDisplayPane_EditMenuChangeRequest);
            this.outputParamPane.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler(outputParamPane_EditMenuChangeRequest);

            this.onUse_CheckedChanged = Fallback;
        }

        private void displayDefinitionUI_EditMenuChangeRequest(int[] list, IEditMenu menu)
        {
            this.changeMenu(list, menu);
        }


        private void xyGraphPane_EditMenuChangeRequest(int[] list, IEditMenu menu)
        {
            this.changeMenu(list, menu);
        }

        private void outputParamPane_EditMenuChangeRequest(int[] list, IEditMenu menu)
        {
            this.changeMenu(list, menu);
        }

        private void listDisplayPane_EditMenuChangeRequest(int[] list, IEditMenu menu)
        {
            this.changeMenu(list, menu);
        }


        public event EventHandler Use_CheckedChanged
        {
            add
            {
                this.onUse_CheckedChanged += value;
            }

            remove
            {
                this.onUse_CheckedChanged -= value;
            }

        }

        /// <summary>
        /// Form.Resizeのオーバーライドメソッド
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            // At the default 948 by 640 size, the width 948 exceeds 650 + 35, so both wide panels
            // get 913. The height 640 exceeds 500, so the graph panel gets 320 and the lower
            // panel, starting at its bottom, gets the remaining 320. Below either minimum, the
            // width stays 650 and each half stays 250 high.
            this.xyPanel.Width = this.listParamPanel.Width = (this.Width > (xMinLength + rightSpaceLength)) ? (this.Width - rightSpaceLength) : xMinLength;
            this.xyPanel.Height = (this.Height > yMinLength) ? (this.Height / 2) : (yMinLength / 2);

            this.listParamPanel.Top = this.xyPanel.Bottom;
            this.listParamPanel.Height = (this.Height > yMinLength) ? (this.Height - this.listParamPanel.Top) : (yMinLength / 2);

            // Continuing the example, the list panel gets (913 - 20) / 2 = 446. The parameter
            // panel starts at 466 and gets 447. Both are 280 high after the 40-pixel bottom space.
            this.listPanel.Width = (this.listParamPanel.Width - centerSpaceLength) / 2;
            this.paramPanel.Left = this.listPanel.Right + centerSpaceLength;
            this.paramPanel.Width = this.listParamPanel.Width - this.paramPanel.Left;
            this.listPanel.Height = this.paramPanel.Height = this.listParamPanel.Height - underSpaceLength;

            base.OnResize(e);
        }

        /// <summary>
        /// Use Output Parameterチェックボックスのチェック状態変化イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_UseOutputParam_CheckedChanged(object sender, EventArgs e)
        {
            // The button is switched together with the panes, so it is enabled only while the page
            // is checked.
            bool enabled = this.checkBox_UseOutputParam.Checked;

            // チェックONで各種表示オブジェクトを有効に
            this.xyGraphPane.Enabled = enabled;
            this.listDisplayPane.Enabled = enabled;
            this.outputParamPane.Enabled = enabled;
            this.analysisParambutton.Enabled = enabled;

            // Raised after the panes are updated, so subscribers see the page already in its new
            // state. Fallback keeps this call valid when there are no subscribers.
            this.onUse_CheckedChanged(this, e);
        }

        private static void Fallback(object sender, EventArgs args)
        {
        }

        /// <summary>
        /// Every menu request, from a child pane or from this page, passes through here; with no
        /// subscribers it is dropped.
        /// </summary>
        private void changeMenu(int[] list, IEditMenu menu)
        {
            if (null != this.editMenuChangeRequest)
                this.editMenuChangeRequest(list, menu);
        }

        /// <summary>
        /// Focus entering the checkbox or the button requests the select menu state with this page
        /// as target, and leaving requests the initial state. That is how the Select command below
        /// reaches this page.
        /// </summary>
        private void checkBox_UseOutputParam_Enter(object sender, EventArgs e)
        {
            this.changeMenu(this.stateList.EditMenuDefinitionSelectState, this);
        }

        private void checkBox_UseOutputParam_Leave(object sender, EventArgs e)
        {
            this.changeMenu(this.stateList.EditMenuDefinitionInitState, this);
        }

        private void analysisParambutton_Enter(object sender, EventArgs e)
        {
            this.changeMenu(this.stateList.EditMenuDefinitionSelectState, this);
        }

        private void analysisParambutton_Leave(object sender, EventArgs e)
        {
            this.changeMenu(this.stateList.EditMenuDefinitionInitState, this);
        }

        #region IEditMenu

        /// <summary>
        ///  切り取り
        /// </summary>
        public void Cut()
        {
        }

        /// <summary>
        /// コピー
        /// </summary>
        public void Copy()
        {
        }

        /// <summary>
        /// 貼り付け
        /// </summary>
        public void Paste()
        {
        }

        /// <summary>
        /// 名前変更
        /// </summary>
        public void Rename()
        {
        }

        /// <summary>
        /// 削除
        /// </summary>
        public void Delete()
        {
        }

        /// <summary>
        /// 全削除
        /// </summary>
        public void DeleteAll()
        {
        }

        /// <summary>
        /// セレクト
        /// </summary>
        void IEditMenu.Select()
        {

            // Acts only on the control that has focus. Any checkbox state other than Unchecked,
            // including Indeterminate, becomes unchecked, and the change runs the same
            // CheckedChanged chain as a mouse click. The button is clicked through PerformClick,
            // which reaches the controller's handler.
            if (this.checkBox_UseOutputParam.Focused)
            {
                if (this.checkBox_UseOutputParam.CheckState == CheckState.Unchecked)
                {
                    this.checkBox_UseOutputParam.Checked = true;

                }
                else
                {
                    this.checkBox_UseOutputParam.Checked = false;
                }
            }
            if (this.analysisParambutton.Focused)
            {
                this.analysisParambutton.PerformClick();
            }
        }

        /// <summary>
        /// 全選択
        /// </summary>
        public void SelectAll()
        {

        }

        /// <summary>
        /// 全選択解除
        /// </summary>
        public void UnSelectAll()
        {

        }

        /// <summary>
        /// 拡張選択
        /// </summary>
        public void Extended()
        {

        }

        /// <summary>
        /// 備考フラグ
        /// </summary>
        public void RemarkFlag()
        {

        }
        #endregion


        #region Code generated by the system designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when one was assigned; the child controls in
            // Controls are disposed by the base class.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);

        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listDisplayPane = new Agilent.B1500.GuiModels.Applications.ListDisplayParamCollectionEditPane();
            this.outputParamPane = new Agilent.B1500.GuiModels.Applications.OutputParamCollectionEditPane();
            this.checkBox_UseOutputParam = new System.Windows.Forms.CheckBox();
            this.analysisParambutton = new System.Windows.Forms.Button();
            this.xyPanel = new System.Windows.Forms.Panel();
            this.xyGraphPane = new Agilent.B1500.GuiModels.Applications.XYGraphParamCollectionEditPane();
            this.paramButtonPanel = new System.Windows.Forms.Panel();
            this.displayDefinitionUI = new DisplayDefinitionUI();
            this.listParamPanel = new System.Windows.Forms.Panel();
            this.listPanel = new System.Windows.Forms.Panel();
            this.paramPanel = new System.Windows.Forms.Panel();
            this.xyPanel.SuspendLayout();
            this.paramButtonPanel.SuspendLayout();
            this.listParamPanel.SuspendLayout();
            this.listPanel.SuspendLayout();
            this.paramPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // listDisplayPane
            // 
            this.listDisplayPane.Add_Enabled = true;
            this.listDisplayPane.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listDisplayPane.Delete_Enabled = true;
            this.listDisplayPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listDisplayPane.Down_Enabled = true;
            this.listDisplayPane.Enabled = false;
            this.listDisplayPane.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.listDisplayPane.Location = new System.Drawing.Point(0, 0);
            this.listDisplayPane.Name = "listDisplayPane";
            this.listDisplayPane.Size = new System.Drawing.Size(456, 248);
            this.listDisplayPane.TabIndex = 0;
            this.listDisplayPane.Up_Enabled = true;
            // 
            // outputParamPane
            // 
            this.outputParamPane.Add_Enabled = true;
            this.outputParamPane.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.outputParamPane.Delete_Enabled = true;
            this.outputParamPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outputParamPane.Down_Enabled = true;
            this.outputParamPane.Enabled = false;
            this.outputParamPane.Font = new System.Drawing.Font("MS UI Gothic", 8.25F);
            this.outputParamPane.Location = new System.Drawing.Point(0, 0);
            this.outputParamPane.Name = "outputParamPane";
            this.outputParamPane.Size = new System.Drawing.Size(456, 248);
            this.outputParamPane.TabIndex = 0;
            this.outputParamPane.Up_Enabled = true;
            // 
            // checkBox_UseOutputParam
            // 
            this.checkBox_UseOutputParam.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.checkBox_UseOutputParam.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBox_UseOutputParam.Location = new System.Drawing.Point(24, 8);
            this.checkBox_UseOutputParam.Name = "checkBox_UseOutputParam";
            this.checkBox_UseOutputParam.Size = new System.Drawing.Size(248, 24);
            this.checkBox_UseOutputParam.TabIndex = 1;
            this.checkBox_UseOutputParam.Text = "Define own Output Parameters";
            this.checkBox_UseOutputParam.Enter += new System.EventHandler(this.checkBox_UseOutputParam_Enter);
            this.checkBox_UseOutputParam.Leave += new System.EventHandler(this.checkBox_UseOutputParam_Leave);
            // 
            // analysisParambutton
            // 
            this.analysisParambutton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.analysisParambutton.Enabled = false;
            this.analysisParambutton.Font = new System.Drawing.Font("Tahoma", 9F);
            this.analysisParambutton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.analysisParambutton.Location = new System.Drawing.Point(692, 8);
            this.analysisParambutton.Name = "analysisParambutton";
            this.analysisParambutton.Size = new System.Drawing.Size(215, 24);
            this.analysisParambutton.TabIndex = 2;
            this.analysisParambutton.Text = "Define Analysis Parameters...";
            this.analysisParambutton.Enter += new System.EventHandler(this.analysisParambutton_Enter);
            this.analysisParambutton.Leave += new System.EventHandler(this.analysisParambutton_Leave);
            // 
            // xyPanel
            // 
            this.xyPanel.Controls.Add(this.xyGraphPane);
            this.xyPanel.Controls.Add(this.paramButtonPanel);
            this.xyPanel.Location = new System.Drawing.Point(16, 0);
            this.xyPanel.Name = "xyPanel";
            this.xyPanel.Size = new System.Drawing.Size(912, 352);
            this.xyPanel.TabIndex = 0;
            // 
            // xyGraphPane
            // 
            this.xyGraphPane.Add_Enabled = true;
            this.xyGraphPane.AutoScaling = false;
            this.xyGraphPane.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.xyGraphPane.Delete_Enabled = true;
            this.xyGraphPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xyGraphPane.Down_Enabled = true;
            this.xyGraphPane.Enabled = false;
            this.xyGraphPane.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.xyGraphPane.Location = new System.Drawing.Point(0, 64);
            this.xyGraphPane.Name = "xyGraphPane";
            this.xyGraphPane.ParamEnabled = true;
            this.xyGraphPane.Size = new System.Drawing.Size(912, 288);
            this.xyGraphPane.TabIndex = 3;
            this.xyGraphPane.Up_Enabled = true;
            // 
            // paramButtonPanel
            // 
            this.paramButtonPanel.Controls.Add(this.displayDefinitionUI);
            this.paramButtonPanel.Controls.Add(this.analysisParambutton);
            this.paramButtonPanel.Controls.Add(this.checkBox_UseOutputParam);
            this.paramButtonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.paramButtonPanel.Location = new System.Drawing.Point(0, 0);
            this.paramButtonPanel.Name = "paramButtonPanel";
            this.paramButtonPanel.Size = new System.Drawing.Size(912, 64);
            this.paramButtonPanel.TabIndex = 0;
            // 
            // displayDefinitionUI
            // 
            this.displayDefinitionUI.Location = new System.Drawing.Point(24, 32);
            this.displayDefinitionUI.Name = "displayDefinitionUI";
            this.displayDefinitionUI.Size = new System.Drawing.Size(450, 24);
            this.displayDefinitionUI.TabIndex = 3;
            // 
            // listParamPanel
            // 
            this.listParamPanel.Controls.Add(this.listPanel);
            this.listParamPanel.Controls.Add(this.paramPanel);
            this.listParamPanel.Location = new System.Drawing.Point(16, 352);
            this.listParamPanel.Name = "listParamPanel";
            this.listParamPanel.Size = new System.Drawing.Size(912, 288);
            this.listParamPanel.TabIndex = 1;
            // 
            // listPanel
            // 
            this.listPanel.Controls.Add(this.listDisplayPane);
            this.listPanel.Location = new System.Drawing.Point(0, 16);
            this.listPanel.Name = "listPanel";
            this.listPanel.Size = new System.Drawing.Size(456, 248);
            this.listPanel.TabIndex = 0;
            // 
            // paramPanel
            // 
            this.paramPanel.Controls.Add(this.outputParamPane);
            this.paramPanel.Location = new System.Drawing.Point(456, 16);
            this.paramPanel.Name = "paramPanel";
            this.paramPanel.Size = new System.Drawing.Size(456, 248);
            this.paramPanel.TabIndex = 1;
            // 
            // TestOutputPageUI
            // 
            this.Controls.Add(this.xyPanel);
            this.Controls.Add(this.listParamPanel);
            this.Name = "TestOutputPageUI";
            this.Size = new System.Drawing.Size(948, 640);
            this.xyPanel.ResumeLayout(false);
            this.paramButtonPanel.ResumeLayout(false);
            this.listParamPanel.ResumeLayout(false);
            this.listPanel.ResumeLayout(false);
            this.paramPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.CheckBox checkBox_UseOutputParam;
        private Agilent.B1500.GuiModels.Applications.ListDisplayParamCollectionEditPane listDisplayPane;
        private Agilent.B1500.GuiModels.Applications.OutputParamCollectionEditPane outputParamPane;
        private System.Windows.Forms.Button analysisParambutton;
        /// <summary>
        /// xyPanel and listParamPanel are the two halves that OnResize sizes. listPanel and
        /// paramPanel split listParamPanel, and each pane fills its panel by docking.
        /// </summary>
        private System.Windows.Forms.Panel xyPanel;
        private System.Windows.Forms.Panel listParamPanel;
        private System.Windows.Forms.Panel listPanel;
        private System.Windows.Forms.Panel paramPanel;
        private System.Windows.Forms.Panel paramButtonPanel;
        private Agilent.B1500.GuiModels.Applications.XYGraphParamCollectionEditPane xyGraphPane;
        private DisplayDefinitionUI displayDefinitionUI;
        private System.ComponentModel.Container components = null;
    }
}
