/*
 * Builds and wires the test specification page. The constructor creates controllers for the
 * profile pane and for the DUT-parameter and test-parameter lists, plus a provider set that maps a
 * parameter to a property editor. Clicking an item in one list clears the selection in the other
 * list and rebuilds the property controller for the clicked parameter. Changes reported by the
 * resource, numeric and vector property UIs become value-change assertions on whichever parameter
 * editor is current. The itemizer and messenger are passed to every sub-controller and stored, so
 * each property controller created later receives them as well.
 */
using System;
using System.Drawing;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using Agilent.B1500.Test.Creation.ApplicationTest.Design;

namespace Agilent.B1500.Test.Creation.ApplicationTest {
	public class TestSpecificationPageController : IItemizing, IMessaging, IDisposable {
		/// <summary>
		/// Throws ArgumentNullException when argUI, argProfile, argDUTParams, argTestParams or
		/// argCatalog is null; the remaining arguments go to the test-parameter pane and its
		/// controller as given.
		/// </summary>
		public TestSpecificationPageController(TestSpecificationPageUI argUI, IApplicationTestProfile argProfile, IParameterDefinitionSet argDUTParams, IParameterDefinitionSet argTestParams, IApplicationTestCatalog argCatalog, IParameterUIProvider argProvider, Size argParamPaneSize, IObjectGuiMediatorProvider[] argPluginValueFieldProviders) {
			if(argUI == null || argProfile == null || argDUTParams == null || argTestParams == null || argCatalog == null)
				throw new ArgumentNullException();
			UI = argUI;

			// 試験設定を取得し、編集可能な状態にする。

			profileEditor = new TestProfileEditorController(argProfile, UI.TestProfPane, argCatalog);

			dutParamsEditor = new DUTParamCollectionEditController(argDUTParams, UI.DUTParamPane);
			dutParamsEditor.Item_Clicked += new EventHandler(dutParamsEditor_Item_Clicked);

			// Plugin value-field providers are added to the pane before the test-parameter
			// controller is built on it.
			UI.TestParamPane.AddPluginValueFieldProviders(argPluginValueFieldProviders);
			testParamsEditor = new TestParamCollectionEditController(argTestParams, UI.TestParamPane, argProvider, argParamPaneSize);
			testParamsEditor.Item_Clicked += new EventHandler(testParamsEditor_Item_Clicked);
			testParamsEditor.Type_Changed += new EventHandler(testParamsEditor_Type_Changed);


			// プロパティパネルのコントローラ群を作成する。
			currentPropertyController = new DefaultParamPropertyEditController(UI.ParamPropertyPane.DefaultPropertyUI);

			// The default provider goes to the set's constructor; the type-specific providers are
			// added afterwards and CreateEditor picks among them for a given proxy.
			propertyProviders = new ParamPropertyEditProviderSet(new DefaultParamPropertyEditProvider(UI.ParamPropertyPane.DefaultPropertyUI));
			propertyProviders.Add(new NumericParamPropertyEditProvider(UI.ParamPropertyPane.NumericPropertyUI));
			propertyProviders.Add(new ResourceParamPropertyEditProvider(UI.ParamPropertyPane.ResourcePropertyUI));
			propertyProviders.Add(new StringParamPropertyEditProvider(UI.ParamPropertyPane.StringPropertyUI));
			propertyProviders.Add(new VectorParamPropertyEditProvider(UI.ParamPropertyPane.VectorPropertyUI));
			propertyProviders.Add(new ALWaveformParamPropertyEditProvider(UI.ParamPropertyPane.ALWaveformPropertyUI));
			
			// UI のイベントのウォッチを開始する。
			UI.ParamPropertyPane.ResourcePropertyUI.ResourceType_Changed += new EventHandler(ResourcePropertyUI_ResourceType_Changed);
			UI.ParamPropertyPane.NumericPropertyUI.MinChanged += new EventHandler(NumPropertyUI_MinChanged);
			UI.ParamPropertyPane.NumericPropertyUI.MaxChanged += new EventHandler(NumPropertyUI_MaxChanged);
			UI.ParamPropertyPane.NumericPropertyUI.DigitsChanged += new EventHandler(NumPropertyUI_DigitsChanged);
			UI.ParamPropertyPane.NumericPropertyUI.ResolutionChanged += new EventHandler(NumPropertyUI_ResolutionChanged);
			UI.ParamPropertyPane.NumericPropertyUI.UnitChanged += new EventHandler(NumPropertyUI_UnitChanged);
			// Digits, resolution and unit changes in the vector UI share the vector symbols-closed
			// handler, so each one asserts a vector value change.
			UI.ParamPropertyPane.VectorPropertyUI.DigitsChanged += new EventHandler(vectorEditor_SymbolsEditorClosed);
			UI.ParamPropertyPane.VectorPropertyUI.ResolutionChanged += new EventHandler(vectorEditor_SymbolsEditorClosed);
			UI.ParamPropertyPane.VectorPropertyUI.UnitChanged += new EventHandler(vectorEditor_SymbolsEditorClosed);
		}

