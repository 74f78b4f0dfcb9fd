using System.Drawing;
using Agilent.B1500.DataModels;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Interface of test-building block to be wrapped into ApplicationTest
	/// </summary>
	public interface IItemSelectorItem
	{
		/// <summary>
		/// Description of item to be wrapped.
		/// </summary>
		IDescriptor Descriptor
		{
			// Read-only here, so an implementation fixes the descriptor when it is built and the
			// selector cannot replace it.
			get;
		}

		/// <summary>
		/// Icon of item to be wrapped.
		/// </summary>
		Image Icon
		{
			get;
			set;
		}

		/// <summary>
		/// Item supports checked or unchecked status.
		/// </summary>
		bool Checked
		{
			get;
			set;
		}

	}
}
