/*
 * Coordinates the editing pages of an application test definition. The specification page
 * controller is built in the constructor, while the program editor and the output controller are
 * created lazily the first time their pages gain focus. The itemizer, messenger and debug-lock
 * setting are kept on the pageset, so a controller created later receives whatever was set before
 * it existed. Program editor state changes update the executing flag and raise ExecutionFinished.
 * A debug start from the editor is routed through ExecutionStarting, which cancels the start when
 * a subscriber throws NlsException.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Agilent.B1500.GuiModels;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.Nls;
using Agilent.B1500.Scripting.Operation;
using Agilent.B1500.Profile;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using Agilent.B1500.Test.Creation.ApplicationTest.Design;

namespace Agilent.B1500.Test.Creation.ApplicationTest {
    /// <summary>
    /// カスタムテスト定義編集ページのページセット。
    /// </summary>
    public class ApplicationTestDefinitionEditorPageset : MultiAutoRefHolder, IItemizing, IMessaging {
        /// <summary>
        /// The edited object; it supplies the profile, parameters, procedure and analysis to the
        /// controllers and answers every keypad query.
        /// </summary>
        private IApplicationTestDefinition definition;

        /// <summary>
        /// Its page-focus events, subscribed in the constructor, trigger the lazy creation of the
        /// program and output editors.
        /// </summary>
        private ApplicationTestDefinitionEditorUI gui;

        /// <summary>
        /// These provider arrays are passed unchanged to the program editor when it is first
        /// created; the value-field providers also go to the specification page controller.
        /// </summary>
        private IObjectGuiMediatorProvider[] pluginEditorProviders;
        private IObjectGuiMediatorProvider[] pluginGroupCoordinatorProviders;
        private IObjectGuiMediatorProvider[] pluginValueFieldProviders;

        /// <summary>
        /// Created in the constructor and never cleared, so Dispose and the setters call it without
        /// a null check.
        /// </summary>
        private TestSpecificationPageController specEditor;
        /// <summary>
        /// Null until the contents page first gains focus; every use below checks for null first.
        /// </summary>
        private IProgramEditor programEditor;
        private TestOutputPageController outputEditor;

        /// <summary>
        /// True from the editor entering Debugging until it returns to Edit; while true,
        /// PreprocessForDebugging does not raise ExecutionStarting.
        /// </summary>
        private bool executing;
        /// <summary>
        /// Remembered so that a program editor created later starts locked or unlocked to match
        /// calls made before it existed.
        /// </summary>
        private bool debuggable;

        /// <summary>
        /// Defaults are set in the constructor, replaced by the setters, and copied into each
        /// controller when it is created.
        /// </summary>
        private IItemizer itemizer;
        private IMessenger messenger;

        private bool fixedLayoutFlag;

        /// <summary>
        /// Read when the program editor is first created; its fixed-layout setting chooses which
        /// editor class is built.
        /// </summary>
        private EditorPreference userPreference;

        /// <summary>
        /// \brief 本ページセットの持つデバッグ機能の開始を予約する際に通知されるイベント。
        /// </summary>
        /// <remarks>
        /// テスト仕様のデバッグ機能を開始する際、
        /// 記録されているテスト仕様を記録されている解析指定との間に不整合がないか検査する
        /// 必要があるため，テストコントロールの実体生成前に記録されているテスト仕様を取り込むために
        /// 本イベントが用意されている。
        /// </remarks>
        public event ExecutionEventHandler ExecutionStarting;

        /// <summary>
        /// \brief テスト仕様のデバッグ実行が終了した際に通知されるイベント。
        /// </summary>
        public event ExecutionEventHandler ExecutionFinished;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="argDefinition">編集対象オブジェクト。</param>
        /// <param name="argCatalog">定義情報カタログ。</param>
        /// <param name="argUI">編集ページセットの画面表示一式。</param>
        /// <param name="argPluginEditorProviders">
        /// テスト制御ページで使用するカスタム編集プログラムプラグイン間コーディネータ。
        /// </param>
        /// <param name="argPluginValueFieldProviders">
        /// カスタム編集プログラム上の擬似変数選択領域で使用するカスタム編集変数プラグイン間コーディネータ。
        /// </param>
        /// <param name="argParameterUIProvider">テスト制御およびテスト仕様のパラメータに編集コントロールを
        /// 配備するためのプロバイダーオブジェクト。
        /// </param>
        /// <param name="argParamPaneSize">パラメータ指定ペインのサイズ。</param>
        /// <param name="fixedLayout">固定レイアウトの場合true</param>
        public ApplicationTestDefinitionEditorPageset(IApplicationTestDefinition argDefinition,
            IApplicationTestCatalog argCatalog,
            ApplicationTestDefinitionEditorUI argUI,
            IObjectGuiMediatorProvider[] argPluginEditorProviders,
            IObjectGuiMediatorProvider[] argPluginGroupCoordinatorProviders,
            IObjectGuiMediatorProvider[] argPluginValueFieldProviders,
            IParameterUIProvider argParameterUIProvider,
            Size argParamPaneSize,
            bool fixedLayout)
            : base(new object[] { argDefinition, argCatalog }) {
            // Only these three arguments are checked; the provider arrays and the parameter UI
            // provider are passed on as given, possibly null.
            if (argDefinition == null || argCatalog == null || argUI == null) {
                throw new ArgumentNullException();
            }
            // 引数の保持。
            this.definition = argDefinition;
            this.gui = argUI;
            // These subscriptions are what later create the program and output editors on demand.
            this.gui.TestContentsPageFocused += argUI_TestContentsPageFocused;
            this.gui.TestOutputPageFocused += argUI_TestOutputPageFocused;
            this.pluginEditorProviders = argPluginEditorProviders;
            this.pluginGroupCoordinatorProviders = argPluginGroupCoordinatorProviders;
            this.pluginValueFieldProviders = argPluginValueFieldProviders;

            this.fixedLayoutFlag = fixedLayout;
            // 各種編集コントローラの生成。
            this.specEditor = new TestSpecificationPageController(argUI.TestSpecUI,
                argDefinition.Profile,
                argDefinition.DutParameters,
                argDefinition.TestParameters,
                argCatalog,
                argParameterUIProvider,
                argParamPaneSize,
                argPluginValueFieldProviders);
            // DUT and test parameters each get their own keypad. The queries are delegates, so
            // function and variable lists are fetched from the definition when the keypad asks,
            // not here.
            NumericKeyPad keypadForDUTParameters = new NumericKeyPad();
            keypadForDUTParameters.SetFunctionsQuery(new NumericKeyPad.FunctionsQuery(QueryFunctionsForDUTParameters));
            keypadForDUTParameters.SetVariablesQuery(new NumericKeyPad.VariablesQuery(QueryVariablesForDUTParameters));
            specEditor.SetKeypadForDUTParameters(keypadForDUTParameters);
            NumericKeyPad keypadForTestParameters = new NumericKeyPad();
            keypadForTestParameters.SetFunctionsQuery(new NumericKeyPad.FunctionsQuery(QueryFunctionsForTestParameters));
            keypadForTestParameters.SetVariablesQuery(new NumericKeyPad.VariablesQuery(QueryVariablesForTestParameters));
            specEditor.SetKeypadForTestParameters(keypadForTestParameters);
            // Null marks both editors as not yet created; the focus handlers build them.
            this.programEditor = null;
            this.outputEditor = null;
            // A no-op handler lets the events be raised without a null check even when nothing has
            // subscribed; handlers added with += run alongside it.
            this.ExecutionStarting = Fallback;
            this.ExecutionFinished = Fallback;
            this.executing = false;
            this.debuggable = true;
            // テストコントロールが使用するサービス類のデフォルトインスタンスを生成。
            this.itemizer = new ItemizerBase();
            // Default services, used until SetItemizer or SetMessenger replaces them.
            this.messenger = new MessageDialog();
        }

        /// <summary>
        /// リソースの解放。
        /// </summary>
        /// <param name="disposing">マネージリソースも解放する場合はtrue。</param>
        protected override void Dispose(bool disposing) {
            // 管理リソースの解放。
            if (disposing) {
                // Only the lazily created controllers need a check, since either may never have
                // been built; clearing the fields prevents a second dispose.
                if (this.outputEditor != null) {
                    this.outputEditor.Dispose();
                    this.outputEditor = null;
                }
                if (this.programEditor != null) {
                    this.programEditor.Dispose();
                    this.programEditor = null;
                }
                // The specification controller always exists, so it is disposed unconditionally.
                this.specEditor.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// itemizerの参照先を定める。
        /// </summary>
        /// <param name="argItemizer">itemizer。</param>
        public void SetItemizer(IItemizer argItemizer) {
            // Stored first so that controllers created later get the new itemizer, then forwarded
            // to every controller that already exists.
            this.itemizer = argItemizer;
            specEditor.SetItemizer(argItemizer);
            if (this.programEditor != null) {
                this.programEditor.SetItemizer(argItemizer);
            }
            if (this.outputEditor != null) {
                this.outputEditor.SetItemizer(argItemizer);
            }
        }

        /// <summary>
        /// messengerの参照先を定める。
        /// </summary>
        /// <param name="argMessenger">messenger。</param>
        public void SetMessenger(IMessenger argMessenger) {
            // Same pattern as SetItemizer: stored for later controllers and forwarded to existing
            // ones.
            this.messenger = argMessenger;
            specEditor.SetMessenger(argMessenger);
            if (this.programEditor != null) {
                this.programEditor.SetMessenger(argMessenger);
            }
            if (this.outputEditor != null) {
                this.outputEditor.SetMessenger(argMessenger);
            }
        }

        /// <summary>
        /// デバッグ機能をロック。
        /// </summary>
        public void LockDebugging() {
            // The flag is set even without an editor, so an editor created later starts locked.
            this.debuggable = false;
            if (this.programEditor != null) {
                this.programEditor.LockDebugging();
            }
        }

        /// <summary>
        /// デバッグ機能をアンロック。
        /// </summary>
        public void UnlockDebugging() {
            // Mirrors LockDebugging; the flag is applied to a later editor at creation time.
            this.debuggable = true;
            if (this.programEditor != null) {
                this.programEditor.UnlockDebugging();
            }
        }

        /// <summary>
        /// 現在実行中のテストを中断し，実行終了イベントを通知する。
        /// </summary>
        public void AbortExecution() {
            if (this.programEditor != null) {
                // Aborts the sequence, leaves debug mode and raises ExecutionFinished directly.
                // Without a program editor, nothing runs and no event is raised.
                this.programEditor.ProgramSequence.Abort(true);
                this.programEditor.ProgramSequence.DebugMode = false;
                this.ExecutionFinished(this, new ExecutionEventArgs(this.definition));
            }
        }

        /// <summary>
        /// このページセットを含む親ウィンドウ等が，閉じてよい状態にあるかどうか検査する。
        /// </summary>
        /// <returns>閉じてよければtrue, だめならfalse</returns>
        public bool CanClose() {
            // Closing is refused only while the editor is in Debugging; with no editor, no
            // debugging can be under way.
            return (this.programEditor == null) ||
                (this.programEditor.EditorState != ProgramEditorState.Debugging);
        }

        /// <summary>
        /// Keypad callback; each call asks the definition afresh, so the lists reflect its current
        /// state.
        /// </summary>
        private string[] QueryFunctionsForDUTParameters() {
            return this.definition.QueryFunctionsForDutParameters();
        }

        private string[] QueryVariablesForDUTParameters() {
            return this.definition.QueryVariablesForDutParameters();
        }

        private string[] QueryFunctionsForTestParameters() {
            return this.definition.QueryFunctionsForTestParameters();
        }

        private string[] QueryVariablesForTestParameters() {
            return this.definition.QueryVariablesForTestParameters();
        }

        /// <summary>
        /// Entering Edit ends a run, so the flag is cleared and ExecutionFinished raised; entering
        /// Debugging sets the flag; any other state leaves both unchanged.
        /// </summary>
        private void HandleProgramEditorStateChange(object sender, EventArgs e) {
            switch (programEditor.EditorState) {
            case ProgramEditorState.Edit:
                executing = false;
                ExecutionFinished(this, new ExecutionEventArgs(this.definition));
                break;
            case ProgramEditorState.Debugging:
                executing = true;
                break;
            }
        }

        private void PreprocessForDebugging(object sender,
            System.ComponentModel.CancelEventArgs args) {
            // ExecutionStarting is raised only when no run is in progress. An NlsException from a
            // subscriber is shown through the messenger and cancels the debug start; other
            // exceptions propagate to the editor.
            if (!this.executing) {
                try {
                ExecutionStarting(this, new ExecutionEventArgs(definition));
                } catch (NlsException ex) {
                    messenger.Notify(ex);
                    args.Cancel = true;
                }
            }
        }

        private void argUI_TestContentsPageFocused(object sender, EventArgs e) {
            // The wait cursor covers the possibly slow editor creation; finally restores the
            // previous cursor even if construction throws.
            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                // Creation happens once; later focus events on the contents page do nothing.
                if (programEditor == null)
                {
                    // ユーザプリファレンス初期化
                    userPreference = new EditorPreference();
                    
                    // ユーザプリファレンスの情報によりエディタのレイアウトを決定。
                    if (userPreference.PreferenceData.General.EditorMainWindow.EditorMainWindowFixedLayout)
                    {
                        // The fixed-layout preference selects ProgramEditor; otherwise
                        // ProgramEditor2 is built and is also given the profile name.
                        programEditor = new ProgramEditor(this.definition.Procedure, this.pluginEditorProviders, this.pluginGroupCoordinatorProviders);
                    }
                    else
                    {
                        programEditor = new ProgramEditor2(this.definition.Procedure, this.pluginEditorProviders, this.pluginGroupCoordinatorProviders, this.definition.Profile.Name);
                    }
                    // 初めて制御ページに入った時に、あらためて
                    // 編集プログラムユーザコントロールを生成。
                    programEditor.SetItemizer(this.itemizer);
                    // The current services are applied before the control is shown, so the new
                    // editor uses whatever was set earlier.
                    programEditor.SetMessenger(this.messenger);
                    // デバッグ機能がロックされているかどうか確認。
                    if (debuggable) {
                        // Applies the lock state recorded by LockDebugging or UnlockDebugging
                        // before this editor existed.
                        programEditor.UnlockDebugging();
                    } else {
                        programEditor.LockDebugging();
                    }
                    // 生成した編集プログラムユーザコントロールを配置。
                    gui.TestContentsUI = programEditor.ProgramEditorControl;
                    // Hooked once, because this block runs only for the first creation of the
                    // editor.
                    programEditor.EditorStateChanged += HandleProgramEditorStateChange;
                    programEditor.DebugModeStarting += PreprocessForDebugging;
                }
            } finally {
                Cursor.Current = currentCursor;
            }
        }

        private void argUI_TestOutputPageFocused(object sender, EventArgs e) {
            // The first focus creates the controller from the current analysis; each later focus
            // refreshes it so that newly produced results appear.
            if (this.outputEditor == null) {
                // 初めて出力ページの入った時にあらためて
                // 出力値表示ユーザコントロールを生成。
                this.outputEditor = new TestOutputPageController(gui.TestOutputUI, definition.Analysis);
                // Uses the current services, as the program editor does at creation.
                outputEditor.SetItemizer(this.itemizer);
                outputEditor.SetMessenger(this.messenger);
            } else {
                // 毎回出力ページに入った時、結果の表示を更新。
                this.outputEditor.Refresh(definition.Analysis);
            }
        }

        /// <summary>
        /// ウィンドウレイアウトを即時にリセットする。
        /// </summary>
        public void ResetWindowLayout() {
            // Does nothing until the program editor exists.
            if (this.programEditor != null) {
                this.programEditor.ResetWindowLayout();
            }
        }

        /// <summary>
        /// No-op initial handler for both execution events.
        /// </summary>
        private static void Fallback(object sender, ExecutionEventArgs e) {
            // 空実装。
        }
    }
}
