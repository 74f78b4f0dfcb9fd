/*
 * Wraps a resource parameter so property editors can read its available qualifier set and read or
 * replace its current selection. The provider class recognizes resource parameters and builds the
 * wrapper for them, returning null for any other parameter.
 */
using System;								// ArgumentNullException
using System.Collections.Generic;			// List<>

using Agilent.B1500.Test.Methods.ApplicationTest;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;	// IParameter

using Agilent.B1500.GuiModels.Composition;

using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface;

using Agilent.B1500.Scripting.Operation;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// ParamPropertyProxy for IResourceParameter
	/// </summary>
	public class ResourceParamPropertyProxy : ParamPropertyProxy
	{
        
		/// <summary>
		/// Holds the same parameter given to the base constructor, kept with its resource type so
		/// the properties below reach Qualifiers and Selection without casting.
		/// </summary>
		IResourceParameter valueIO;
		public ResourceParamPropertyProxy( IResourceParameter argParameter ) : base( argParameter )
		{
			this.valueIO = argParameter;
		}

		public IResourceQualifierSet ResourceTypes
		{
			get
			{
				return this.valueIO.Qualifiers;
			}
		}

		public IResourceQualifierSet Selection
		{
			get
			{
				return this.valueIO.Selection;
			}
			set
			{
				// The value is handed straight to the parameter with no null check here.
				this.valueIO.Selection = value;
			}
		}
	}

	/// <summary>
	/// Proxy of the ParamEditor controls by IResourceParameter
	/// </summary>
	public class ResourceParamPropertyProxyProvider : ParamPropertyProxyProvider
	{
		#region Ctors
		public ResourceParamPropertyProxyProvider() : base()
		{
		}
		#endregion

		#region Public Methods
		public override bool Test( IParameter argParameter )
		{
			return argParameter is IResourceParameter;
		}

		public override ParamPropertyProxy Create( IParameter argParameter )
		{
			IResourceParameter parameter = argParameter as IResourceParameter;

			// The "as" cast repeats the Test check, so a non-resource parameter yields null
			// instead of throwing a cast exception.
			return ( parameter == null ) ? null : new ResourceParamPropertyProxy( parameter );
		}
		#endregion
	}
}
