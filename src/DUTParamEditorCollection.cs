/*
 * Stacks DUTParamEditor rows in one container and keeps at most one of them selected. AddEditor
 * validates the proxy, creates a row, and routes the row's click and menu events into this
 * collection before adding it to Controls. A row click selects that row through
 * SelectSingleEditor, recording it in CurrentEditor, and only then re-raises Item_Clicked with the
 * same arguments. Menu change requests pass through unchanged to the collection's own subscribers.
 * FieldLocations reports the column positions of the first row, or fixed defaults when the
 * collection is empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;

// 警告 649 は抑制しておいてください.
// (書き込み待ちのフィールドに対するCompilerからの余計なメッセージです)
#pragma warning disable 649

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// アプリケーションテストの DUTエディタに特化した
	/// <see cref="ParamEditorCollection"/> クラスです.
	/// </summary>
	public class DUTParamEditorCollection : 
		ParamEditorCollection, IApplicationTestParamEditorCollectionUI
	{
		#region フィールド
		/// <summary>
		/// Subscribers to the collection's EditMenuChangeRequest; newEditor_EditMenuChangeRequest
		/// invokes them.
		/// </summary>
		private EditMenuChangeRequestEventHandler editMenuChangeRequestHandler;
		/// <summary>
		/// Subscribers to Item_Clicked; OnItemClicked invokes them with the collection as sender.
		/// </summary>
		private ParamEditEventHandler itemClickedHandler;
		/// <summary>
		/// Row chosen by the last SelectSingleEditor call, or null if that index matched no row.
		/// </summary>
		private IApplicationTestParamEditorUI currentEditor;
		private System.ComponentModel.IContainer components;

		#endregion

		#region　イベント

		/// <summary>
		/// Uses the same compare-exchange retry loop as the editor, so concurrent changes to the
		/// subscriber list cannot be lost.
		/// </summary>
		private event EditMenuChangeRequestEventHandler editMenuChangeRequest 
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

		#region コレクションによって実装したイベント

		/// <summary>
		/// Same retry pattern over itemClickedHandler.
		/// </summary>
		public event ParamEditEventHandler Item_Clicked
		{
			add 
			{ 
				ParamEditEventHandler temp;
				ParamEditEventHandler current;
				do 
				{
					temp = itemClickedHandler;
					current = (ParamEditEventHandler)Delegate.Combine(temp, value);
				}
				while (System.Threading.Interlocked.CompareExchange(ref itemClickedHandler, current, temp) != temp);
			}
			remove
			{
				ParamEditEventHandler temp;
				ParamEditEventHandler current;
				do 
				{
					temp = itemClickedHandler;
					current = (ParamEditEventHandler)Delegate.Remove(temp, value);
				}
				while (System.Threading.Interlocked.CompareExchange(ref itemClickedHandler, current, temp) != temp);
			}
		}


		/// <summary>
		/// The sender is the collection; the clicked row is carried in e.Target.
		/// </summary>
		protected void OnItemClicked(ParamEditEventArgs e)
		{
			if (this.itemClickedHandler != null)
			{
				this.itemClickedHandler(this, e);
			}
		}

		#endregion


		#region 未実装イベント定義
		/// <summary>
		/// Type_Changed, Ext_Entered and Align_Entered keep no handlers, so subscribers are never
		/// called.
		/// </summary>
		public event ParamEditEventHandler Type_Changed
		{
			add 
			{
			}
			remove 
			{
			}
		}

		public event ParamEditEventHandler Ext_Entered
		{
			add 
			{
			}
			remove 
			{
			}
		}

		public event ParamEditEventHandler Align_Entered
		{
			add 
			{
			}
			remove 
			{
			}
		}
		#endregion

		#region プロパティ

		/// <summary>
		/// <see cref="DUTParamEditorCollection"/> クラスの
		/// インデクサです. 
		/// </summary>
		/// <param name="index">取得するエディタのインデックス</param>
		/// <returns><paramref name="index"/><br />
		///（0から始める）の場所にある<see cref="DUTParamEditor"/>
		/// <br /><br /></returns>
		public new IApplicationTestParamEditorUI this[int index]
		{
			// Hides the base indexer and casts the child control directly; a child that is not an
			// IApplicationTestParamEditorUI throws InvalidCastException.
			get 
			{
				return (IApplicationTestParamEditorUI)this.Controls[index];
			}
		}
		

		public IApplicationTestParamEditorUI CurrentEditor
		{
			get { return this.currentEditor; }
		}

		/// <summary>
		/// フィールドの座標が管理クラスから正確に取得できるように,
		/// プロパティを返します.
		/// </summary>
		public FieldLocations FieldLocations
		{
			get
			{
				// Column positions are taken from the first row's live fields; with no rows the
				// fallback lefts 23, 151 and 271 match the designer locations of the editor's
				// three fields.
				if (this.Count != 0)
				{
					return this[0].FieldLocations;
				}
				else
				{
					return new FieldLocations(23, 151, 271);
				}
			}
		}
		#endregion

		#region メソッド

		/// <summary>
		/// <see cref="DUTParamEditorCollection"/> クラスの
		/// 新しいインスタンスを初期化します.
		/// </summary>
		public DUTParamEditorCollection()
		{
			// コンパイラの定型動作です.
			InitializeComponent();
			// No row is current until SelectSingleEditor finds a matching index.
			currentEditor = null;
		}

		#region EditMenu制御用イベント
		/// <summary>
		/// 編集メニューの状態と編集メニューのインスタンスを取得できる
		/// イベントを<i>生成_時</i>に一つ, <i>フォーカス_入時</i>
		/// に一つ, <i>フォーカス_抜時</i>に一つ実装しています.
		/// </summary>
		public event EditMenuChangeRequestEventHandler EditMenuChangeRequest
		{
			add 
			{
				// Handlers are stored in editMenuChangeRequestHandler, which receives every
				// request bubbled up from the rows.
				editMenuChangeRequest += value;
			}
			remove 
			{
				editMenuChangeRequest -= value;
			}
		}
		#endregion

		#region エディタ追加メソッド

		/// <summary>
		/// 引数のオブジェクトを利用して<see cref="DUTParamEditor"/> の
		/// インスタンスを1つ生成し, エディタコレクションに追加します.
		/// </summary>
		/// <param name="argProxy"><see cref="ParamProxy"/> の派生クラス</param>
		/// <returns>エディタのインデックス</returns>
		/// <exception cref="System.ArgumentNullException">引数が
		/// <c>null</c>の場合に発生します.</exception>
		/// <exception cref="System.ArgumentException">引数が
		/// <see cref="ApplicationTestParamProxy"/>でない場合に発生します.</exception>
		public override int AddEditor(ParamProxy argProxy)
		{
			// A null argument is checked before the type, so null gives ArgumentNullException and
			// a wrong type gives ArgumentException.
			if (argProxy == null) 
			{
				throw new ArgumentNullException("argProxy");
			}
			if (!(argProxy is ApplicationTestParamProxy)) 
			{
				throw new ArgumentException("argProxy");
			}

			DUTParamEditor newEditor = new DUTParamEditor();
			// The proxy is bound before the row is added, so its fields show proxy data from the
			// start.
			newEditor.Proxy = (argProxy as ApplicationTestParamProxy);
			newEditor.Item_Clicked += new ParamEditEventHandler(
				this.editor_Item_Clicked);
			// **** EditMenu表示用の状態遷移イベントを追加 ****
			newEditor.EditMenuChangeRequest +=
				new EditMenuChangeRequestEventHandler(
				this.newEditor_EditMenuChangeRequest);

			// Leaves marginOfScrollBar free at the right so rows fit beside a vertical scroll bar.
			newEditor.Width = (this.Width - marginOfScrollBar);

			this.Controls.Add(newEditor);

			return newEditor.Index;
		}

		#endregion

		#region エディタ選択抑止メソッド

		/// <summary>
		/// 引数以外のエディタを非選択状態にします.
		/// </summary>
		/// <param name="index">
		/// エディタのインデックス(0から始める)</param>
		public void SelectSingleEditor(int index)
		{
			// Reset first, so an index matching no row deselects every row and leaves
			// CurrentEditor null; with three rows and index 1, rows 0 and 2 are cleared, row 1 is
			// selected and becomes current.
			currentEditor = null;
			for(int i = 0; i < this.Count; i++)
			{
				if (i == index) 
				{
					this[i].Selected = true;
					currentEditor = this[i];
				} 
				else 
				{
					this[i].Selected = false;
				}
			}
		}

		#endregion

		protected override void OnResize(EventArgs e)
		{
			// 元が <c>ParamEditor</c> クラスなので <see cref="DUTParamEditor"/>
			// クラスにキャストします.
			foreach (DUTParamEditor editor in this.Controls)
			{
				// Rows are resized before base.OnResize, with the same scroll bar margin that
				// AddEditor uses.
				editor.Width = (this.Width - marginOfScrollBar);
			}

			// 基本クラスの OnResize メソッドを呼び出します.
			base.OnResize(e);
		}
		#endregion

		#region EditMenu制御用メソッド

		/// <summary>
		/// Passes the state array and menu through unchanged, whichever row sent them.
		/// </summary>
		private void newEditor_EditMenuChangeRequest(
			int[] list, IEditMenu menu)
		{
			// editMenuChangeRequestHandler == null である可能性があるので,
			// メニュー制御のデリゲートが存在するか確認してください.
			if (this.editMenuChangeRequestHandler != null)
			{
				this.editMenuChangeRequestHandler.Invoke(list, menu);
			}
		}
		#endregion

		#region イベント ハンドラ定義

		private void editor_Item_Clicked(
			object sender, ParamEditEventArgs e)
		{
			// Selection happens before the event is re-raised, so Item_Clicked subscribers already
			// see the clicked row in CurrentEditor.
			this.SelectSingleEditor(this.IndexOf(e.Target));
			this.OnItemClicked(e);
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
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region コンポーネント デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです.
		/// コード エディタで変更しないでください.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// DUTParamEditorCollection
			//
			this.Name = "DUTParamEditorCollection";
			this.Size = new System.Drawing.Size(690, 240);
			this.ResumeLayout(false);
		}

		#endregion
	}

	/// <summary>
	/// カレントポインタを簡潔に記述できるようにします
	/// </summary>
	public class FieldLocations
	{
		/// <summary>
		/// These three fields are set by the two-argument-set constructors for the editor layout;
		/// the seven- and nine-argument constructors leave numDefaultField null, and NumDefaultLeft
		/// then throws NullReferenceException.
		/// </summary>
		private TextBoxStringField nameField;
		private TextBoxNumericField numDefaultField;
		private TextBoxStringField descriptionField;

		/// <summary>
		/// Only the seven- and nine-argument constructors set these fields; after the
		/// three-argument constructors they stay null, and their Left getters throw
		/// NullReferenceException.
		/// </summary>
		private ComboBoxDescriptorField typeComboBoxField;
		private TextBoxNumericField xNumericField;
		private TextBoxNumericField yNumericField;
		private TextBoxNumericField widthNumericField;
		private CheckBox extCheckBox;

		/// <summary>
		/// Zero means no explicit right edge was given; TypeRight and DescriptionRight then read
		/// the Right of the control instead.
		/// </summary>
		private int typeComboBoxFieldRight;
		private int descriptionFieldRight;

		/// <summary>
		/// フィールドの座標をカレントポインタのように管理できるようにします.
		/// </summary>
		/// <param name="nameTextBox">名前フィールド</param>
		/// <param name="numDefaultTextBox">デフォルト値フィールド</param>
		/// <param name="descriptionTextBox">説明フィールド</param>
		public FieldLocations(
			TextBoxStringField nameTextBox,
			TextBoxNumericField numDefaultTextBox,
			TextBoxStringField descriptionTextBox)
		{
			// Holds references to the live controls, so the getters report their current positions
			// rather than a snapshot.
			this.nameField = nameTextBox;
			this.numDefaultField = numDefaultTextBox;
			this.descriptionField = descriptionTextBox;
		}

		/// <summary>
		/// フィールドの座標をカレントポインタのように管理できるようにします.
		/// </summary>
		/// <param name="nameTextBoxLeft">名前フィールドのLeft</param>
		/// <param name="numDefaultTextBoxLeft">デフォルト値フィールドのLeft</param>
		/// <param name="descriptionTextBoxLeft">説明フィールドのLeft</param>
		public FieldLocations(
			int nameTextBoxLeft,
			int numDefaultTextBoxLeft,
			int descriptionTextBoxLeft)
		{
			// New controls serve only to carry the given Left values, so each Right is that Left
			// plus the control's default width.
			nameField = new TextBoxStringField();
			numDefaultField = new TextBoxNumericField();
			descriptionField = new TextBoxStringField();

			nameField.Left = nameTextBoxLeft;
			numDefaultField.Left = numDefaultTextBoxLeft;
			descriptionField.Left = descriptionTextBoxLeft;
		}

		/// <summary>
		/// フィールドの座標をカレントポインタのように管理できるようにします.
		/// </summary>
		/// <param name="nameTextBox">名前フィールド</param>
		/// <param name="typeComboBox">タイプフィールド</param>
		/// <param name="xTextBox">X座標フィールド</param>
		/// <param name="yTextBox">Y座標フィールド</param>
		/// <param name="widthTextBox">幅フィールド</param>
		/// <param name="descriptionTextBox">説明フィールド</param>
		/// <param name="checkBox_Ext">EXTチェックボックス</param>
		public FieldLocations(
			TextBoxStringField nameTextBox,
			ComboBoxDescriptorField typeComboBox,
			TextBoxStringField descriptionTextBox,
			TextBoxNumericField xTextBox,
			TextBoxNumericField yTextBox,
			TextBoxNumericField widthTextBox,
			CheckBox checkBox_Ext)
		{
			this.nameField = nameTextBox;
			this.typeComboBoxField = typeComboBox;
			this.descriptionField = descriptionTextBox;
			this.xNumericField = xTextBox;
			this.yNumericField = yTextBox;
			this.widthNumericField = widthTextBox;
			this.extCheckBox = checkBox_Ext;

			// Zero selects the live Right in TypeRight and DescriptionRight.
			this.typeComboBoxFieldRight = 0;
			this.descriptionFieldRight = 0;
		}

		/// <summary>
		/// フィールドの座標をカレントポインタのように管理できるようにします.
		/// </summary>
		/// <param name="nameTextBoxLeft">名前フィールドのLeft</param>
		/// <param name="typeComboBoxLeft">タイプフィールドのLeft</param>
		/// <param name="typeComboBoxRight">タイプフィールドのRight</param>
		/// <param name="descriptionTextBoxLeft">説明フィールドのLeft</param>
		/// <param name="descriptionTextBoxRight">説明フィールドのRight</param>
		/// <param name="xTextBoxLeft">X座標フィールドのLeft</param>
		/// <param name="yTextBoxLeft">Y座標フィールドのLeft</param>
		/// <param name="widthTextBoxLeft">幅フィールドのLeft</param>
		/// <param name="checkBox_ExtLeft">EXTフィールドのLeft</param>
		public FieldLocations(
			int nameTextBoxLeft,
			int typeComboBoxLeft,
			int typeComboBoxRight,
			int descriptionTextBoxLeft,
			int descriptionTextBoxRight,
			int xTextBoxLeft,
			int yTextBoxLeft,
			int widthTextBoxLeft,
			int checkBox_ExtLeft)
		{
			// Every field is a new control that carries only the given Left, while the two right
			// edges are kept as plain numbers.
			nameField = new TextBoxStringField();
			typeComboBoxField = new ComboBoxDescriptorField();
			descriptionField = new TextBoxStringField();
			xNumericField = new TextBoxNumericField();
			yNumericField = new TextBoxNumericField();
			widthNumericField = new TextBoxNumericField();
			extCheckBox = new CheckBox();

			nameField.Left = nameTextBoxLeft;
			typeComboBoxField.Left = typeComboBoxLeft;
			this.typeComboBoxFieldRight = typeComboBoxRight;
			descriptionField.Left = descriptionTextBoxLeft;
			this.descriptionFieldRight = descriptionTextBoxRight;
			xNumericField.Left = xTextBoxLeft;
			yNumericField.Left = yTextBoxLeft;
			widthNumericField.Left = widthTextBoxLeft;
			extCheckBox.Left = checkBox_ExtLeft;
		}

		/// <summary>
		/// <see cref="Left"/> プロパティを返します.
		/// </summary>
		public int NameTextBoxLeft 
		{
			get 
			{
				return this.nameField.Left;
			}
		}

		/// <summary>
		/// <see cref="Left"/> プロパティを返します.
		/// </summary>
		public int NumDefaultLeft 
		{
			get 
			{
				return this.numDefaultField.Left;
			}
		}

		/// <summary>
		/// <see cref="Left"/> プロパティを返します.
		/// </summary>
		public int DescriptionLeft 
		{
			get 
			{
				return this.descriptionField.Left;
			}
		}

		/// <summary>
		/// <see cref="Right"/> プロパティを返します.
		/// </summary>
		public int DescriptionRight 
		{
			get 
			{
				// Both stored right edges are chosen by whether typeComboBoxFieldRight is nonzero,
				// so if only descriptionTextBoxRight were nonzero it would be ignored in favour of
				// the control's Right.
				if (typeComboBoxFieldRight != 0)
				{
					return this.descriptionFieldRight;
				}
				else
				{
					return this.descriptionField.Right;
				}
			}
		}

		/// <summary>
		/// <see cref="Left"/> プロパティを返します.
		/// </summary>
		public int TypeLeft 
		{
			get 
			{
				return this.typeComboBoxField.Left;
			}
		}

		/// <summary>
		/// <see cref="Right"/> プロパティを返します.
		/// </summary>
		public int TypeRight 
		{
			get 
			{
				// A nonzero stored right edge takes precedence; otherwise the Right of the combo
				// box is returned, which holds for the controls passed to the seven-argument
				// constructor.
				if (typeComboBoxFieldRight != 0)
				{
					return this.typeComboBoxFieldRight;
				}
				else
				{
					return this.typeComboBoxField.Right;
				}
			}
		}

		/// <summary>
		/// <see cref="Left"/> プロパティを返します.
		/// </summary>
		public int XTextBoxLeft 
		{
			get 
			{
				return this.xNumericField.Left;
			}
		}

		/// <summary>
		/// <see cref="Left"/> プロパティを返します.
		/// </summary>
		public int YTextBoxLeft 
		{
			get 
			{
				return this.yNumericField.Left;
			}
		}

		/// <summary>
		/// <see cref="Left"/> プロパティを返します.
		/// </summary>
		public int WidthTextBoxLeft 
		{
			get 
			{
				return this.widthNumericField.Left;
			}
		}

		/// <summary>
		/// <see cref="Left"/> プロパティを返します.
		/// </summary>
		public int ExtCheckBoxLeft 
		{
			get 
			{
				return this.extCheckBox.Left;
			}
		}
	}
}
