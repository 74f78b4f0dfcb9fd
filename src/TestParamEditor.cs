/*
 * Edits one application-test parameter as a single row of WinForms fields. Setting Proxy binds
 * each field's coordinator to the matching sub-proxy and reads the Align and Optional flags into
 * the check boxes. ActivateCurrentValueField then asks fieldProviders for the control that fits
 * proxy.Default and brings it to the top, because the numeric, resource, string, vector and plugin
 * default fields are stacked in one slot. The cached itemizer, messenger and keypad are copied
 * into plugin fields created later, so the Set* methods and Proxy can come before or after those
 * fields appear. Focus changes become edit-menu state requests through changeMenu. Proxy must be
 * set before the type value changes or AssertAlignmentChange runs, because both read proxy.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Application Test parameters view.
	/// </summary>
	public class TestParamEditor : Agilent.B1500.GuiModels.Composition.ParamEditor, IApplicationTestParamEditorUI, IApplicationTestParamEditorUIManipulator, Agilent.B1500.GuiModels.Composition.IParamEditorUIManipulator, IApplicationTestParamEditorUIEvent, Agilent.B1500.GuiModels.Composition.IParamEditorUIEvent, IItemizing, IMessaging, IEditMenu
	{
		#region コントロール属性/UI表現の仕様

		// 幅の基準値
		private static readonly int nameWidthBasis = 104;
		/// <summary>
		/// Pixel widths taken from the 912-pixel design width; OnResize scales the name and
		/// default-value columns by Width/totalWidthBasis, and integer division truncates the
		/// results.
		/// </summary>
		private static readonly int defaultWidthBasis = 170;
		/// <summary>
		/// Equals the designer Size width of 912, so at design width every scaled column keeps its
		/// designer size.
		/// </summary>
		private static readonly int totalWidthBasis = 912;
		/// <summary>
		/// Fixed pixels kept to the right of the description box for the align box, X, Y, width and
		/// Ext fields; this amount is not scaled, so only the description absorbs extra width.
		/// </summary>
		private static readonly int alignXyWidthBasis = 237;    // X, Y, width用
		/// <summary>
		/// Gap between the description's right edge and the align check box: at width 912 the
		/// description ends at 675, which puts the check box at 696.
		/// </summary>
		private static readonly int alignCheckBoxMargin = 21;
		/// <summary>
		/// Gap before Ext: the width field ends at 893, which puts the Ext box at 896, matching the
		/// designer location.
		/// </summary>
		private static readonly int extCheckBoxMargin = 3;

		#endregion

		#region その他の仕様

		// メニュー制御用
		private EditMenuChangeRequestEventHandler editMenuChangeRequestHandler;

		// 既定値フィールドの切り替え用
		private ValueFieldProviderSet fieldProviders;
		/// <summary>
		/// Plugin value fields in the order they were first shown; the Set* methods loop over it so
		/// fields already added get new services. It is null until the constructor creates it after
		/// InitializeComponent, hence the null check in OnResize.
		/// </summary>
		private ArrayList pluginValueFields;
		/// <summary>
		/// Kept so AddPluginValueField can give a later plugin field the same itemizer; stays null
		/// until SetItemizer is called.
		/// </summary>
		private IItemizer itemizer;
		private IMessenger messenger;
		/// <summary>
		/// May still be null when a plugin field is added, in which case null is passed to that
		/// field's keypad coordinator.
		/// </summary>
		private NumericKeyPad keypad;

		#endregion

		#region 実装/コントロール属性

		// パラメータエディタのコントロール群（GUI用モデル）
		private RadioButton radioButton_Selected;
		private TextBoxStringField textBox_Name;
		private ComboBoxDescriptorField comboBox_Type;
		/// <summary>
		/// The numeric, resource, string and vector default fields all sit at (215,4) with width
		/// 170; ActivateCurrentValueField decides which one is shown on top.
		/// </summary>
		private TextBoxNumericField textBox_NumDefault;
		private ComboBoxDescriptorField comboBox_ResDefault;
		private ComboBoxStringField comboBox_StrDefault;
		private TextBoxVectorField textBox_VecDefault;
		private TextBoxStringField textBox_Description;
		private TextBoxNumericField textBox_X;
		private TextBoxNumericField textBox_Y;
		private TextBoxNumericField textBox_Width;
		private CheckBox checkBox_Ext;
		private CheckBox checkBox_Align;

		#endregion

		#region 実装／その他の仕様

		// メニュー制御用
		private event EditMenuChangeRequestEventHandler editMenuChangeRequest
		{
			// Backing delegate for both the private event and the public EditMenuChangeRequest;
			// changeMenu invokes it directly.
			add { editMenuChangeRequestHandler += value; }
			remove { editMenuChangeRequestHandler -= value; }
		}

		#endregion

		#region 外部仕様

		#region パラメータエディタに対する制御（IParamEditorUI）
		// 対象に対して編集エディタから制御が行われる

		/// <summary>
		/// 選択されているか否かを取得、または設定します。
		/// </summary>
		public override bool Selected
		{
			get { return radioButton_Selected.Checked; }
			set { radioButton_Selected.Checked = value; }
		}
		#endregion

		#region パラメータエディタに対するデータ属性値制御（IApplicationTestParamEditorUI）

		/// <summary>
		/// 名前を取得、または設定します。
		/// </summary>
		public string ParamName
		{
			get { return textBox_Name.Text; }
			set { textBox_Name.Text = value; }
		}

		/// <summary>
		/// 型を取得、または設定します。
		/// </summary>
		public string ParamType
		{
			get { return comboBox_Type.Text; }
			set { comboBox_Type.Text = value; }
		}

		/// <summary>
		/// 数値のデフォルト値を取得、または設定します。
		/// </summary>
		public string NumDefault
		{
			get { return textBox_NumDefault.Text; }
			set { textBox_NumDefault.Text = value; }
		}

		/// <summary>
		/// リソースのデフォルト値を取得、または設定します。
		/// </summary>
		public string ResDefault
		{
			get { return comboBox_ResDefault.Text; }
			set { comboBox_ResDefault.Text = value; }
		}

		/// <summary>
		/// 文字列のデフォルト値を取得、または設定します。
		/// </summary>
		public string StrDefault
		{
			get { return comboBox_StrDefault.Text; }
			set { comboBox_StrDefault.Text = value; }
		}

		/// <summary>
		/// 説明を取得、または設定します。
		/// </summary>
		public string Description
		{
			get { return textBox_Description.Text; }
			set { textBox_Description.Text = value; }
		}

		/// <summary>
		/// 整列可能か否かを取得、または設定します。
		/// </summary>
		public bool Align
		{
			get { return checkBox_Align.Checked; }
			set { checkBox_Align.Checked = value; }
		}

		/// <summary>
		/// 表示X座標を取得、または設定します。
		/// </summary>
		public string LocationX
		{
			get { return textBox_X.Text; }
			set { textBox_X.Text = value; }
		}

		/// <summary>
		/// 表示Y座標を取得、または設定します。
		/// </summary>
		public string LocationY
		{
			get { return textBox_Y.Text; }
			set { textBox_Y.Text = value; }
		}

		/// <summary>
		/// 表示フィールド幅を取得、または設定します。
		/// </summary>
		public string FieldWidth
		{
			get { return textBox_Width.Text; }
			set { textBox_Width.Text = value; }
		}

		/// <summary>
		/// 拡張画面用入力か否かを取得、または設定します。
		/// </summary>
		public bool Ext
		{
			get { return checkBox_Ext.Checked; }
			set { checkBox_Ext.Checked = value; }
		}

		/// <summary>
		/// 数値フィールドに対する値変更の妥当性を確認します
		/// </summary>		
		public void AssertNumericValueChange()
		{
			((INumericProxyManip)textBox_NumDefault.Coordinator.Proxy).AssertValueChange();
		}

		/// <summary>
		/// リソースフィールドに対する値変更の妥当性を確認します
		/// </summary>		
		public void AssertResourceValueChange()
		{
			((IDescriptorProxyManip)comboBox_ResDefault.Coordinator.Proxy).AssertValueChange();
		}

		/// <summary>
		/// 文字列フィールドに対する値変更の妥当性を確認します
		/// </summary>		
		public void AssertStringValueChange()
		{
			((IStringProxyManip)comboBox_StrDefault.Coordinator.Proxy).AssertValueChange();
		}

		/// <summary>
		/// 可変(ベクトル)フィールドに対する値変更の妥当性を確認します
		/// </summary>		
		public void AssertVectorValueChange()
		{
			((IVectorProxyManip)textBox_VecDefault.Coordinator.Proxy).AssertValueChange();
		}

		/// <summary>
		/// アライメントまわりに対する値変更の妥当性を確認します
		/// </summary>		
		public void AssertAlignmentChange()
		{
			// Reloads the check box from proxy.Align before checking X, Y and width; if the value
			// differs, CheckedChanged raises Align_Entered first.
			checkBox_Align.Checked = proxy.Align;
			((INumericProxyManip)textBox_X.Coordinator.Proxy).AssertValueChange();
			((INumericProxyManip)textBox_Y.Coordinator.Proxy).AssertValueChange();
			((INumericProxyManip)textBox_Width.Coordinator.Proxy).AssertValueChange();
		}
		#endregion

		#region パラメータエディタからアプリケーション(Composition)への通知（IParamEditorUIEvent）

		/// <summary>
		/// 型が変更された時に発生するイベント
		/// </summary>
		public event Agilent.B1500.GuiModels.Composition.ParamEditEventHandler Type_Changed;

		/// <summary>
		/// 拡張チェックボックスが変更された時に発生するイベント
		/// </summary>
		public event Agilent.B1500.GuiModels.Composition.ParamEditEventHandler Ext_Entered;

		/// <summary>
		/// 整列チェックボックスが変更された時に発生するイベント
		/// </summary>
		public event Agilent.B1500.GuiModels.Composition.ParamEditEventHandler Align_Entered;

		// Type_Changed イベントを発生させます
        protected void OnTypeChanged(Agilent.B1500.GuiModels.Composition.ParamEditEventArgs e)
        {
            // Raised with this editor as the sender; nothing happens when no handler is attached,
            // and the two methods below follow the same rule.
            if (Type_Changed != null)
            {
                Type_Changed(this, e);
            }
        }

		// Ext_Entered イベントを発生させます
        protected void OnExtEntered(Agilent.B1500.GuiModels.Composition.ParamEditEventArgs e)
        {
            if (Ext_Entered != null)
            {
                Ext_Entered(this, e);
            }
        }

		// Align_Entered イベントを発生させます
        protected void OnAlignEntered(Agilent.B1500.GuiModels.Composition.ParamEditEventArgs e)
        {
            if (Align_Entered != null)
            {
                Align_Entered(this, e);
            }
        }

		#endregion

		#region パラメータエディタに対する同期（IApplicationTestParamEditorUIManipulator）

		/// <summary>
		/// Null until the Proxy setter runs; ActivateCurrentValueField and AssertAlignmentChange
		/// dereference it, so a null proxy throws there.
		/// </summary>
		private ApplicationTestParamProxy proxy;

		/// <summary>
		/// パラメータエディタが保持するデータ属性値の RawValue の同期源を取得または設定します。
		/// </summary>
		public ApplicationTestParamProxy Proxy
		{
			get { return proxy; }
			set
			{
				proxy = value;

				// Rebinds every field coordinator to the new parameter's sub-proxies; passing null
				// for the value throws at this first dereference.
				textBox_Name.Coordinator.Proxy = proxy.NameProxy;
				comboBox_Type.Coordinator.Proxy = proxy.TypeProxy;
				textBox_NumDefault.Coordinator.Proxy = proxy.NumDefvalueProxy;
				comboBox_ResDefault.Coordinator.Proxy = proxy.ResDefvalueProxy;
				comboBox_StrDefault.Coordinator.Proxy = proxy.StrDefvalueProxy;
				textBox_VecDefault.Coordinator.Proxy = proxy.VecDefvalueProxy;
				textBox_Description.Coordinator.Proxy = proxy.DescriptionProxy;
				textBox_X.Coordinator.Proxy = proxy.UIXProxy;
				textBox_Y.Coordinator.Proxy = proxy.UIYProxy;
				textBox_Width.Coordinator.Proxy = proxy.UIWidthProxy;
				Align = proxy.Align;
				// Setting Ext raises CheckedChanged (and Ext_Entered) only when the value actually
				// changes.
				Ext = proxy.Optional;
				// Called explicitly because, when the old and new Optional values match,
				// CheckedChanged does not fire and the location fields would keep their old
				// enabled state.
				EnableLocationFields(!Ext);

				// Runs after all proxies are bound, so the default field is chosen from the new
				// proxy's Default.
				ActivateCurrentValueField();
			}
		}

		/// <summary>
		/// パラメータエディタでユーザーの操作対象となる各オブジェクトの描画位置を取得します。
		/// Copy/Paste処理で使用されます。
		/// </summary>
		public FieldLocations FieldLocations
		{
			// Builds a new snapshot on each call from seven controls: name, type, description, X,
			// Y, width and Ext. The default-value fields and the align box are not included.
			get
			{
				return new FieldLocations(
					textBox_Name,
					comboBox_Type,
					textBox_Description,
					textBox_X,
					textBox_Y,
					textBox_Width,
					checkBox_Ext);
			}
		}
		#endregion

		#region パラメータエディタから他の描画層への要求（IEditMenu）

		/// <summary>
		/// パネル上のパラメータエディタ以外の描画専有要素への変更要求イベント
		/// </summary>
		public event EditMenuChangeRequestEventHandler EditMenuChangeRequest
		{
			// Handlers pass through the private event into editMenuChangeRequestHandler, the
			// delegate that changeMenu invokes.
			add { editMenuChangeRequest += value; }
			remove { editMenuChangeRequest -= value; }
		}

		/// <summary>
		/// 表示用データの型を表示のために Object 型へ変換する際の橋渡しを行うクラスを設定
		/// </summary>
		/// <param name="argItemizer"></param>
		public void SetItemizer(IItemizer argItemizer)
		{
			// Goes to the ten built-in coordinators and to every plugin field already added; the
			// value stored at the end reaches fields added later.
			textBox_Name.Coordinator.Itemizer = argItemizer;
			comboBox_Type.Coordinator.Itemizer = argItemizer;
			textBox_NumDefault.Coordinator.Itemizer = argItemizer;
			comboBox_ResDefault.Coordinator.Itemizer = argItemizer;
			comboBox_StrDefault.Coordinator.Itemizer = argItemizer;
			textBox_VecDefault.Coordinator.Itemizer = argItemizer;
			textBox_Description.Coordinator.Itemizer = argItemizer;
			textBox_X.Coordinator.Itemizer = argItemizer;
			textBox_Y.Coordinator.Itemizer = argItemizer;
			textBox_Width.Coordinator.Itemizer = argItemizer;
			// Each entry came through AddPluginValueField, which has already cast it to
			// ITextFieldControl.
			foreach (ITextFieldControl valueField in pluginValueFields)
			{
				valueField.Coordinator.Itemizer = argItemizer;
			}
			itemizer = argItemizer;
		}

		/// <summary>
		/// 表示用データの型を表示のために文字列型へ変換する際の橋渡しを行うクラスを設定
		/// </summary>
		/// <param name="argMessenger"></param>
		public void SetMessenger(IMessenger argMessenger)
		{
			// Same pattern as SetItemizer: built-in fields, existing plugin fields, then the cache
			// read by AddPluginValueField.
			textBox_Name.Coordinator.Messenger = argMessenger;
			comboBox_Type.Coordinator.Messenger = argMessenger;
			textBox_NumDefault.Coordinator.Messenger = argMessenger;
			comboBox_ResDefault.Coordinator.Messenger = argMessenger;
			comboBox_StrDefault.Coordinator.Messenger = argMessenger;
			textBox_VecDefault.Coordinator.Messenger = argMessenger;
			textBox_X.Coordinator.Messenger = argMessenger;
			textBox_Y.Coordinator.Messenger = argMessenger;
			textBox_Width.Coordinator.Messenger = argMessenger;
			foreach (ITextFieldControl valueField in pluginValueFields)
			{
				valueField.Coordinator.Messenger = argMessenger;
			}
			messenger = argMessenger;
		}

		/// <summary>
		/// キーパッドとのコーディネータを設定
		/// </summary>
		/// <param name="argKeypad"></param>
		public void SetKeypad(NumericKeyPad argKeypad)
		{
			((IKeypadCoordinator)textBox_NumDefault.Coordinator).SetKeypad(argKeypad);
			((IKeypadCoordinator)textBox_VecDefault.Coordinator).SetKeypad(argKeypad);
			// The numeric and vector coordinators are cast directly, but a plugin coordinator that
			// is not an IKeypadCoordinator is skipped.
			foreach (ITextFieldControl valueField in pluginValueFields)
			{
				IKeypadCoordinator coordinator = valueField.Coordinator as IKeypadCoordinator;
				if (coordinator != null)
				{
					coordinator.SetKeypad(argKeypad);
				}
			}
			keypad = argKeypad;
		}
		#endregion

		#endregion

		#region 外部実装

		// メニュー制御用 ここから
		private MenuStateList stateList = new MenuStateList();

		/// <summary>
		/// このレイアウトのインターフェース実装を用いてパラメータエディタを初期化します。
		/// </summary>
		public TestParamEditor( IObjectGuiMediatorProvider[] argPluginValueFieldProviders )
		{
			// Must come first, because the lines after it subscribe to controls that
			// InitializeComponent creates.
			InitializeComponent();

			radioButton_Selected.Click += new EventHandler(radioButton_Selected_Click);
			comboBox_Type.GotFocus += new EventHandler(comboBox_Type_GotFocus);
			// Listens to the coordinator's ValueChanged, so a type change both swaps the default
			// field and raises Type_Changed.
			comboBox_Type.Coordinator.ValueChanged += new EventHandler(comboBox_Type_ValueChanged);
			checkBox_Ext.CheckedChanged += new EventHandler(checkBox_Ext_CheckedChanged);
            
			// Plugin providers go in first and the four built-in providers after them;
			// GetValueField later maps a default value to one of these controls.
			fieldProviders = new ValueFieldProviderSet( argPluginValueFieldProviders );
			fieldProviders.Add( new NumericValueFieldProvider( textBox_NumDefault ) );
			fieldProviders.Add( new ResourceValueFieldProvider( comboBox_ResDefault ) );
			fieldProviders.Add( new StringValueFieldProvider( comboBox_StrDefault ) );
			fieldProviders.Add( new VectorValueFieldProvider( textBox_VecDefault ) );

			// クリックイベントを登録
			textBox_Name.Enter += new EventHandler( editor_Click );
			// Entering any field, by mouse or Tab, reports the row through OnItemClicked just as a
			// click on the radio button does.
			comboBox_Type.Enter += new EventHandler( editor_Click );
			textBox_NumDefault.Enter += new EventHandler( editor_Click );
			comboBox_ResDefault.Enter += new EventHandler( editor_Click );
			comboBox_StrDefault.Enter += new EventHandler( editor_Click );
			textBox_VecDefault.Enter += new EventHandler( editor_Click );
			textBox_Description.Enter += new EventHandler( editor_Click );
			textBox_X.Enter += new EventHandler( editor_Click );
			textBox_Y.Enter += new EventHandler( editor_Click );
			textBox_Width.Enter += new EventHandler( editor_Click );

			// Created only after the built-in wiring; OnResize checks it for null in case it runs
			// before this point.
			pluginValueFields = new ArrayList();
			itemizer = null;
			messenger = null;
			keypad = null;

			// Walks only the controls that exist now. Plugin fields added later are not walked;
			// they report menu changes through IEditMenuChangeRequestReporter instead.
			setFocusCallbacks( this );
		}

		// X, Y, Width, AlignCb（Align Checkbox) のEnable／Disableをまとめて行う
		private void EnableLocationFields( bool value )
		{
			// Ext checked disables all four location controls; Ext cleared enables them.
			textBox_X.Enabled = value;
			textBox_Y.Enabled = value;
			textBox_Width.Enabled = value;
			checkBox_Align.Enabled = value;
		}

		// リサイズのタイミングでレイアウトを行います。
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			// Guards against a resize that arrives before InitializeComponent has created the
			// controls.
			if (textBox_Name != null
				&& comboBox_Type != null
				&& textBox_Description != null
				&& textBox_NumDefault != null
				&& comboBox_ResDefault != null
				&& comboBox_StrDefault != null
				&& textBox_VecDefault != null
				&& checkBox_Align != null
				&& textBox_X != null
				&& textBox_Y != null
				&& textBox_Width != null
				&& checkBox_Ext != null
				)
			{
				// Worked example at Width 1368: the name box becomes 104*1368/912 = 156 wide and
				// the default column 170*1368/912 = 255. The radio button, the name's left edge
				// and the type combo's width stay fixed.
				textBox_Name.Width = (nameWidthBasis * Width) / totalWidthBasis;
				comboBox_Type.Left = textBox_Name.Right;
				textBox_NumDefault.Left = comboBox_ResDefault.Left = comboBox_StrDefault.Left = textBox_VecDefault.Left = comboBox_Type.Right;
				textBox_NumDefault.Width = comboBox_ResDefault.Width = comboBox_StrDefault.Width = textBox_VecDefault.Width = (defaultWidthBasis * Width) / totalWidthBasis;
				textBox_Description.Left = textBox_NumDefault.Right;
				// At Width 912: 912 - 385 - 237 = 290, the designer width; any extra row width
				// goes here.
				textBox_Description.Width = Width - textBox_Description.Left - alignXyWidthBasis;
				checkBox_Align.Left = textBox_Description.Right + alignCheckBoxMargin;
				textBox_X.Left = checkBox_Align.Right;
				textBox_Y.Left = textBox_X.Right;
				textBox_Width.Left = textBox_Y.Right;
				checkBox_Ext.Left = textBox_Width.Right + extCheckBoxMargin;
			}
			// Plugin fields follow the numeric default column, so a swapped-in field lines up with
			// the built-in ones.
			if (pluginValueFields != null)
			{
				foreach (System.Windows.Forms.Control valueField in pluginValueFields)
				{
					valueField.Left = textBox_NumDefault.Left;
					valueField.Width = textBox_NumDefault.Width;
				}
			}
		}

		// クリックイベント
		private void radioButton_Selected_Click(object sender, EventArgs e)
		{
			OnItemClicked(new Agilent.B1500.GuiModels.Composition.ParamEditEventArgs(this));
		}

		private void editor_Click(object sender, EventArgs e)
		{
			OnItemClicked(new Agilent.B1500.GuiModels.Composition.ParamEditEventArgs(this));
		}

		// 型プルダウンにfocusがはいった時のイベント
		private void comboBox_Type_GotFocus(object sender, EventArgs e)
		{
			OnItemClicked(new Agilent.B1500.GuiModels.Composition.ParamEditEventArgs(this));
		}

		// 型プルダウンの値変更イベント
		private void comboBox_Type_ValueChanged(object sender, EventArgs e)
		{
			// The field swap finishes before Type_Changed is raised.
			ActivateCurrentValueField();

			OnTypeChanged(new Agilent.B1500.GuiModels.Composition.ParamEditEventArgs(this));
		}

		// 拡張チェックボックスが変更された時にの発生するイベント
		private void checkBox_Ext_CheckedChanged(object sender, EventArgs e)
		{
			// Optionalが設定された時点ですべての座標値表示を無効にする。
			EnableLocationFields(!Ext);

			// The location fields are disabled before listeners hear about the Ext change.
			OnExtEntered(new Agilent.B1500.GuiModels.Composition.ParamEditEventArgs(this));
		}

		// 整列チェックボックスが変更された時にの発生するイベント
		private void checkBox_Align_CheckedChanged(object sender, EventArgs e)
		{
			OnAlignEntered(new Agilent.B1500.GuiModels.Composition.ParamEditEventArgs(this));
		}

		// 既定値のフィールドの形式の切り替え
		private void ActivateCurrentValueField()
		{
			// A null result leaves the current stacking unchanged.
			System.Windows.Forms.Control valueField = fieldProviders.GetValueField( proxy.Default );
			if ( valueField != null )
			{
				// The four built-in fields were added in InitializeComponent, so only plugin
				// fields reach AddPluginValueField, and each is added only once. SetChildIndex 0
				// then puts the chosen field at the top of the z-order.
				if ( !Controls.Contains( valueField ) )
				{
					AddPluginValueField( valueField );
				}
				// ビューでプラグインフィールドを一番上にもってくる
				Controls.SetChildIndex( valueField, 0 );
			}
		}

		/// <summary>
		/// Places the plugin field in the numeric default's slot and tab position, then wires its
		/// events and cached services.
		/// </summary>
		private void AddPluginValueField( Control pluginValueField )
		{
			Controls.Add( pluginValueField );
			pluginValueFields.Add( pluginValueField );
			if ( pluginValueField is IEditMenuChangeRequestReporter )
			{
				IEditMenuChangeRequestReporter reporter = (IEditMenuChangeRequestReporter)pluginValueField;
				reporter.EditMenuChangeRequest += new EditMenuChangeRequestEventHandler( requestReporter_EditMenuChangeRequest );
			}
			pluginValueField.Enter += new EventHandler( editor_Click );

			// Sets the top to 4; the Left and Width assignments that follow replace the x position
			// and size with the current layout.
			pluginValueField.Location = new Point( 215, 4 );
			pluginValueField.TabIndex = textBox_NumDefault.TabIndex;
			pluginValueField.Left = textBox_NumDefault.Left;
			pluginValueField.Width = textBox_NumDefault.Width;

			// A plugin control that is not an ITextFieldControl throws InvalidCastException here,
			// after it has already been added to Controls.
			ITextFieldCoordinator coordinator = ((ITextFieldControl)pluginValueField).Coordinator;
			coordinator.Itemizer = itemizer;
			coordinator.Messenger = messenger;
			IKeypadCoordinator keypadCoordinator = coordinator as IKeypadCoordinator;
			if (keypadCoordinator != null)
			{
				keypadCoordinator.SetKeypad(keypad);
			}
		}

		// フォーカス取得のイベントを追加
		private void setFocusCallbacks(Control parent)
		{
			// Walks nested controls too, so inner parts of composite fields also get the handlers;
			// gotFocus and lostFocus ignore senders they do not match.
			foreach ( Control control in parent.Controls )
			{
				if ( control.Controls != null )
				{
					// 子孫も設定する
					setFocusCallbacks( control );
				}
				control.Enter += new EventHandler( gotFocus );
				control.Leave += new EventHandler( lostFocus );
			}
		}

		// フォーカス取得時のイベント
		private void gotFocus(object sender, EventArgs e)
		{
			// Matches by type and then by Name, so it depends on the unique Names set in
			// InitializeComponent. Name and description request the text-box state, type requests
			// the initial state, other value fields request the various-box state, and check boxes
			// pass this editor so IEditMenu.Select can toggle them.
			if (sender is TextBoxStringField)
			{
				TextBoxStringField field = (TextBoxStringField)sender;
				if (textBox_Name.Name.Equals(field.Name))
					changeMenu(stateList.EditMenuDefinitionTextBoxSelectState, textBox_Name);
				if (textBox_Description.Name.Equals(field.Name))
					changeMenu(stateList.EditMenuDefinitionTextBoxSelectState, textBox_Description);
			}
			if (sender is ComboBoxDescriptorField)
			{
				ComboBoxDescriptorField field = (ComboBoxDescriptorField)sender;
				if (comboBox_Type.Name.Equals(field.Name))
					changeMenu(stateList.EditMenuDefinitionInitState, comboBox_Type);
				if (comboBox_ResDefault.Name.Equals(field.Name))
					changeMenu(stateList.EditMenuDefinitionVariousBoxSelectState, comboBox_ResDefault);
			}
			if (sender is TextBoxNumericField)
			{
				TextBoxNumericField field = (TextBoxNumericField)sender;
				if (textBox_NumDefault.Name.Equals(field.Name))
					changeMenu(stateList.EditMenuDefinitionVariousBoxSelectState, textBox_NumDefault);
				if (textBox_X.Name.Equals(field.Name))
					changeMenu(stateList.EditMenuDefinitionVariousBoxSelectState, textBox_X);
				if (textBox_Y.Name.Equals(field.Name))
					changeMenu(stateList.EditMenuDefinitionVariousBoxSelectState, textBox_Y);
				if (textBox_Width.Name.Equals(field.Name))
					changeMenu(stateList.EditMenuDefinitionVariousBoxSelectState, textBox_Width);
			}
			if (sender is ComboBoxStringField)
			{
				ComboBoxStringField field = (ComboBoxStringField)sender;
				if (comboBox_StrDefault.Name.Equals(field.Name))
					changeMenu(stateList.EditMenuDefinitionVariousBoxSelectState, comboBox_StrDefault);
			}
			if (sender is TextBoxVectorField)
			{
				TextBoxVectorField field = (TextBoxVectorField)sender;
				if (textBox_VecDefault.Name.Equals(field.Name))
					changeMenu(stateList.EditMenuDefinitionVariousBoxSelectState, textBox_VecDefault);
			}
			// The radio button is not a CheckBox, so focusing it requests no menu change.
			if (sender is CheckBox)
			{
				CheckBox checkBox = (CheckBox)sender;
				if (checkBox_Ext.Name.Equals(checkBox.Name))
					changeMenu(stateList.EditMenuDefinitionSelectState, this);
				if (checkBox_Align.Name.Equals(checkBox.Name))
					changeMenu(stateList.EditMenuDefinitionSelectState, this);
			}
		}

		/// <summary>
		/// Passes a plugin field's request straight through, keeping the list and target it
		/// supplied.
		/// </summary>
		private void requestReporter_EditMenuChangeRequest(int[] list, IEditMenu menu)
		{
			changeMenu( list, menu );
		}

		// フォーカス喪失時のイベント
		private void lostFocus(object sender, EventArgs e)
		{
			// Every field matched in gotFocus returns to the initial menu state when it loses
			// focus.
			if (sender is TextBoxStringField)
			{
				TextBoxStringField field = (TextBoxStringField)sender;
				if (textBox_Name.Name.Equals(field.Name))
					changeMenu(stateList.EditMenuDefinitionInitState, textBox_Name);
				if (textBox_Description.Name.Equals(field.Name))
					changeMenu(stateList.EditMenuDefinitionInitState, textBox_Description);
			}
			if (sender is ComboBoxDescriptorField)
			{
				ComboBoxDescriptorField field = (ComboBoxDescriptorField)sender;
				if (comboBox_Type.Name.Equals(field.Name))
					changeMenu(stateList.EditMenuDefinitionInitState, comboBox_Type);
				if (comboBox_ResDefault.Name.Equals(field.Name))
					changeMenu(stateList.EditMenuDefinitionInitState, comboBox_ResDefault);
			}
			if (sender is TextBoxNumericField)
			{
				TextBoxNumericField field = (TextBoxNumericField)sender;
				if (textBox_NumDefault.Name.Equals(field.Name))
					changeMenu(stateList.EditMenuDefinitionInitState, textBox_NumDefault);
				if (textBox_X.Name.Equals(field.Name))
					changeMenu(stateList.EditMenuDefinitionInitState, textBox_X);
				if (textBox_Y.Name.Equals(field.Name))
					changeMenu(stateList.EditMenuDefinitionInitState, textBox_Y);
				if (textBox_Width.Name.Equals(field.Name))
					changeMenu(stateList.EditMenuDefinitionInitState, textBox_Width);
			}
			if (sender is ComboBoxStringField)
			{
				ComboBoxStringField field = (ComboBoxStringField)sender;
				if (comboBox_StrDefault.Name.Equals(field.Name))
					changeMenu(stateList.EditMenuDefinitionInitState, comboBox_StrDefault);
			}
			if (sender is TextBoxVectorField)
			{
				TextBoxVectorField field = (TextBoxVectorField)sender;
				if (textBox_VecDefault.Name.Equals(field.Name))
					changeMenu(stateList.EditMenuDefinitionInitState, textBox_VecDefault);
			}
			if (sender is CheckBox)
			{
				CheckBox checkBox = (CheckBox)sender;
				if (checkBox_Ext.Name.Equals(checkBox.Name))
					changeMenu(stateList.EditMenuDefinitionInitState, this);
				if (checkBox_Align.Name.Equals(checkBox.Name))
					changeMenu(stateList.EditMenuDefinitionInitState, this);
			}
		}

		/// <summary>
		/// Does nothing when no handler is attached.
		/// </summary>
		private void changeMenu( int [] list, IEditMenu menu )
		{
			if ( editMenuChangeRequestHandler != null )
			{
				editMenuChangeRequestHandler( list, menu );
			}
		}
		
		#region IEditMenuの実装
		// メニュー制御用 ここまで

		/// <summary>
		/// 切り取り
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
		/// リネーム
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
		/// 選択
		/// </summary>
		void IEditMenu.Select()
		{
			// Extチェックボックスの処理
			if(checkBox_Ext.Focused == true)
			{
				// Toggles the focused box; Indeterminate counts as set and becomes unchecked. The
				// change raises the Ext or Align handlers just as a click would.
				if (checkBox_Ext.CheckState == CheckState.Unchecked)
					checkBox_Ext.Checked = true;
				else
					checkBox_Ext.Checked = false;
			}
			// Checked separately from Ext; only the box that has focus is toggled.
			if (checkBox_Align.Focused == true)
			{
				if (checkBox_Align.CheckState == CheckState.Unchecked)
					checkBox_Align.Checked = true;
				else
					checkBox_Align.Checked = false;
			}
		}

		/// <summary>
		/// すべて選択
		/// </summary>
		public void SelectAll()
		{
		}

		/// <summary>
		/// すべての選択解除
		/// </summary>
		public void UnSelectAll()
		{
		}

		/// <summary>
		/// 拡張パラメータ表示
		/// </summary>
		public void Extended()
		{
		}

		/// <summary>
		/// 注釈付加で表示切替
		/// </summary>
		public void RemarkFlag()
		{
		}

		#endregion

		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		
		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the component container only on an explicit Dispose, then always hands off
			// to the base class.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Lays out the row at 912x32. The first control added gets z-order index 0, so
		/// textBox_VecDefault starts on top of the stacked default fields until
		/// ActivateCurrentValueField reorders them.
		/// </summary>
		private void InitializeComponent()
		{
            this.radioButton_Selected = new RadioButton();
            this.checkBox_Ext = new CheckBox();

            // コンポーネント単位(.cs生成対象)のインスタンス生成
            this.textBox_Name = new TextBoxStringField();
            this.comboBox_Type = new ComboBoxDescriptorField();
            this.textBox_NumDefault = new TextBoxNumericField();
            this.textBox_Description = new TextBoxStringField();
            this.textBox_X = new TextBoxNumericField();
            this.textBox_Y = new TextBoxNumericField();
            this.textBox_Width = new TextBoxNumericField();
            this.comboBox_ResDefault = new ComboBoxDescriptorField();
            this.comboBox_StrDefault = new ComboBoxStringField();
            this.checkBox_Align = new CheckBox();
            this.textBox_VecDefault = new TextBoxVectorField();

            this.SuspendLayout();
			// 
			// radioButton_Selected
			// 
            this.radioButton_Selected.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButton_Selected.Location = new System.Drawing.Point(5, 4);
            this.radioButton_Selected.Name = "radioButton_Selected";
            this.radioButton_Selected.Size = new System.Drawing.Size(14, 24);
            this.radioButton_Selected.TabIndex = 0;
            this.radioButton_Selected.TabStop = true;
            // 
            // checkBox_Ext
            // 
            this.checkBox_Ext.Font = new System.Drawing.Font("Tahoma", 10.75F);
            this.checkBox_Ext.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBox_Ext.Location = new System.Drawing.Point(896, 4);
            this.checkBox_Ext.Name = "checkBox_Ext";
            this.checkBox_Ext.Size = new System.Drawing.Size(16, 24);
            this.checkBox_Ext.TabIndex = 10;
            // 
			// textBox_Name
			// 
            this.textBox_Name.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBox_Name.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_Name.Location = new System.Drawing.Point(23, 4);
            this.textBox_Name.Name = "textBox_Name";
            this.textBox_Name.ReadOnly = false;
            this.textBox_Name.Size = new System.Drawing.Size(104, 24);
            this.textBox_Name.TabIndex = 1;
            // 
            // comboBox_Type
            // 
            this.comboBox_Type.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.comboBox_Type.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_Type.Items = new object[0];
            this.comboBox_Type.Location = new System.Drawing.Point(127, 4);
            this.comboBox_Type.Name = "comboBox_Type";
            this.comboBox_Type.SelectedIndex = -1;
            this.comboBox_Type.SelectionOnly = true;
            this.comboBox_Type.Size = new System.Drawing.Size(88, 24);
            this.comboBox_Type.TabIndex = 2;
            // 
            // textBox_NumDefault
            // 
            this.textBox_NumDefault.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBox_NumDefault.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_NumDefault.Location = new System.Drawing.Point(215, 4);
            this.textBox_NumDefault.Name = "textBox_NumDefault";
            this.textBox_NumDefault.ReadOnly = false;
            this.textBox_NumDefault.Size = new System.Drawing.Size(170, 24);
            this.textBox_NumDefault.TabIndex = 3;
            this.textBox_NumDefault.ToggledNumericKeyPadButton = false;
            // 
            // textBox_Description
            // 
            this.textBox_Description.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBox_Description.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_Description.Location = new System.Drawing.Point(385, 4);
            this.textBox_Description.Name = "textBox_Description";
            this.textBox_Description.ReadOnly = false;
            this.textBox_Description.Size = new System.Drawing.Size(290, 24);
            this.textBox_Description.TabIndex = 5;
            // 
            // textBox_X
            // 
            this.textBox_X.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBox_X.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_X.Location = new System.Drawing.Point(713, 4);
            this.textBox_X.Name = "textBox_X";
            this.textBox_X.ReadOnly = false;
            this.textBox_X.Size = new System.Drawing.Size(60, 24);
            this.textBox_X.TabIndex = 7;
            this.textBox_X.ToggledNumericKeyPadButton = false;
            // 
            // textBox_Y
            // 
            this.textBox_Y.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBox_Y.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_Y.Location = new System.Drawing.Point(773, 4);
            this.textBox_Y.Name = "textBox_Y";
            this.textBox_Y.ReadOnly = false;
            this.textBox_Y.Size = new System.Drawing.Size(60, 24);
            this.textBox_Y.TabIndex = 8;
            this.textBox_Y.ToggledNumericKeyPadButton = false;
            // 
            // textBox_Width
            // 
            this.textBox_Width.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBox_Width.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_Width.Location = new System.Drawing.Point(833, 4);
            this.textBox_Width.Name = "textBox_Width";
            this.textBox_Width.ReadOnly = false;
            this.textBox_Width.Size = new System.Drawing.Size(60, 24);
            this.textBox_Width.TabIndex = 9;
            this.textBox_Width.ToggledNumericKeyPadButton = false;
            // 
            // comboBox_ResDefault
            // 
            this.comboBox_ResDefault.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.comboBox_ResDefault.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_ResDefault.Items = new object[0];
            this.comboBox_ResDefault.Location = new System.Drawing.Point(215, 4);
            this.comboBox_ResDefault.Name = "comboBox_ResDefault";
            this.comboBox_ResDefault.SelectedIndex = -1;
            this.comboBox_ResDefault.SelectionLength = 0;
            this.comboBox_ResDefault.SelectionOnly = false;
            this.comboBox_ResDefault.SelectionStart = 0;
            this.comboBox_ResDefault.Size = new System.Drawing.Size(170, 24);
            this.comboBox_ResDefault.TabIndex = 4;
            // 
            // comboBox_StrDefault
            // 
            this.comboBox_StrDefault.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.comboBox_StrDefault.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_StrDefault.Items = new object[0];
            this.comboBox_StrDefault.Location = new System.Drawing.Point(215, 4);
            this.comboBox_StrDefault.Name = "comboBox_StrDefault";
            this.comboBox_StrDefault.SelectedIndex = -1;
            this.comboBox_StrDefault.SelectionLength = 0;
            this.comboBox_StrDefault.SelectionOnly = false;
            this.comboBox_StrDefault.SelectionStart = 0;
            this.comboBox_StrDefault.Size = new System.Drawing.Size(170, 24);
            this.comboBox_StrDefault.TabIndex = 5;
            // 
            // checkBox_Align
            // 
            this.checkBox_Align.Location = new System.Drawing.Point(696, 4);
            this.checkBox_Align.Name = "checkBox_Align";
            this.checkBox_Align.Size = new System.Drawing.Size(17, 24);
            this.checkBox_Align.TabIndex = 6;
            this.checkBox_Align.CheckedChanged += new EventHandler(this.checkBox_Align_CheckedChanged);
            // 
            // textBox_VecDefault
            // 
            this.textBox_VecDefault.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBox_VecDefault.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_VecDefault.GridEditable = true;
            this.textBox_VecDefault.GridOnly = false;
            this.textBox_VecDefault.Location = new System.Drawing.Point(215, 4);
            this.textBox_VecDefault.Name = "textBox_VecDefault";
            this.textBox_VecDefault.ReadOnly = false;
            this.textBox_VecDefault.Size = new System.Drawing.Size(170, 24);
            this.textBox_VecDefault.TabIndex = 4;
            // 
            // TestParamEditor
            // 
            this.Controls.Add(this.textBox_VecDefault);
            this.Controls.Add(this.checkBox_Align);
            this.Controls.Add(this.comboBox_StrDefault);
            this.Controls.Add(this.comboBox_ResDefault);
            this.Controls.Add(this.textBox_Width);
            this.Controls.Add(this.textBox_Y);
            this.Controls.Add(this.textBox_X);
            this.Controls.Add(this.textBox_Description);
            this.Controls.Add(this.textBox_NumDefault);
            this.Controls.Add(this.comboBox_Type);
            this.Controls.Add(this.textBox_Name);
            this.Controls.Add(this.checkBox_Ext);
            this.Controls.Add(this.radioButton_Selected);
            this.Name = "TestParamEditor";
            this.Size = new System.Drawing.Size(912, 32);
            this.ResumeLayout(false);
		}
		#endregion

		#endregion
	}
}
