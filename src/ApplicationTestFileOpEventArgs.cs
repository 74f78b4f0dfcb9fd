using System;
using System.Collections;
using System.ComponentModel;
using Agilent.B1500.GuiModels.Applications.FileOp;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>Event data class for file load/save events on ApplicationTests,</summary>
	public class ApplicationTestFileOpEventArgs : Agilent.B1500.GuiModels.Applications.FileOp.EventArgs
	{
        /// <summary>Initializes an instance of the ApplicationTestFileOpEventArgs class.</summary>
		/// <param name="target">Target application test of the file operation.</param>
		/// <param name="path">Path to the file used in the file operation.</parm>
		/// <param name="e">EventArgs from the handled GuiModel event.</param>
		public ApplicationTestFileOpEventArgs(IApplicationTestDescriptor target, string path, CancelEventArgs e):base(path, e)
		{
			// A null target is rejected before the field is set, so Target is never null for
			// single-file operations.
			if(target==null)
			{
				// Target is required
				throw new ArgumentNullException();
			}
			// Targets stays an empty list for single-file operations, so handlers can iterate it
			// without a null check.
			this.target=target;
		}

        /// <summary>Initializes an instance of the ApplicationTestFileOpEventArgs class for file import.</summary>
		/// <param name="targets">Application test targets of the file operation.</param>
		/// <param name="paths">Paths used in the file operations.</parm>
		/// <param name="e">EventArgs from the handled GuiModel event.</param>
		public ApplicationTestFileOpEventArgs(ArrayList targets, string[] paths, CancelEventArgs e):base(paths, e)
		{
			if(targets==null)
			{
				// Target is required
				throw new ArgumentNullException();
			}
			// The list is stored as passed, not copied, so later changes by the caller show
			// through Targets.
			this.targets=targets;
			// Target mirrors the first element, so Target and Targets[0] name the same test; an
			// empty list throws ArgumentOutOfRangeException here rather than
			// ArgumentNullException.
			this.target=(IApplicationTestDescriptor)targets[0];
		}

		/// <summary>Target application test of the file operation</summary>
		public IApplicationTestDescriptor Target
		{
			get
			{
				return target;
			}
		}

        /// <summary>Targets of the file operation for multifile import.</summary>
		public ArrayList Targets
		{
			get
			{
				return targets;
			}
		}
    
    
		private IApplicationTestDescriptor target;

    
		/// <summary>Multiple targets for multifile import operations</summary>
		private ArrayList targets = new ArrayList();
    
    
		
  	}
}
