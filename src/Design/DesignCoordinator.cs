using System;
using System.Drawing;
using System.Windows.Forms;

using Agilent.B1500.DataModels;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest.Design
{
	/// <summary>
	/// Runs the layout designer of the test parameters: the fields the host's provider makes for
	/// them, at their alignments, on the parameter pane's background. On OK the moved and resized
	/// fields are written back to the alignments and the new order is kept for the caller, who
	/// reorders the set itself.
	/// </summary>
	public class DesignCoordinator : IDisposable
	{
		private IParameterDefinitionSet definitions;
		private IParameterUIProvider provider;
		private Size paneSize;
		private IParameterDefinition[] order;

		/// <summary>
		/// The provider may be null; each parameter is then shown as a framed caption.
		/// </summary>
		public DesignCoordinator(IParameterDefinitionSet definitions, IParameterUIProvider provider, Size paneSize)
		{
			if (definitions == null)
			{
				throw new ArgumentNullException("definitions");
			}
			this.definitions = definitions;
			this.provider = provider;
			this.paneSize = paneSize;
			this.order = new IParameterDefinition[definitions.Count];
			for (int i = 0; i < this.order.Length; i++)
			{
				this.order[i] = definitions[i];
			}
		}

		/// <summary>
		/// Shows the designer modally; true when the user accepted a new layout. Only the values
		/// the user changed are written, so a field shown wider than its stored width (see
		/// DesignForm.MinimumWidth) keeps the stored one. An optional parameter has no fixed place
		/// (the editor disables its X, Y and Width), so its field is shown disabled and stays put.
		/// </summary>
		public bool Run()
		{
			Control[] fields = new Control[this.order.Length];
			Rectangle[] shown = new Rectangle[fields.Length];
			string[] names = new string[fields.Length];
			for (int i = 0; i < fields.Length; i++)
			{
				IParameter model = this.order[i].Model;
				fields[i] = CreateField(this.order[i]);
				fields[i].Bounds = new Rectangle((int)model.Alignment.Left.Value, (int)model.Alignment.Top.Value,
					Math.Max(DesignForm.MinimumWidth, (int)model.Alignment.Width.Value), fields[i].Height);
				fields[i].Enabled = !model.Alignment.Optional;
				shown[i] = fields[i].Bounds;
				names[i] = model.Name;
			}
			using (DesignForm form = new DesignForm(this.paneSize, this.definitions.DiagramLoader.Image, fields, names))
			{
				if (form.ShowDialog() != DialogResult.OK)
				{
					return false;
				}
				for (int i = 0; i < fields.Length; i++)
				{
					IParameterAlignment alignment = this.order[i].Model.Alignment;
					if (fields[i].Left != shown[i].Left)
					{
						alignment.Left = new IntegralQualifiedDouble(fields[i].Left);
					}
					if (fields[i].Top != shown[i].Top)
					{
						alignment.Top = new IntegralQualifiedDouble(fields[i].Top);
					}
					if (fields[i].Width != shown[i].Width)
					{
						alignment.Width = new IntegralQualifiedDouble(fields[i].Width);
					}
				}
				Control[] arranged = form.FieldsInOrder;
				IParameterDefinition[] before = this.order;
				this.order = new IParameterDefinition[arranged.Length];
				for (int i = 0; i < arranged.Length; i++)
				{
					this.order[i] = before[Array.IndexOf(fields, arranged[i])];
				}
				return true;
			}
		}

		private Control CreateField(IParameterDefinition definition)
		{
			if (this.provider != null)
			{
				return this.provider.CreateParameterUI(definition);
			}
			Label caption = new Label();
			caption.BorderStyle = BorderStyle.FixedSingle;
			caption.Height = 20;
			caption.Text = definition.Model.Name;
			return caption;
		}

		/// <summary>
		/// True when TestParameters is in another order than the definition set.
		/// </summary>
		public bool TestParameterOrderChanged
		{
			get
			{
				for (int i = 0; i < this.order.Length; i++)
				{
					if (this.definitions.IndexOf(this.order[i]) != i)
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// The same definition objects, in the designer's order.
		/// </summary>
		public IParameterDefinition[] TestParameters
		{
			get { return (IParameterDefinition[])this.order.Clone(); }
		}

		public void Dispose()
		{
		}
	}
}
