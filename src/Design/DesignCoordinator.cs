using System;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest.Design
{
	/// <summary>
	/// Runs the layout designer of the test parameters. For now it shows nothing and changes
	/// nothing: Run returns false and the order stays as it is.
	/// </summary>
	public class DesignCoordinator : IDisposable
	{
		private IParameterDefinitionSet definitions;
		private IParameterUIProvider provider;
		private IParameterDefinition[] order;

		/// <summary>
		/// The provider may be null.
		/// </summary>
		public DesignCoordinator(IParameterDefinitionSet definitions, IParameterUIProvider provider)
		{
			if (definitions == null)
			{
				throw new ArgumentNullException("definitions");
			}
			this.definitions = definitions;
			this.provider = provider;
			this.order = new IParameterDefinition[definitions.Count];
			for (int i = 0; i < this.order.Length; i++)
			{
				this.order[i] = definitions[i];
			}
		}

		/// <summary>
		/// True when the user accepted a new layout.
		/// </summary>
		public bool Run()
		{
			return false;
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
