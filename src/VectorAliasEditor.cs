/*
 * Draws one dialog row, with a selection radio button, a vector field and a symbol text field
 * bound to the vector and alias sub-proxies of a VectorAliasProxy. Clicking the row, its radio
 * button, or entering either field calls base.OnItemClicked with this row as target. Edit start
 * and end from the vector field's coordinator are re-raised as this row's EditStarting and
 * EditEnded, with the row as sender. A change to the alias marks the vector proxy as changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;


namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	// Editor class specialized for VectorAlias objects
	public class VectorAliasEditor : ParamEditor, IParamEditorUIManipulator, IParamEditorUIEvent, IItemizing, IMessaging
	{
		/// <summary>
		/// Public handlers are forwarded to the private events below, which are backed by
		/// editStartingHandler and editEndedHandler.
		/// </summary>
		new public event CancelEventHandler EditStarting
		{
			add
			{
				onEditStarting += value;
			}
			remove
			{
				onEditStarting -= value;
			}
		}

		new public event EventHandler EditEnded
		{
			add
			{
				onEditEnded += value;
			}
			remove
			{
				onEditEnded -= value;
			}
		}

		/// <summary>
		/// This event backs EditStarting; onEditEnded below uses the same pattern.
		/// </summary>
		event CancelEventHandler onEditStarting
		{
			// Lock-free compare-and-swap loop; it retries if editStartingHandler changed during the
			// combine.
			add
			{
				CancelEventHandler h = this.editStartingHandler, o;
				do
				{
					o = h;
					CancelEventHandler n = (CancelEventHandler)(System.Delegate.Combine(o, value));
					h = System.Threading.Interlocked.CompareExchange(ref this.editStartingHandler, n, o);
				}
				while (!ReferenceEquals(h, o));
			}

			remove
			{
				CancelEventHandler h = this.editStartingHandler, o;
				do
				{
					o = h;
					CancelEventHandler n = (CancelEventHandler)(System.Delegate.Remove(o, value));
					h = System.Threading.Interlocked.CompareExchange(ref this.editStartingHandler, n, o);
				}
				while (!ReferenceEquals(h, o));
			}
		}

		event EventHandler onEditEnded
		{
			// The same retry loop, for editEndedHandler.
			add
			{
				EventHandler h = this.editEndedHandler, o;
				do
				{
					o = h;
					EventHandler n = (EventHandler)(System.Delegate.Combine(o, value));
					h = System.Threading.Interlocked.CompareExchange(ref this.editEndedHandler, n, o);
				}
				while (!ReferenceEquals(h, o));
			}

			remove
			{
				EventHandler h = this.editEndedHandler, o;
				do
				{
					o = h;
					EventHandler n = (EventHandler)(System.Delegate.Remove(o, value));
					h = System.Threading.Interlocked.CompareExchange(ref this.editEndedHandler, n, o);
				}
				while (!ReferenceEquals(h, o));
			}
		}

		/// <summary>
		/// Both fields start as Fallback, and subscribers are combined onto it.
		/// </summary>
		CancelEventHandler editStartingHandler;
		EventHandler       editEndedHandler;

		System.ComponentModel.Container components = null;

		RadioButton                radioButton_Selected;
		TextBoxVectorField    textBoxVector;
		TextBoxStringField textBoxAlias;

		/// <summary>
		/// Stays null until Proxy is set.
		/// </summary>
		VectorAliasProxy proxy;

		public VectorAliasEditor()
		{
			InitializeComponent();

			// Focusing either text box counts as a click, so entering a field also selects the row
			// through the dialog.
			radioButton_Selected.Click       += new EventHandler(editor_Click);

			textBoxVector.Enter                      += new EventHandler(editor_Click);
			textBoxVector.Coordinator.EditStarting   += new CancelEventHandler(editor_EditStarting);
			textBoxVector.Coordinator.EditEnded      += new EventHandler(editor_EditEnded);


			textBoxAlias.Enter                       += new EventHandler(editor_Click);
			textBoxAlias.Coordinator.ValueChanged    += new EventHandler(editor_AliasChanged);

			Click			+= new EventHandler		(editor_Click);

			proxy = null;

			// No-op starting handlers let editStartingHandler and editEndedHandler be invoked without a
			// null check.
			editStartingHandler = new CancelEventHandler(Fallback);
			editEndedHandler = new EventHandler(Fallback);
		}

		/// <summary>
		/// Each radio button lives in its own row control, so Windows Forms does not uncheck the
		/// others automatically. Single selection comes from the dialog.
		/// </summary>
		public override bool Selected
		{
			get
			{
				return radioButton_Selected.Checked;
			}
			set
			{
				radioButton_Selected.Checked = value;
			}
		}

		/// <summary>
		/// Reads the text box's current text, not the proxy.
		/// </summary>
		public string Symbol
		{
			get
			{
				return this.textBoxAlias.Text;
			}
		}

		public VectorAliasProxy Proxy
		{
			get
			{
				return proxy;
			}
			set
			{
				proxy = value;

				// A null value binds the fields to fresh empty proxies so the coordinators never
				// hold null, while the Proxy getter still returns null.
				if(value != null)
				{
					this.textBoxVector.Coordinator.Proxy = proxy.VectorProxy;
					this.textBoxAlias.Coordinator.Proxy = proxy.AliasProxy;
				}
				else
				{
					this.textBoxVector.Coordinator.Proxy = new VectorProxy();
					this.textBoxAlias.Coordinator.Proxy = new StringProxy();
				}
			}
		}

		/// <summary>
		/// These hide the base methods and configure both field coordinators. The dialog calls them
		/// on each row.
		/// </summary>
		new public void SetItemizer(IItemizer itemizer)
		{
			textBoxVector.Coordinator.Itemizer = itemizer;
			textBoxAlias.Coordinator.Itemizer = itemizer;
		}

		new public void SetMessenger(IMessenger messenger)
		{
			textBoxVector.Coordinator.Messenger = messenger;
			textBoxAlias.Coordinator.Messenger = messenger;
		}

		/// <summary>
		/// The cast requires the vector field's proxy to implement IVectorProxyManip; otherwise it
		/// throws InvalidCastException.
		/// </summary>
		void editor_AliasChanged(object sender, EventArgs args)
		{
			((IVectorProxyManip)textBoxVector.Coordinator.Proxy).AssertValueChange();
		}

		void editor_Click(object sender, EventArgs args)
		{
			base.OnItemClicked(new ParamEditEventArgs(this));
		}

		/// <summary>
		/// The same args object is passed on, so a Cancel set by a subscriber is visible to the
		/// coordinator that raised the event.
		/// </summary>
		void editor_EditStarting(object sender, CancelEventArgs args)
		{
			editStartingHandler(this, args);
		}

		/// <summary>
		/// Subscribers see the row as sender and EventArgs.Empty, not the coordinator's args.
		/// </summary>
		void editor_EditEnded(object sender, EventArgs args)
		{
			editEndedHandler(this, EventArgs.Empty);
		}

		/// <summary>
		/// There are two overloads because each delegate type binds to the Fallback whose signature
		/// matches it.
		/// </summary>
		static void Fallback(object sender, CancelEventArgs args)
		{
		}

		static void Fallback(object sender, EventArgs args)
		{
		}

		protected override void Dispose( bool disposing )
		{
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
		/// Each row is 350x32; the dialog stacks rows using their Height.
		/// </summary>
		private void InitializeComponent()
		{
			this.radioButton_Selected = new System.Windows.Forms.RadioButton();
			this.textBoxAlias = new TextBoxStringField();
			this.textBoxVector = new TextBoxVectorField();
			this.SuspendLayout();
			// 
			// radioButton_Selected
			// 
			this.radioButton_Selected.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.radioButton_Selected.Location = new System.Drawing.Point(13, 4);
			this.radioButton_Selected.Name = "radioButton_Selected";
			this.radioButton_Selected.Size = new System.Drawing.Size(17, 24);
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
			// textBoxVector
			// 
			this.textBoxVector.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxVector.Font = new System.Drawing.Font("Tahoma", 9F);
			this.textBoxVector.GridEditable = true;
			this.textBoxVector.GridOnly = true;
			this.textBoxVector.Location = new System.Drawing.Point(36, 4);
			this.textBoxVector.Name = "textBoxVector";
			this.textBoxVector.ReadOnly = false;
			this.textBoxVector.Size = new System.Drawing.Size(142, 24);
			this.textBoxVector.TabIndex = 2;
			this.textBoxVector.TabStop = false;
			// 
			// VectorAliasEditor
			// 
			this.Controls.Add(this.textBoxVector);
			this.Controls.Add(this.textBoxAlias);
			this.Controls.Add(this.radioButton_Selected);
			this.Name = "VectorAliasEditor";
			this.Size = new System.Drawing.Size(350, 32);
			this.ResumeLayout(false);

		}
    }
}