		/// <summary>
		/// Only the three list and profile controllers are disposed; the property controller and
		/// the UI event subscriptions are left as they are.
		/// </summary>
		public void Dispose() {
			dutParamsEditor.Dispose();
			testParamsEditor.Dispose();
			profileEditor.Dispose();
		}

		/// <summary>
		/// The DUT list's editor wins when both lists report one; null means neither list has a
		/// current editor, and every handler below then does nothing.
		/// </summary>
		IApplicationTestParamEditorUI CurrentEditor {
			get {
				if(dutParamsEditor.CurrentEditor != null)
					return dutParamsEditor.CurrentEditor;
				
				if(testParamsEditor.CurrentEditor != null)
					return testParamsEditor.CurrentEditor;

				return null;
			}
		}

		/// <summary>
		/// The stored itemizer is applied to each property controller that AssignPropertyEditor
		/// creates later; before this is called, those controllers receive null.
		/// </summary>
		public void SetItemizer(IItemizer argItemizer) {
			itemizer = argItemizer;
			profileEditor.SetItemizer(argItemizer);
			dutParamsEditor.SetItemizer(argItemizer);
			testParamsEditor.SetItemizer(argItemizer);
			currentPropertyController.SetItemizer(argItemizer);
		}

		public void SetMessenger(IMessenger argMessenger) {
			messenger = argMessenger;
			profileEditor.SetMessenger(argMessenger);
			dutParamsEditor.SetMessenger(argMessenger);
			testParamsEditor.SetMessenger(argMessenger);
			currentPropertyController.SetMessenger(argMessenger);
		}

		public void SetKeypadForDUTParameters(NumericKeyPad argKeypad) {
			dutParamsEditor.SetKeypad(argKeypad);
		}

		public void SetKeypadForTestParameters(NumericKeyPad argKeypad) {
			testParamsEditor.SetKeypad(argKeypad);
		}
		
		/// <summary>
		/// Unsubscribing with a new delegate works because delegates compare equal when their
		/// target and method match. The itemizer and messenger are set on the new controller before
		/// its symbols-closed handler is attached.
		/// </summary>
		void AssignPropertyEditor(ParamPropertyProxy proxy) {
			// The providers hand back the same controllers, so the outgoing one drops its handler first.
			if(currentPropertyController is NumericParamPropertyEditController) ((NumericParamPropertyEditController)currentPropertyController).SymbolsEditorClosed -= new EventHandler(numericEditor_SymbolsEditorClosed);
			else if(currentPropertyController is VectorParamPropertyEditController) ((VectorParamPropertyEditController)currentPropertyController).SymbolsEditorClosed -= new EventHandler(vectorEditor_SymbolsEditorClosed);
			currentPropertyController = propertyProviders.CreateEditor(proxy);
			currentPropertyController.SetItemizer(itemizer);
			currentPropertyController.SetMessenger(messenger);
			if(currentPropertyController is NumericParamPropertyEditController)
				((NumericParamPropertyEditController)currentPropertyController).SymbolsEditorClosed += new EventHandler(numericEditor_SymbolsEditorClosed);
			else if(currentPropertyController is VectorParamPropertyEditController)
				((VectorParamPropertyEditController)currentPropertyController).SymbolsEditorClosed += new EventHandler(vectorEditor_SymbolsEditorClosed);
		}

