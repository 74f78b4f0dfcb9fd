/*
 * A one-row editor control that pairs a selection radio button with a numeric value box and a text
 * alias box, laid out left to right at x 14, 36 and 184. Assigning Proxy binds each box's
 * Coordinator to the matching value or alias proxy of a ValueAliasProxy. Once bound, edits flow
 * through those proxies rather than through the Value and Alias string properties. Clicking the
 * radio button, clicking the control or entering either box reports this row through the base
 * OnItemClicked. SetItemizer and SetMessenger pass one itemizer and one messenger to both boxes'
 * coordinators.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Agilent.B1500.Nls;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using Agilent.B1500.DataModels;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// ValueAliasEditor の概要の説明です。
	/// </summary>
	public class ValueAliasEditor: ParamEditor, IValueAliasEditorUI
	{
		/// <summary> 
		/// 必要なデザイン変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.RadioButton radioButton_Selected;
		private TextBoxNumericField textBoxValue;
		private TextBoxStringField textBoxAlias;

		/// <summary>
		/// <see cref="IValueAliasEditorUIManipulator"/>.Proxyのインプリメンテーションです。
		/// </summary>
		public ValueAliasProxy Proxy
		{
			// Write-only, and value must not be null because both of its proxies are read. The
			// numeric box gets ValueProxy and the alias box gets AliasProxy.
			set
			{
				textBoxValue.Coordinator.Proxy = value.ValueProxy;
				textBoxAlias.Coordinator.Proxy = value.AliasProxy;
			}
		}

		/// <summary>
		/// <see cref="ParamEditor"/>.Selectedのオーバーライドです。
		/// </summary>
		public override bool Selected
		{
			// Selection state is held only by the radio button's Checked flag.
			get { return radioButton_Selected.Checked; }
			set { radioButton_Selected.Checked = value; }
		}

		/// <summary>
		/// <see cref="IValueAliasEditorUIManipulator"/>.Valueのインプリメンテーションです。
		/// </summary>
		public string Value
		{
			// Reads and writes the box text directly, without going through the coordinator's
			// proxy.
			get { return textBoxValue.Text; }
			set { textBoxValue.Text = value; }
		}

		/// <summary>
		/// <see cref="IValueAliasEditorUIManipulator"/>.Aliasのインプリメンテーションです。
		/// </summary>
		public string Alias
		{
			get { return textBoxAlias.Text; }
			set { textBoxAlias.Text = value; }
		}

		/// <summary>
		/// <see cref="ValueAliasEditor"/>のインスタンスを生成します。
		/// </summary>
		public ValueAliasEditor()
		{
			// デザイナ サポートに必要な呼び出しです。
			InitializeComponent();

			// Hooked after InitializeComponent because the controls are only created there.
			radioButton_Selected.Click += new EventHandler(radioButton_Selected_Click);
			// Entering a box by keyboard or mouse counts as clicking the row, so the focused row
			// is also the one reported.
			textBoxValue.Enter += new EventHandler(this.editor_Click);
			textBoxAlias.Enter += new EventHandler(this.editor_Click);
			this.Click += new EventHandler(this.editor_Click);
		}

		/// <summary>
		/// <see cref="IItemizing"/>.SetItemizerのインプリメンテーションです。
		/// </summary>
		public void SetItemizer(IItemizer itemizer)
		{
			textBoxValue.Coordinator.Itemizer = itemizer;
			textBoxAlias.Coordinator.Itemizer = itemizer;
		}


		/// <summary>
		/// <see cref="IMessaging"/>.SetMessengerのインプリメンテーションです。
		/// </summary>
		public void SetMessenger(IMessenger messenger)
		{
			textBoxValue.Coordinator.Messenger = messenger;
			textBoxAlias.Coordinator.Messenger = messenger;
		}

		#region ユーザーが定義したイベントハンドラ
		/// <summary>
		/// Both handlers raise the same event naming this editor, so a listener cannot tell which
		/// control triggered it.
		/// </summary>
		private void radioButton_Selected_Click(object sender, System.EventArgs e)
		{
			base.OnItemClicked(new ParamEditEventArgs(this));
		}

		private void editor_Click(object sender, System.EventArgs e)
		{
			base.OnItemClicked(new ParamEditEventArgs(this));
		}
		#endregion


		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.textBoxValue = new Agilent.B1500.GuiModels.TextBoxNumericField();
			this.radioButton_Selected = new System.Windows.Forms.RadioButton();
			this.textBoxAlias = new Agilent.B1500.GuiModels.TextBoxStringField();
			this.SuspendLayout();
			// 
			// textBoxValue
			// 
			this.textBoxValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxValue.Font = new System.Drawing.Font("Tahoma", 11F);
			this.textBoxValue.Location = new System.Drawing.Point(36, 4);
			this.textBoxValue.Name = "textBoxValue";
			this.textBoxValue.ReadOnly = false;
			this.textBoxValue.Size = new System.Drawing.Size(142, 24);
			this.textBoxValue.TabIndex = 2;
			this.textBoxValue.ToggledNumericKeyPadButton = false;
			// 
			// radioButton_Selected
			// 
			this.radioButton_Selected.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.radioButton_Selected.Location = new System.Drawing.Point(14, 4);
			this.radioButton_Selected.Name = "radioButton_Selected";
			this.radioButton_Selected.Size = new System.Drawing.Size(16, 24);
			this.radioButton_Selected.TabIndex = 1;
			this.radioButton_Selected.TabStop = true;
			// 
			// textBoxAlias
			// 
			this.textBoxAlias.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxAlias.Font = new System.Drawing.Font("Tahoma", 11F);
			this.textBoxAlias.Location = new System.Drawing.Point(184, 4);
			this.textBoxAlias.Name = "textBoxAlias";
			this.textBoxAlias.ReadOnly = false;
			this.textBoxAlias.Size = new System.Drawing.Size(162, 24);
			this.textBoxAlias.TabIndex = 3;
			// 
			// ValueAliasEditor
			// 
			this.Controls.Add(this.textBoxAlias);
			this.Controls.Add(this.textBoxValue);
			this.Controls.Add(this.radioButton_Selected);
			this.Name = "ValueAliasEditor";
			this.Size = new System.Drawing.Size(348, 32);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
