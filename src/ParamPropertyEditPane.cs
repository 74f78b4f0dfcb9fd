/*
 * Stacks six parameter property editors on one base panel and exposes each through its UI
 * interface, so the edit providers can bring the matching editor forward. Edit-menu change
 * requests from five of the editors (all except the default one) pass unchanged through changeMenu
 * to subscribers of the pane's own EditMenuChangeRequest event.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest {
	/// <summary>
	/// パラメータプロパティの編集ペインを実装します。
	/// </summary>
	public class ParamPropertyEditPane : TitledParamEditPane {
		private System.ComponentModel.IContainer components;

		private StringParamPropertyEditor stringParamPropertyEditor;
		private ResourceParamPropertyEditor resourceParamPropertyEditor;
		private NumericParamPropertyEditor numericParamPropertyEditor;
		private DefaultParamPropertyEditor defaultParamPropertyEditor;
		private VectorParamPropertyEditor vectorParamPropertyEditor;
		private ALWaveformParamPropertyEditor alwaveformParamPropertyEditor;

		public ParamPropertyEditPane() {
			InitializeComponent();
			numericParamPropertyEditor.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler( paramPropertyEditor_EditMenuChangeRequest );
			resourceParamPropertyEditor.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler( paramPropertyEditor_EditMenuChangeRequest );
			stringParamPropertyEditor.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler( paramPropertyEditor_EditMenuChangeRequest );
			vectorParamPropertyEditor.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler( paramPropertyEditor_EditMenuChangeRequest );
			alwaveformParamPropertyEditor.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler( paramPropertyEditor_EditMenuChangeRequest );
		}

		private void paramPropertyEditor_EditMenuChangeRequest(int[] list, IEditMenu menu) {
			changeMenu( list, menu );
		}

		/// <summary>
		/// デフォルト・エディタのＵＩインターフェイスを返します。
		/// </summary>
		public IParamPropertyEditorUI DefaultPropertyUI {
			get {
				return defaultParamPropertyEditor;
			} 
		}
		/// <summary>
		/// 数値エディタのＵＩインターフェイスを返します。
		/// </summary>
		public INumericParamPropertyEditorUI NumericPropertyUI {
			get {
				return numericParamPropertyEditor;
			} 
		}
		/// <summary>
		/// リソースパス・エディタのＵＩインターフェイスを返します。
		/// </summary>
		public IResourceParamPropertyEditorUI ResourcePropertyUI {
			get {
				return resourceParamPropertyEditor;
			} 
		}
		/// <summary>
		/// ストリングスエディタのＵＩインターフェイスを返します
		/// </summary>
		public IStringParamPropertyEditorUI StringPropertyUI {
			get {
				return stringParamPropertyEditor;
			}
		}
		/// <summary>
		/// ベクタ・エディタのＵＩインターフェイスを返します。
		/// </summary>
		public IVectorParamPropertyEditorUI VectorPropertyUI {
			get {
				return vectorParamPropertyEditor;
			}
		}
		/// <summary>
		/// 波形メモリエディタのＵＩインターフェイスを返します。
		/// </summary>
		public IALWaveformParamPropertyEditorUI ALWaveformPropertyUI {
			get {
				return alwaveformParamPropertyEditor;
			}
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad (e);
			// By load time, InitializeComponent has already placed all six editors on basepanel,
			// so the traits are applied to a filled panel.
			new FieldSetTraits().ApplyTo(basepanel);
		}

		/// <summary>
		/// This is the backing delegate for the public event; the explicit add and remove let
		/// changeMenu test and invoke it directly.
		/// </summary>
		private event EditMenuChangeRequestEventHandler editMenuChangeRequest;
		public event EditMenuChangeRequestEventHandler EditMenuChangeRequest {
			add {
				editMenuChangeRequest += value;
			}
			remove {
				editMenuChangeRequest -= value;
			}
		}

		private void changeMenu( int[] list, IEditMenu menu ) {
			// If nothing has subscribed, the request is dropped instead of invoking a null
			// delegate.
			if(editMenuChangeRequest != null) {
				editMenuChangeRequest(list, menu);
			}
		}



		#region コンポーネントデザイナで生成されたコード 

		/// <summary>
		/// The component container is disposed only on an explicit Dispose, not from a finalizer;
		/// base.Dispose runs in both cases.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if( disposing ){
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each editor gets a distinct Z_Order from 0 (default) to 5 (AL waveform). The numeric
		/// provider later overwrites the numeric editor's value of 1 with 0 or 99 as it is shown or
		/// hidden.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParamPropertyEditPane));
			this.stringParamPropertyEditor = new StringParamPropertyEditor();
			this.resourceParamPropertyEditor = new ResourceParamPropertyEditor();
			this.numericParamPropertyEditor = new NumericParamPropertyEditor();
			this.defaultParamPropertyEditor = new DefaultParamPropertyEditor();
			this.vectorParamPropertyEditor = new VectorParamPropertyEditor();
			this.alwaveformParamPropertyEditor = new ALWaveformParamPropertyEditor();
			this.basepanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// label_Caption
			// 
			this.label_Caption.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(183)), ((System.Byte)(181)), ((System.Byte)(177)));
			resources.ApplyResources(this.label_Caption, "label_Caption");
			// 
			// basepanel
			// 
			resources.ApplyResources(this.basepanel, "basepanel");
			this.basepanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(239)), ((System.Byte)(236)));
			this.basepanel.Controls.Add(this.defaultParamPropertyEditor);
			this.basepanel.Controls.Add(this.numericParamPropertyEditor);
			this.basepanel.Controls.Add(this.resourceParamPropertyEditor);
			this.basepanel.Controls.Add(this.stringParamPropertyEditor);
			this.basepanel.Controls.Add(this.vectorParamPropertyEditor);
			this.basepanel.Controls.Add(this.alwaveformParamPropertyEditor);
			// 
			// stringParamPropertyEditor
			// 
			resources.ApplyResources(this.stringParamPropertyEditor, "stringParamPropertyEditor");
			this.stringParamPropertyEditor.Name = "stringParamPropertyEditor";
			this.stringParamPropertyEditor.Z_Order = 3;
			// 
			// resourceParamPropertyEditor
			// 
			resources.ApplyResources(this.resourceParamPropertyEditor, "resourceParamPropertyEditor");
			this.resourceParamPropertyEditor.Name = "resourceParamPropertyEditor";
			this.resourceParamPropertyEditor.Z_Order = 2;
			// 
			// numericParamPropertyEditor
			// 
			this.numericParamPropertyEditor.Digits = "";
			resources.ApplyResources(this.numericParamPropertyEditor, "numericParamPropertyEditor");
			this.numericParamPropertyEditor.Max = "";
			this.numericParamPropertyEditor.Min = "";
			this.numericParamPropertyEditor.Name = "numericParamPropertyEditor";
			this.numericParamPropertyEditor.Resolution = "";
			this.numericParamPropertyEditor.Unit = "";
			this.numericParamPropertyEditor.Z_Order = 1;
			// 
			// defaultParamPropertyEditor
			// 
			resources.ApplyResources(this.defaultParamPropertyEditor, "defaultParamPropertyEditor");
			this.defaultParamPropertyEditor.Name = "defaultParamPropertyEditor";
			this.defaultParamPropertyEditor.Z_Order = 0;
			// 
			// vectorParamPropertyEditor
			// 
			this.vectorParamPropertyEditor.Digits = "";
			resources.ApplyResources(this.vectorParamPropertyEditor, "vectorParamPropertyEditor");
			this.vectorParamPropertyEditor.Max = "";
			this.vectorParamPropertyEditor.Min = "";
			this.vectorParamPropertyEditor.Name = "vectorParamPropertyEditor";
			this.vectorParamPropertyEditor.Resolution = "";
			this.vectorParamPropertyEditor.Unit = "";
			this.vectorParamPropertyEditor.Z_Order = 4;
			// 
			// alwaveformParamPropertyEditor
			// 
			resources.ApplyResources(this.alwaveformParamPropertyEditor, "alwaveformParamPropertyEditor");
			this.alwaveformParamPropertyEditor.Name = "alwaveformParamPropertyEditor";
			this.alwaveformParamPropertyEditor.Z_Order = 5;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "ParamPropertyEditPane";
			this.basepanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
