using System.Collections;

using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Class containing arguments to be shared among application test MethodButtonEvents.
	/// </summary>
	public class ApplicationTestOperationEventArgs
	{	
        /// <summary>The subject application test.</summary>
		public IApplicationTestDescriptor Target
		{
			get
			{
				return target;
			}
		}
    
    
        /// <summary>The subject application test for paste-like operations.</summary>
		public ArrayList Targets
		{
			get
			{
				return targets;
			}
		}

		/// <summary>
		/// The subject application test.
		/// </summary>
		private IApplicationTestDescriptor target;
    
    
		/// <summary>
		/// The subject application tests.
		/// </summary>
		private ArrayList targets = new ArrayList();
    
    
		/// <summary>
		/// Constructor initializing the Target property.
		/// </summary>
		/// <param name="argTarget">Target to be set for the Target property.</param>
		public ApplicationTestOperationEventArgs(IApplicationTestDescriptor argTarget)
		{
			// Targets keeps its default empty list here; argTarget is not checked, so Target may
			// be null.
			target = argTarget;
		}
    

        /// <summary>Initializes an instance of the ApplicationTestOperationEventArgs class.</summary>
		/// <param name="argTargets">Initial application test targets.</param>
		public ApplicationTestOperationEventArgs(ArrayList argTargets)
		{
			// Replaces the default empty list with the caller's list, which may be null; Target
			// stays null with this constructor.
			targets = argTargets;
		}
	}
}
