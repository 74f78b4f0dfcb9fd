/*
 * Shows one editable parameter row: a selection radio button and three fields for name, numeric
 * default and description, each bound to one sub-proxy of the ApplicationTestParamProxy given
 * through Proxy. Clicking the radio button or entering any field reports the row as clicked
 * through the base OnItemClicked. Focus entering or leaving a field sends a menu state array from
 * stateList, plus the field itself, through changeMenu to EditMenuChangeRequest subscribers.
 * OnResize scales the name field with the row width and packs the other two fields after it. The
 * remaining interface members are stubs that ignore writes, throw on reads or drop event handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// <see cref="DUTParamEditor"/> は選択機能及びパラメータ編集機能を提供します.
	/// </summary>
	public class DUTParamEditor : ParamEditor, IApplicationTestParamEditorUI, IItemizing, IMessaging
	{
		#region フィールド

		/// <summary>
		/// Combined delegate of every EditMenuChangeRequest subscriber; changeMenu invokes it and
		/// does nothing while it is null.
		/// </summary>
		private EditMenuChangeRequestEventHandler editMenuChangeRequestHandler;
		private ApplicationTestParamProxy proxy;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RadioButton radioButton_Selected;
		private Agilent.B1500.GuiModels.TextBoxStringField textBox_Name;
		private Agilent.B1500.GuiModels.TextBoxNumericField textBox_NumDefault;
		private Agilent.B1500.GuiModels.TextBoxStringField textBox_Description;

		#endregion

		#region　イベント

		/// <summary>
		/// Each accessor reads the current delegate, builds the combined or reduced one, and stores
		/// it only if the field still holds what was read, retrying otherwise, so concurrent add
		/// and remove calls cannot overwrite each other.
		/// </summary>
		event EditMenuChangeRequestEventHandler editMenuChangeRequest 
		{
			add 
			{
				EditMenuChangeRequestEventHandler temp;
				EditMenuChangeRequestEventHandler current;
				do 
				{
					temp = editMenuChangeRequestHandler;
					current = (EditMenuChangeRequestEventHandler)Delegate.Combine(temp, value);
				}
				while (System.Threading.Interlocked.CompareExchange(ref editMenuChangeRequestHandler, current, temp) != temp);
			}
			remove 
			{
				EditMenuChangeRequestEventHandler temp;
				EditMenuChangeRequestEventHandler current;
				do 
				{
					temp = editMenuChangeRequestHandler;
					current = (EditMenuChangeRequestEventHandler)Delegate.Remove(temp, value);
				}
				while (System.Threading.Interlocked.CompareExchange(ref editMenuChangeRequestHandler, current, temp) != temp);
			}
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// 選択状態を返します.
		/// </summary>
		/// <returns>選択状態を表す<see cref = "Boolean"/></returns>
		/// <remarks>選択状態とは, エディタが編集可能であるということを表します</remarks>
		public override bool Selected 
		{
			get 
			{
				return this.radioButton_Selected.Checked;
			}
			set 
			{
				this.radioButton_Selected.Checked = value;
			}
		}

		/// <summary>
		/// パラメータ名を返します.
		/// </summary>
		/// <returns>パラメータ名を表す<see cref = "String"/></returns>
		public string ParamName 
		{
			get 
			{
				return this.textBox_Name.Text;
			}
			set 
			{
				this.textBox_Name.Text = value;
			}
		}

		/// <summary>
		/// デフォルト値を返します.
		/// </summary>
		/// <returns>デフォルト値を表す<see cref = "String"/></returns>
		public string NumDefault 
		{
			get 
			{
				return this.textBox_NumDefault.Text;
			}
			set 
			{
				this.textBox_NumDefault.Text = value;
			}
		}

		/// <summary>
		/// パラメータ説明を返します.
		/// </summary>
		/// <returns>パラメータ説明を表す<see cref = "String"/></returns>
		public string Description 
		{
			get 
			{
				return this.textBox_Description.Text;
			}
			set 
			{
				this.textBox_Description.Text = value;
			}
		}

		/// <summary>
		/// This editor only handles numeric parameters, so the type is fixed and assignments are
		/// discarded.
		/// </summary>
		public string ParamType 
		{
			set {}
			get 
			{
				return "Numeric";
			}
		}

		/// <summary>
		/// From here through Ext, setters drop the value and getters throw NotSupportedException,
		/// so callers may assign these properties but must not read them.
		/// </summary>
		public string ResDefault
		{
			set {}
			get
			{
				throw new System.NotSupportedException();
			}
		}

		public string StrDefault
		{
			set {}
			get
			{
				throw new System.NotSupportedException();
			}
		}

		public bool Align
		{
			set {}
			get
			{
				throw new System.NotSupportedException();
			}
		}

		public string LocationX
		{
			set {}
			get
			{
				throw new System.NotSupportedException();
			}
		}

		public string LocationY
		{
			set {}
			get
			{
				throw new System.NotSupportedException();
			}
		}

		public string FieldWidth
		{
			set {}
			get
			{
				throw new System.NotSupportedException();
			}
		}

		public bool Ext
		{
			set {}
			get
			{
				throw new System.NotSupportedException();
			}
		}

		#endregion

		#region メソッド

		/// <summary>
		/// The numeric field's coordinator proxy must implement INumericProxyManip; otherwise the
		/// as-cast yields null and the call throws NullReferenceException.
		/// </summary>
		public void AssertNumericValueChange()
		{
			(this.textBox_NumDefault.Coordinator.Proxy as INumericProxyManip).AssertValueChange();
		}

		public void AssertResourceValueChange()
		{
			//Can not implement..
		}

		public void AssertStringValueChange()
		{
			//Can not implement..
		}

		public void AssertVectorValueChange()
		{
			//Can not implement..
		}

		public void AssertAlignmentChange()
		{
			//Can not implement..
		}

		#endregion
	
		#region　未実装イベント定義

		/// <summary>
		/// These accessors keep no handler, so subscribers are accepted but never notified.
		/// </summary>
		public event ParamEditEventHandler Type_Changed {add{} remove{}}
		public event ParamEditEventHandler Ext_Entered {add{} remove{}}
		public event ParamEditEventHandler Align_Entered {add{} remove{}}

		#endregion

		/// <summary>
		/// Matches the designer layout, where the name field is 128 wide in a 690-wide row;
		/// OnResize keeps that ratio.
		/// </summary>
		private static readonly int nameWidthBasis = 128;
		private static readonly int totalWidthBasis = 690;


		/// <summary>
		/// <see cref="DUTParamEditor"/> の新しいインスタンスを初期化します.
		/// </summary>
		public DUTParamEditor()
		{
			// コンパイラの定型動作です.
			InitializeComponent();
			// No proxy is bound until the Proxy setter runs, so the fields start without one.
			proxy = null;
			//コントロールを初期化後、イベントハンドラを登録してください.
			this.radioButton_Selected.Click += 
				new System.EventHandler(this.radioButton_Selected_Click);
			// Entering a field by keyboard or mouse raises the same item click as the radio
			// button, so the owner selects this row either way.
			this.textBox_Name.Enter +=
				new EventHandler(this.editor_Click);
			this.textBox_NumDefault.Enter +=
				new EventHandler(this.editor_Click);
			this.textBox_Description.Enter +=
				new EventHandler(this.editor_Click);
			// Must run after InitializeComponent, because it walks Controls and the children exist
			// only from then on.
			setFocusCallbacks(this);
		}

		/// <summary>
		/// エディタに対応するパラメータのプロキシを取得または設定します.
		/// </summary>
		public ApplicationTestParamProxy Proxy
		{
			get
			{
				return this.proxy;
			}
			set
			{
				// The editor proxy is stored before the sub-proxies are read, so a null value
				// throws NullReferenceException with the stored proxy already replaced.
				this.proxy = value;
				this.textBox_Name.Coordinator.Proxy = value.NameProxy;
				this.textBox_NumDefault.Coordinator.Proxy = value.NumDefvalueProxy;
				this.textBox_Description.Coordinator.Proxy = value.DescriptionProxy;
			}
		}

		/// <summary>
		/// フィールドの座標が管理クラスから正確に取得できるように,
		/// プロパティを返します.
		/// </summary>
		public FieldLocations FieldLocations
		{
			get
			{
				// Wraps the live field controls, so the returned positions follow any later
				// OnResize.
				return new FieldLocations
				(this.textBox_Name,
					this.textBox_NumDefault,
					this.textBox_Description);
			}
		}

		/// <summary>
		/// 編集メニューの状態と編集メニューのインスタンスを通知するイベントです.
		/// </summary>
		public event EditMenuChangeRequestEventHandler EditMenuChangeRequest
		{
			add 
			{
				// Forwards to the private event so the handler ends up in
				// editMenuChangeRequestHandler, which changeMenu invokes.
				editMenuChangeRequest += value;
			}
			remove 
			{
				editMenuChangeRequest -= value;
			}
		}

		/// <summary>
		/// 各入力フィールドに<see cref="IItemizer"/>を設定します.
		/// </summary>
		/// <param name="argItemizer">設定する<see cref="IItemizer"/></param>
		public void SetItemizer(IItemizer argItemizer)
		{
			((ITextFieldCoordinator)this.textBox_Name.Coordinator).Itemizer = argItemizer;
			((ITextFieldCoordinator)this.textBox_NumDefault.Coordinator).Itemizer = argItemizer;
			((ITextFieldCoordinator)this.textBox_Description.Coordinator).Itemizer = argItemizer;
		}

		/// <summary>
		/// 名前及びデフォルト値フィールドに<see cref="IMessenger"/>を設定します.
		/// </summary>
		/// <param name="argMessenger">設定する<see cref="IMessenger"/></param>
		public void SetMessenger(IMessenger argMessenger)
		{
			((ITextFieldCoordinator)this.textBox_Name.Coordinator).Messenger = argMessenger;
			((ITextFieldCoordinator)this.textBox_NumDefault.Coordinator).Messenger = argMessenger;
		}

		/// <summary>
		/// デフォルト値フィールドに<see cref="NumericKeyPad"/>を設定します.
		/// </summary>
		/// <param name="argKeypad">設定する<see cref="NumericKeyPad"/></param>
		public void SetKeypad(NumericKeyPad argKeypad)
		{
			((IKeypadCoordinator)this.textBox_NumDefault.Coordinator).SetKeypad(argKeypad);
		}

		protected override void OnResize(EventArgs e)
		{
			// 基本クラスの OnResize メソッドを呼び出します.
			base.OnResize(e);

			// The fields are null until InitializeComponent creates them, so a resize before that
			// point skips the layout.
			if (this.textBox_Name != null
				&& this.textBox_NumDefault != null
				&& this.textBox_Description != null)
			{
				// Multiplying before dividing keeps integer precision; at width 345 the name field
				// becomes 128 * 345 / 690 = 64.
				this.textBox_Name.Width =
					(nameWidthBasis * this.Width / totalWidthBasis);
				// Name keeps its Left of 23, so at width 690 it spans 23 to 151, the default value
				// starts at 151 and ends at 271, and the description fills 690 - 271 = 419.
				this.textBox_NumDefault.Left = this.textBox_Name.Right;
				this.textBox_Description.Left = this.textBox_NumDefault.Right;
				this.textBox_Description.Width =
					(this.Width - this.textBox_Description.Left);
			}
		}

		#region 文字列入力フィールドのフォーカスを検知するメソッド

		/// <summary>
		/// コントロールのフォーカス検知用のハンドラを登録します.
		/// </summary>
		/// <param name="parent">対象の親コントロール</param>
		private void setFocusCallbacks(Control parent)
		{
			// Recurses before attaching, so every nested child also gets gotFocus and lostFocus on
			// Enter and Leave.
			foreach (Control ctrl in parent.Controls) 
			{
				if (ctrl.Controls != null)
				{
					//再帰呼び出し
					setFocusCallbacks(ctrl);
				}
				ctrl.Enter += new EventHandler(gotFocus);
				ctrl.Leave += new EventHandler(lostFocus);
			}
		}

		/// <summary>
		/// フォーカスが当たったときのイベントメソッドです.
		/// 文字列入力欄であればメニュー制御用のデリゲートを格納した配列を取得する
		/// 呼び出し用のメソッドを呼び出します.
		/// </summary>
		/// <param name="sender">イベントの送り主</param>
		/// <param name="e">イベント引数</param>
		private void gotFocus(object sender, EventArgs e)
		{
			// Fields are matched by Name, so name and description share the text box menu state,
			// while the numeric default uses the various box state.
			if (sender is TextBoxStringField) 
			{
				//<c>TextBoxStringField</c>でキャストしてください.
				TextBoxStringField stringField = (TextBoxStringField)sender;

				if (this.textBox_Name.Name.Equals(stringField.Name))
				{
					// 名前フィールドフォーカス用メニュー制御のデリゲート配列
					this.changeMenu
						(stateList.EditMenuDefinitionTextBoxSelectState,
						this.textBox_Name);
				}

				if (this.textBox_Description.Name.Equals(stringField.Name))
				{
					// 説明フィールドフォーカス用メニュー制御のデリゲート配列
					this.changeMenu
						(stateList.EditMenuDefinitionTextBoxSelectState,
						this.textBox_Description);
				}
			}

			if (sender is TextBoxNumericField)
			{
				//<c>TextBoxNumericField</c>でキャストしてください.
				TextBoxNumericField numField = (TextBoxNumericField)sender;

				if (this.textBox_NumDefault.Name.Equals(numField.Name))
				{
					// デフォルト値フィールドフォーカス用メニュー制御のデリゲート配列
					this.changeMenu
						(stateList.EditMenuDefinitionVariousBoxSelectState,
						this.textBox_NumDefault);
				}
			}
		}


		/// <summary>
		/// フォーカスを失ったときのイベントメソッドです.
		/// 文字列入力欄であればメニュー制御用のデリゲートを格納した配列を取得する
		/// 呼び出し用のメソッドを呼び出します.
		/// </summary>
		/// <param name="sender">イベントの送り主</param>
		/// <param name="e">イベント引数</param>
		private void lostFocus(object sender, EventArgs e)
		{
			// Leaving any of the three fields restores the initial menu state with that field as
			// the menu.
			if (sender is TextBoxStringField) 
			{
				//<c>TextBoxStringField</c>でキャストしてください.
				TextBoxStringField stringField = (TextBoxStringField)sender;

				if (this.textBox_Name.Name.Equals(stringField.Name))
				{
					// 名前フィールド用メニュー制御のデリゲート配列
					this.changeMenu
						(stateList.EditMenuDefinitionInitState,
						this.textBox_Name);
				}

				if (this.textBox_Description.Name.Equals(stringField.Name))
				{
					// 説明フィールド用メニュー制御のデリゲート配列
					this.changeMenu
						(stateList.EditMenuDefinitionInitState,
						this.textBox_Description);
				}
			}

			if (sender is TextBoxNumericField)
			{
				//<c>TextBoxNumericField</c>でキャストしてください.
				TextBoxNumericField numField = (TextBoxNumericField)sender;

				if (this.textBox_NumDefault.Name.Equals(numField.Name))
				{
					// デフォルト値フィールド用メニュー制御のデリゲート配列
					this.changeMenu
						(stateList.EditMenuDefinitionInitState,
						this.textBox_NumDefault);
				}
			}
		}

		#endregion

		#region フォーカスイベント

		/// <summary>
		/// Fires when focus enters the row as a whole and sends the same menu state that gotFocus
		/// would send for whichever field holds focus.
		/// </summary>
		private void DUTParamEditor_Enter(object sender, EventArgs e)
		{
			// フォーカスが入った場合, 名前が入力欄にフォーカスがある場合,
			// エディット画面用のデリゲート配列を取得して
			// メニュー制御メソッドを呼び出す.
			if (this.textBox_Name.Focused)
			{
				this.changeMenu
					(stateList.EditMenuDefinitionTextBoxSelectState,
					this.textBox_Name);
			}

			if (this.textBox_NumDefault.Focused)
			{
				this.changeMenu
					(stateList.EditMenuDefinitionVariousBoxSelectState,
					this.textBox_NumDefault);
			}

			if (this.textBox_Description.Focused)
			{
				this.changeMenu
					(stateList.EditMenuDefinitionTextBoxSelectState,
					this.textBox_Description);
			}
		}


		/// <summary>
		/// Mirrors the enter handler and restores the initial menu state for the field that still
		/// has focus.
		/// </summary>
		private void DUTParamEditor_Leave(object sender, EventArgs e)
		{
			// フォーカスを失った場合, 名前が入力欄にあった場合,
			// エディット画面用のデリゲート配列を取得して
			// メニュー制御メソッドを呼び出す.
			if (this.textBox_Name.Focused)
			{
				this.changeMenu
					(stateList.EditMenuDefinitionInitState,
					this.textBox_Name);
			}

			if (this.textBox_NumDefault.Focused)
			{
				this.changeMenu
					(stateList.EditMenuDefinitionInitState,
					this.textBox_NumDefault);
			}

			if (this.textBox_Description.Focused)
			{
				this.changeMenu
					(stateList.EditMenuDefinitionInitState,
					this.textBox_Description);
			}
		}
		#endregion

		#region メニュー制御メソッド

		/// <summary>
		/// Source of the int arrays passed to changeMenu; each editor creates its own instance.
		/// </summary>
		private MenuStateList stateList = new MenuStateList();

		/// <summary>
		/// メニューの制御を行うメソッドです.
		/// </summary>
		/// <param name="list">編集メニューの状態値</param>
		/// <param name="menu">編集メニューのインスタンス</param>
		private void changeMenu(int[] list, IEditMenu menu)
		{
			// With no subscriber the request is dropped silently.
			if (this.editMenuChangeRequestHandler != null)
			{
				this.editMenuChangeRequestHandler.Invoke(list, menu);
			}
		}
		#endregion

		#region Dispose メソッド

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします.
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は<c>true</c>, 
		/// それ以外の場合は<c>false</c></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}

			}
			base.Dispose(disposing);
		}

		#endregion

		#region イベント ハンドラ定義

		/// <summary>
		/// Both the radio button click and a field Enter raise the base item click with this editor
		/// as the target; the collection uses that target to select the row.
		/// </summary>
		private void radioButton_Selected_Click(object sender, EventArgs e)
		{
			this.OnItemClicked
				(new ParamEditEventArgs(this));
		}


		private void editor_Click(object sender, System.EventArgs e) 
		{
			this.OnItemClicked
				(new ParamEditEventArgs(this));
		}

		#endregion

		#region コンポーネント デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです.
		/// コード エディタで変更しないでください.
		/// </summary>
		private void InitializeComponent()
		{
			this.radioButton_Selected = new System.Windows.Forms.RadioButton();
			this.textBox_Name = new Agilent.B1500.GuiModels.TextBoxStringField();
			this.textBox_NumDefault = new Agilent.B1500.GuiModels.TextBoxNumericField();
			this.textBox_Description = new Agilent.B1500.GuiModels.TextBoxStringField();
			this.SuspendLayout();
			// 
			// radioButton_Selected
			// 
			this.radioButton_Selected.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.radioButton_Selected.Location = new System.Drawing.Point(3, 4);
			this.radioButton_Selected.Name = "radioButton_Selected";
			this.radioButton_Selected.Size = new System.Drawing.Size(14, 22);
			this.radioButton_Selected.TabIndex = 1;
			// 
			// textBox_Name
			// 
			this.textBox_Name.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBox_Name.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBox_Name.Location = new System.Drawing.Point(23, 4);
			this.textBox_Name.Name = "textBox_Name";
			this.textBox_Name.ReadOnly = false;
			this.textBox_Name.Size = new System.Drawing.Size(128, 22);
			this.textBox_Name.TabIndex = 2;
			// 
			// textBox_NumDefault
			// 
			this.textBox_NumDefault.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBox_NumDefault.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBox_NumDefault.Location = new System.Drawing.Point(151, 4);
			this.textBox_NumDefault.Name = "textBox_NumDefault";
			this.textBox_NumDefault.ReadOnly = false;
			this.textBox_NumDefault.Size = new System.Drawing.Size(120, 22);
			this.textBox_NumDefault.TabIndex = 3;
			this.textBox_NumDefault.ToggledNumericKeyPadButton = false;
			// 
			// textBox_Description
			// 
			this.textBox_Description.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBox_Description.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBox_Description.Location = new System.Drawing.Point(271, 4);
			this.textBox_Description.Name = "textBox_Description";
			this.textBox_Description.ReadOnly = false;
			this.textBox_Description.Size = new System.Drawing.Size(417, 22);
			this.textBox_Description.TabIndex = 4;
			// 
			// DUTParamEditor
			// 
			this.Controls.Add(this.textBox_Description);
			this.Controls.Add(this.textBox_NumDefault);
			this.Controls.Add(this.textBox_Name);
			this.Controls.Add(this.radioButton_Selected);
			this.Name = "DUTParamEditor";
			this.Size = new System.Drawing.Size(690, 32);
			this.Enter += new System.EventHandler(this.DUTParamEditor_Enter);
			this.Leave += new System.EventHandler(this.DUTParamEditor_Leave);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