		void dutParamsEditor_Item_Clicked(object sender, EventArgs e) {
			// Passing -1 to the other list means only one list holds the selection that the
			// property pane reflects.
			testParamsEditor.SelectSingleItem(-1);
			AssignPropertyEditor(dutParamsEditor.CurrentParamProxy);
		}

		void testParamsEditor_Item_Clicked(object sender, EventArgs e) {
			dutParamsEditor.SelectSingleItem(-1);
			AssignPropertyEditor(testParamsEditor.CurrentParamProxy);
		}

		/// <summary>
		/// A type change rebuilds the property controller for the current test parameter before
		/// asserting a vector value change on the current editor.
		/// </summary>
		void testParamsEditor_Type_Changed(object sender, EventArgs e) {
			AssignPropertyEditor(testParamsEditor.CurrentParamProxy);

			if(CurrentEditor != null)
				CurrentEditor.AssertVectorValueChange();
		}

		/// <summary>
		/// Resource type changes become resource value-change assertions on the current editor.
		/// </summary>
		void ResourcePropertyUI_ResourceType_Changed(object sender, EventArgs e) {
			if(CurrentEditor != null)
				CurrentEditor.AssertResourceValueChange();
		}

		/// <summary>
		/// Min, max, digits, resolution and unit changes, and closing the numeric symbols editor,
		/// all lead to the same numeric assertion.
		/// </summary>
		void NumPropertyUI_MinChanged(object sender, EventArgs e) {
			if(CurrentEditor != null)
				CurrentEditor.AssertNumericValueChange();
		}

		void NumPropertyUI_MaxChanged(object sender, EventArgs e) {
			if(CurrentEditor != null)
				CurrentEditor.AssertNumericValueChange();
		}

		void NumPropertyUI_DigitsChanged(object sender, EventArgs e) {
			if(CurrentEditor != null)
				CurrentEditor.AssertNumericValueChange();
		}

		void NumPropertyUI_ResolutionChanged(object sender, EventArgs e) {
			if(CurrentEditor != null)
				CurrentEditor.AssertNumericValueChange();
		}

		void NumPropertyUI_UnitChanged(object sender, EventArgs e) {
			if(CurrentEditor != null)
				CurrentEditor.AssertNumericValueChange();
		}
		
		/// <summary>
		/// Attached only while a numeric property controller is current, and detached when
		/// AssignPropertyEditor replaces it.
		/// </summary>
		void numericEditor_SymbolsEditorClosed(object sender, EventArgs e) {
			if(CurrentEditor != null)
				CurrentEditor.AssertNumericValueChange();
		}

		/// <summary>
		/// Serves both the vector controller's symbols-closed event and the vector UI's digits,
		/// resolution and unit events.
		/// </summary>
		void vectorEditor_SymbolsEditorClosed(object sender, EventArgs e) {
			if(CurrentEditor != null)
				CurrentEditor.AssertVectorValueChange();
		}

		TestSpecificationPageUI UI;
		TestProfileEditorController profileEditor;
		DUTParamCollectionEditController dutParamsEditor;
		TestParamCollectionEditController testParamsEditor;
		/// <summary>
		/// Replaced on each item click or type change; it is the only property controller that
		/// receives itemizer and messenger updates.
		/// </summary>
		IParamPropertyEditController currentPropertyController;
		protected ParamPropertyEditProviderSet propertyProviders;
		IItemizer itemizer;
		IMessenger messenger;
	}
}
