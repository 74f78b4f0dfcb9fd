/*
 * Binds one analysis definition to the output page. The constructor creates an editor for the
 * title row and for each of the graph, list and output-parameter panes, and Refresh fills them
 * from the definition's Display, Graph, List and Scalar parts. The page's checkbox writes back to
 * the definition's Enabled flag. The analysis-parameter button opens a setup form that is built on
 * the first click. The itemizer and messenger are passed to every editor and also kept, so a form
 * built later receives them.
 */
using System;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Applications;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
    public class TestOutputPageController : SingleAutoRefHolder, IItemizing, IMessaging
    {
        /// <summary>
        /// The definition being shown. Refresh replaces it, and the keypad queries and both event
        /// handlers read it when they run, so they always use the latest one.
        /// </summary>
        private IAnalysisDefinition abs;

        private TestOutputPageUI pageUI;

        private DisplayDefinitionEditor DisplayDefinition_Editor;
        private XYGraphParamCollectionEditController XYGraph_Editor;
        private ListDisplayParamCollectionEditController ListDisplay_Editor;
        private OutputParamCollectionEditController OutputParams_Editor;
        /// <summary>
        /// Null until the analysis-parameter button is first clicked; Dispose, SetItemizer and
        /// SetMessenger skip it while it is null.
        /// </summary>
        private AnalysisParamSetupFormEditor AnalysisParam_Editor;

        private IItemizer itemizer;
        private IMessenger messenger;

        public TestOutputPageController(TestOutputPageUI argUI, IAnalysisDefinition argDefinition) : base(argDefinition)
        {
            if ((null == argUI) || (null == argDefinition))
            {
                throw new ArgumentNullException();
            }

            this.abs = argDefinition;

            // DISPLAY “TestOutputPageUI”
            this.pageUI = argUI;

            // Display Title
            this.DisplayDefinition_Editor = new DisplayDefinitionEditor(this.abs.Display, this.pageUI.DisplayDefinitionUI);


            // Graph template display

            this.XYGraph_Editor = new XYGraphParamCollectionEditController(this.pageUI.XYGraphPane);

            // list display

            this.ListDisplay_Editor = new ListDisplayParamCollectionEditController(this.pageUI.ListDisplayPane);

            // output parameters
            this.OutputParams_Editor = new OutputParamCollectionEditController(this.pageUI.OutputParamPane);

            // analysis parameters
            this.AnalysisParam_Editor = null;
            this.pageUI.AnalysisParamButton.Click += AnalysisParamButton_Click;
            this.pageUI.Use_CheckedChanged += pageUI_Use_CheckedChanged;

            this.itemizer = new ItemizerBase();
            this.messenger = new MessageDialog();

            // The keypad gets delegates rather than lists, so each query asks whatever definition
            // abs holds at that moment. Only the graph editor is given a keypad.
            NumericKeyPad keypad = new NumericKeyPad();
            keypad.SetFunctionsQuery(this.QueryFunctions);
            keypad.SetVariablesQuery(this.QueryVariables);
            this.XYGraph_Editor.SetKeypad(keypad);


            // Runs after all editors and handlers exist. argDefinition equals abs here, so the
            // title editor built above is kept.
            this.Refresh(argDefinition);

        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DisplayDefinition_Editor.Dispose();

                if (null != this.AnalysisParam_Editor)
                {
                    this.AnalysisParam_Editor.Dispose();
                    this.AnalysisParam_Editor = null;
                }

                ((MultiAutoRefHolder)(this.OutputParams_Editor)).Dispose();
                ((MultiAutoRefHolder)(this.ListDisplay_Editor)).Dispose();
                ((MultiAutoRefHolder)(this.XYGraph_Editor)).Dispose();



            }

            base.Dispose(disposing);

        }

        public void Refresh(IAnalysisDefinition argDefinition)
        {
            if (null == argDefinition)
            {
                throw new ArgumentNullException();
            }

            // Another definition's display gets its own title pane binding; the constructor's
            // first Refresh and the page's later visits pass the same definition and keep it.
            if (argDefinition != this.abs)
            {
                this.DisplayDefinition_Editor.Dispose();
                this.DisplayDefinition_Editor = new DisplayDefinitionEditor(argDefinition.Display, this.pageUI.DisplayDefinitionUI);
            }

            // abs must still hold the old definition for the comparison above, so it is reassigned
            // only here. It must also be set before PageEnabled, because setting PageEnabled can
            // raise the checkbox event that writes into abs.Enabled.
            this.RenewAutoRef(this.abs = argDefinition);

            // The page stays hidden while the three panes are refilled and the checkbox is set.
            this.pageUI.Visible = false;

            this.XYGraph_Editor.Refresh(argDefinition.Graph);
            this.ListDisplay_Editor.Refresh(argDefinition.List);
            this.OutputParams_Editor.Refresh(argDefinition.Scalar);

            // If this value differs from the checkbox, the page switches its panes and raises
            // Use_CheckedChanged, which writes this same value back to the definition.
            this.pageUI.PageEnabled = argDefinition.Enabled;

            this.pageUI.Visible = true;

        }

        public void SetItemizer(IItemizer argItemizer)
        {
            this.DisplayDefinition_Editor.SetItemizer(argItemizer);
            this.XYGraph_Editor.SetItemizer(argItemizer);
            this.ListDisplay_Editor.SetItemizer(argItemizer);
            this.OutputParams_Editor.SetItemizer(argItemizer);

            if (null != this.AnalysisParam_Editor)
            {
                this.AnalysisParam_Editor.SetItemizer(argItemizer);
            }

            this.itemizer = argItemizer;
        }

        public void SetMessenger(IMessenger argMessenger)
        {
            this.DisplayDefinition_Editor.SetMessenger(argMessenger);
            this.XYGraph_Editor.SetMessenger(argMessenger);
            this.ListDisplay_Editor.SetMessenger(argMessenger);
            this.OutputParams_Editor.SetMessenger(argMessenger);

            if (null != this.AnalysisParam_Editor)
            {
                this.AnalysisParam_Editor.SetMessenger(argMessenger);
            }

            this.messenger = argMessenger;
        }

        private string[] QueryFunctions()
        {
            return this.abs.QueryFunctions();
        }

        private string[] QueryVariables()
        {
            return this.abs.QueryVariables();
        }

        /// <summary>
        /// The first click builds the form editor for the current definition and gives it the
        /// stored itemizer and messenger. Later clicks refresh it to abs, which Refresh may have
        /// swapped since. Refreshing the page afterwards passes the same definition, so the title
        /// editor is kept.
        /// </summary>
        private void AnalysisParamButton_Click(object sender, EventArgs e)
        {
            if (null == this.AnalysisParam_Editor)
            {
                this.AnalysisParam_Editor = new AnalysisParamSetupFormEditor(this.abs);
                this.AnalysisParam_Editor.SetItemizer(this.itemizer);
                this.AnalysisParam_Editor.SetMessenger(this.messenger);
            }

            else
            {
                this.AnalysisParam_Editor.Refresh(this.abs);
            }

            this.AnalysisParam_Editor.ShowForm();

            // 変更内容を画面に反映.
            this.Refresh(abs);
        }

        private void pageUI_Use_CheckedChanged(object sender, EventArgs e)
        {
            this.abs.Enabled = this.pageUI.PageEnabled;
        }

    }
}
