using System;
using System.Collections;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.Test.Creation.ApplicationTest.Properties;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	#region ParamPropertyEditProvider
	/// <summary>
	/// ParamPropertyEditProvider for ResourceParamPropertyProxy.
	/// </summary>
	public class ResourceParamPropertyEditProvider : ParamPropertyEditProvider
	{
		/// <summary>
		/// One controller is created lazily on the first matching Create and then reused; later
		/// proxies are swapped into it rather than building a new controller.
		/// </summary>
		private ResourceParamPropertyEditController editor	= null;
		private IResourceParamPropertyEditorUI ui			= null;
		private bool inuse									= false;

		/// <summary>
		/// default constructor
		/// </summary>
		/// <param name="argUI"></param>
		public ResourceParamPropertyEditProvider(IResourceParamPropertyEditorUI argUI) : base()
		{
			// Only this provider checks its UI argument; the others fail later with a null
			// reference when they set Visible.
			if (argUI == null)
			{
				throw (new System.ArgumentNullException("argUI"));
			}

			this.ui = argUI;
			// The panel starts visible but at Z order 99, so it stays behind whichever editor is
			// brought to Z order 0.
			this.ui.Visible	= true;
			this.ui.Z_Order	= 99;		// show lowest in Z order when initialized
		}

		/// <summary>
		/// Get or set inuse property
		/// </summary>
		public override bool InUse
		{
			get
			{
				return this.inuse;
			}
			set
			{
				// Before the first Create there is no controller, so InUse cannot become true and
				// the panel is not touched.
				if (this.editor != null)
				{
					this.inuse = value;
					if (value == true)
					{
						// resets the Z order (Opens editor) and enables it.
						this.editor.UI.Z_Order	= 0;
						this.editor.UI.Visible	= true;
					}
					else
					{
						// sets the z order to lowest (not showing) and diables it.
						this.editor.UI.Z_Order 	= 99;
						this.editor.UI.Visible 	= false;
					}
				}
				else
				{
					this.inuse = false;
				}
			}
		}

		/// <summary>
		/// Test the given ParamPropertyProxy for this type of editor.
		/// </summary>
		/// <param name="argProperty">ParamPropertyProxy to test.</param>
		/// <returns>True if matching type.</returns>
		public override bool Test(ParamPropertyProxy argProperty)
		{
			return (argProperty is ResourceParamPropertyProxy);
		}

		/// <summary>
		/// Create the ParamPropertyEditController
		/// </summary>
		/// <param name="argProperty">ParameterProxy to attach to the editor.</param>
		/// <returns>ParamPropertyEditController if matching type; null if not.</returns>
		public override IParamPropertyEditController Create(ParamPropertyProxy argProperty)
		{
			// A non-matching proxy returns null and leaves the editor and the InUse flag
			// unchanged.
			if (this.Test(argProperty) == true)
			{
				// create editor.
				if (editor == null)
				{
					// create one
					editor = new ResourceParamPropertyEditController((ResourceParamPropertyProxy)argProperty,
																	ui);
				}
				else
				{
					// update editor parameter
					editor.Proxy = (ResourceParamPropertyProxy)argProperty;
				}

				// set editor in use
				this.InUse = true;
				// The same controller instance is returned on every call, so callers must not keep
				// state in it per parameter.
				return editor;
			}
			else
			{
				return null;
			}
		}
	}
	#endregion

	/// <summary>
	/// ParamPropertyEditProvider for StringParamPropertyProxy.
	/// </summary>
	public class StringParamPropertyEditProvider : ParamPropertyEditProvider
	{
		/// <summary>
		/// Same lazy single-controller pattern as the resource provider, for string parameters.
		/// </summary>
		private StringParamPropertyEditController editor	= null;
		private IStringParamPropertyEditorUI ui				= null;
		private bool inuse									= false;

		/// <summary>
		/// default constructor
		/// </summary>
		/// <param name="argUI"></param>
		public StringParamPropertyEditProvider(IStringParamPropertyEditorUI argUI)
		{
			// No null check here: a null argUI throws NullReferenceException on the next line.
			this.ui			= argUI;
			this.ui.Visible = true;
			this.ui.Z_Order	= 99;		// show lowest in Z order when initialized
		}

		/// <summary>
		/// Get or set inuse property
		/// </summary>
		public override bool InUse
		{
			get
			{
				return this.inuse;
			}
			set
			{
				// Setting InUse has no effect on the panel until Create has built the controller.
				if (this.editor != null)
				{
					this.inuse = value;
					if (value == true)
					{
						// resets the Z order (Opens editor) and enables it.
						this.editor.UI.Z_Order	= 0;
						this.editor.UI.Visible	= true;
					}
					else
					{
						// sets the z order to lowest (not showing) and diables it.
						this.editor.UI.Z_Order 	= 99;
						this.editor.UI.Visible 	= false;
					}
				}
				else
				{
					this.inuse = false;
				}
			}
		}

		/// <summary>
		/// Test the given ParamPropertyProxy for this type of editor.
		/// </summary>
		/// <param name="argProperty">ParamPropertyProxy to test.</param>
		/// <returns>True if matching type.</returns>
		public override bool Test(ParamPropertyProxy argProperty)
		{
			return (argProperty is StringParamPropertyProxy);
		}

		/// <summary>
		/// Create the ParamPropertyEditController
		/// </summary>
		/// <param name="argProperty">ParameterProxy to attach to the editor.</param>
		/// <returns>ParamPropertyEditController if matching type; null if not.</returns>
		public override IParamPropertyEditController Create(ParamPropertyProxy argProperty)
		{
			if (this.Test(argProperty) == true)
			{
				// create editor.
				if (editor == null)
				{
					// create one
					editor = new StringParamPropertyEditController((StringParamPropertyProxy)argProperty,
																	ui);
				}
				else
				{
					// update editor parameter
					editor.Proxy = (StringParamPropertyProxy)argProperty;
				}

				// set editor in use
				this.InUse = true;
				return editor;
			}
			else
			{
				return null;
			}
		}
	}

	/// <summary>
	/// ParamPropertyEditProvider for VectorParameter (e.g. VoltageSweepParameter)
	/// </summary>
	public class VectorParamPropertyEditProvider : ParamPropertyEditProvider
	{
		private VectorParamPropertyEditController editor    = null;
        /// <summary>
        /// Same lazy single-controller pattern, for vector parameters.
        /// </summary>
        private IVectorParamPropertyEditorUI gui            = null;
		private bool	inUse								= false;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="gui"></param>
		public VectorParamPropertyEditProvider( IVectorParamPropertyEditorUI gui )
		{
			this.gui = gui;
			this.gui.Visible = true;
			this.gui.Z_Order = 99;		// show lowest in Z order when initialized

			this.inUse = false;
		}

		/// <summary>
		/// Get or set in use flag
		/// </summary>
		public override bool InUse
		{
			get
			{
				return this.inUse;
			}
			set
			{
				// Setting InUse has no effect on the panel until Create has built the controller.
				if (this.editor != null)
				{
					this.inUse = value;
					if (value == true)
					{
						// resets the Z order (Opens editor) and enables it.
						this.editor.UI.Z_Order	= 0;
						this.editor.UI.Visible	= true;
					}
					else
					{
						// sets the z order to lowest (not showing) and diables it.
						this.editor.UI.Z_Order 	= 99;
						this.editor.UI.Visible 	= false;
					}
				}
				else
				{
					this.inUse = false;
				}
			}
		}

		/// <summary>
		/// Test the given ParamPropertyProxy for this type of editor.
		/// </summary>
		/// <param name="argProperty">ParamPropertyProxy to test.</param>
		/// <returns>True if matching type.</returns>
		public override bool Test( ParamPropertyProxy argProperty )
		{
			return( argProperty is VectorParamPropertyProxy );
		}

		/// <summary>
		/// create ParamPropertyEditController
		/// </summary>
		/// <param name="argProperty">ParameterProxy to attach to the editor.</param>
		/// <returns>ParamPropertyEditController if matching type; null if not.</returns>
		public override IParamPropertyEditController Create( ParamPropertyProxy argProperty )
		{
			if (this.Test(argProperty) == true)
			{
				// create editor.
				if( this.editor == null )
				{
					// Only the first matching Create builds the controller; later calls only
					// replace its Proxy.
					this.editor = new VectorParamPropertyEditController( (VectorParamPropertyProxy)argProperty, this.gui );
				}
				else
				{
					this.editor.Proxy = (VectorParamPropertyProxy)argProperty;
				}

				this.InUse = true;
				return( this.editor );
			}
			else
			{
				return( null );
			}
		}
	}

	
	/// <summary>
	/// ParamPropertyEditProvider for ALWaveformParameter (e.g. TrigOutDataParameter)
	/// </summary>
	public class ALWaveformParamPropertyEditProvider : ParamPropertyEditProvider
	{
		/// <summary>
		/// Same lazy single-controller pattern, for waveform parameters.
		/// </summary>
		private ALWaveformParamPropertyEditController editor = null;
		private IALWaveformParamPropertyEditorUI ui			= null;
		private bool inuse									= false;

		/// <summary>
		/// default constructor
		/// </summary>
		/// <param name="argUI"></param>
		public ALWaveformParamPropertyEditProvider(IALWaveformParamPropertyEditorUI argUI) : base()
		{
			this.ui = argUI;
			this.ui.Visible	= true;
			this.ui.Z_Order	= 99;		// show lowest in Z order when initialized
			
			this.inuse = false;
		}

		/// <summary>
		/// Get or set inuse property
		/// </summary>
		public override bool InUse
		{
			get
			{
				return this.inuse;
			}
			set
			{
				// Setting InUse has no effect on the panel until Create has built the controller.
				if (this.editor != null)
				{
					this.inuse = value;
					if (value == true)
					{
						// resets the Z order (Opens editor) and enables it.
						this.editor.UI.Z_Order	= 0;
						this.editor.UI.Visible	= true;
					}
					else
					{
						// sets the z order to lowest (not showing) and diables it.
						this.editor.UI.Z_Order 	= 99;
						this.editor.UI.Visible 	= false;
					}
				}
				else
				{
					this.inuse = false;
				}
			}
		}

		/// <summary>
		/// Test the given ParamPropertyProxy for this type of editor.
		/// </summary>
		/// <param name="argProperty">ParamPropertyProxy to test.</param>
		/// <returns>True if matching type.</returns>
		public override bool Test(ParamPropertyProxy argProperty)
		{
			return (argProperty is ALWaveformParamPropertyProxy);
		}

		/// <summary>
		/// Create the ParamPropertyEditController
		/// </summary>
		/// <param name="argProperty">ParameterProxy to attach to the editor.</param>
		/// <returns>ParamPropertyEditController if matching type; null if not.</returns>
		public override IParamPropertyEditController Create(ParamPropertyProxy argProperty)
		{
			if (this.Test(argProperty) == true)
			{
				// create editor.
				if (editor == null)
				{
					// create one
					editor = new ALWaveformParamPropertyEditController((ALWaveformParamPropertyProxy)argProperty,
																	ui);
				}
				else
				{
					// update editor parameter
					editor.Proxy = (ALWaveformParamPropertyProxy)argProperty;
				}

				// set editor in use
				this.InUse = true;
				return editor;
			}
			else
			{
				return null;
			}
		}
	}

	/// <summary>
	/// Implements the default IParamPropertyEditProvider. This node is used if the
	/// ParamPropertyEditProviderSet does not find a proper editor to display
	/// the EditorUI for a given Parameter
	/// </summary>
	public class DefaultParamPropertyEditProvider : ParamPropertyEditProvider
	{
		/// <summary>
		/// Fallback provider; the set calls it directly when no registered provider accepts a
		/// parameter.
		/// </summary>
		private DefaultParamPropertyEditController editor	= null;
		private IParamPropertyEditorUI ui					= null;
		private bool inuse									= false;

		/// <summary>
		/// default constructor
		/// </summary>
		/// <param name="argUI"></param>
		public DefaultParamPropertyEditProvider(IParamPropertyEditorUI argUI) : base()
		{
			this.ui = argUI;
			this.ui.Visible	= true;
			this.ui.Z_Order	= 99;		// show lowest in Z order when initialized
		}

		/// <summary>
		/// Get or set inuse property
		/// </summary>
		public override bool InUse
		{
			get
			{
				return this.inuse;
			}
			set
			{
				// Setting InUse has no effect on the panel until Create has built the controller.
				if (this.editor != null)
				{
					this.inuse = value;
					if (value == true)
					{
						// resets the Z order (Opens editor) and enables it.
						this.editor.UI.Z_Order	= 0;
						this.editor.UI.Visible	= true;
					}
					else
					{
						// sets the z order to lowest (not showing) and diables it.
						this.editor.UI.Z_Order 	= 99;
						this.editor.UI.Visible 	= false;
					}
				}
				else
				{
					this.inuse = false;
				}
			}
		}

		/// <summary>
		/// Test the given ParamPropertyProxy for this type of editor.
		/// </summary>
		/// <param name="argProperty">ParamPropertyProxy to test.</param>
		/// <returns>Always false.</returns>
		public override bool Test(ParamPropertyProxy argProperty)
		{
			// Always false, so the set's Test loop never picks this provider even if it is added
			// to the list.
			return false;
		}

		/// <summary>
		/// Create the ParamPropertyEditController
		/// </summary>
		/// <param name="argProperty">ParameterProxy to attach to the editor.</param>
		/// <returns>The default ParamPropertyEditController.</returns>
		public override IParamPropertyEditController Create(ParamPropertyProxy argProperty)
		{
			// Since this is the default provider, the Create will always return the DefaultParamPropertyEditController.
			// Therefore, we ignore the passed in proxy
			return this.Create();
		}

		/// <summary>
		/// Create the ParamPropertyEditController
		/// </summary>
		/// <returns>The default ParamPropertyEditController.</returns>
		public IParamPropertyEditController Create()
		{
			// create editor.
			if (this.editor == null)
			{
				// create one
				editor = new DefaultParamPropertyEditController(this.ui);
			}

			// set editor in use
			this.InUse = true;
			// Create ignores its proxy argument, so the default controller never depends on the
			// parameter being edited.
			return this.editor;
		}
	}

	/// <summary>
	/// Collection of ParamPropertyEditProvider. ParamPropertyEditController
	/// sortis through all the ParamPropertyEditProviders in the collection
	/// to find the one that can handle the given ParamPropertyProxy object.
	/// </summary>
	public class ParamPropertyEditProviderSet : System.Collections.CollectionBase
	{
		/// <summary>
		/// Kept outside the list so it is never tested and never hidden by the Test loop in
		/// CreateEditor.
		/// </summary>
		private ParamPropertyEditProvider defaultProvider;

		#region Collection property / utility methods
		/// <summary>
		/// Gets the ParamPropertyEditProvider instance at the specified index.
		/// </summary>
		public ParamPropertyEditProvider this[int index]
		{
			get
			{
				return( (ParamPropertyEditProvider) List[index] );
			}
		}

		/// <summary>
		/// Adds a ParamPropertyEditProvider instance to the set.
		/// </summary>
		/// <param name="value">The ParamPropertyEditProvider instance to add.</param>
		/// <returns>The Item index of the value added.</returns>
		public int Add( ParamPropertyEditProvider value )
		{
			return( List.Add( value ) );
		}

		/// <summary>
		/// Gets the index of the given ParamPropertyEditProvider instance.
		/// </summary>
		/// <param name="value">The ParamPropertyEditProvider instance to locate
		/// in the set.</param>
		/// <returns>The index of the value if found within the set; otherwise -1.</returns>
		public int IndexOf( ParamPropertyEditProvider value )
		{
			return( List.IndexOf( value ) );
		}

		/// <summary>
		/// Inserts a ParamPropertyEditProvider instance into the set at the specified index.
		/// </summary>
		/// <param name="index">The index at which value must be inserted.</param>
		/// <param name="value">The ParamPropertyEditProvider instance to insert.</param>
		public void Insert( int index, ParamPropertyEditProvider value )
		{
			List.Insert( index, value );
		}

		/// <summary>
		/// Removes a ParamPropertyEditProvider instance from the set.
		/// </summary>
		/// <param name="value">The ParamPropertyEditProvider instance to remove from the set.</param>
		public void Remove( ParamPropertyEditProvider value )
		{
			List.Remove( value );
		}

		/// <summary>
		/// Determines whether this instance of node contains the specific
		/// node object.
		/// </summary>
		/// <param name="value">The ParamPropertyEditProvider instance to test for membership
		/// in the node.</param>
		/// <returns>True if the value is found within the node; otherwise false.</returns>
		public bool Contains( ParamPropertyEditProvider value )
		{
			return( List.Contains( value ) );
		}

		/// <summary>
		/// Performs additional custom processes before inserting a value into
		/// the set.
		/// </summary>
		/// <param name="index">The zero-based index at which value is inserted.</param>
		/// <param name="value">The new value to insert.</param>
		protected override void OnInsert( int index, object value )
		{
			if( (value is ParamPropertyEditProvider) == false )
			{
				throw( new ArgumentException( "Parameter must be type of ParamPropertyEditProvider.", "value" ) );
			}
		}
		#endregion

		#region Ctors
		/// <summary>
		/// Creates a new ParamPropertyEditProviderSet instance.
		/// </summary>
		public ParamPropertyEditProviderSet() : base()
		{
			List.Clear();
		}

		/// <summary>
		/// Creates a new ParamPropertyEditProviderSet instance with a Default Provider.
		/// </summary>
		/// <param name="argDefaultProvider">Default ParamPropertyEditProvider.</param>
		public ParamPropertyEditProviderSet( ParamPropertyEditProvider argDefaultProvider ) : this()
		{
			this.defaultProvider = argDefaultProvider;
			// Builds the default controller at once, which also brings its panel to Z order 0
			// until another editor is chosen.
			this.defaultProvider.Create( null ); // Ensure that the default editor is created

		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Create an ParamPropertyEditController for the given parameter property.
		/// </summary>
		/// <param name="argProperty">Parameter property of interest.</param>
		/// <returns>Found ParamPropertyEditController.</returns>
		public IParamPropertyEditController CreateEditor( ParamPropertyProxy argProperty )
		{
			ParamPropertyEditProvider provider = null;

			// get the IParamPropertyEditProvider from the set
			if (argProperty != null)
			{
				// Every provider is visited: matching ones are shown and all others are hidden, so
				// only the chosen panel stays visible.
				foreach (ParamPropertyEditProvider editorProvider in this.List)
				{
					if (editorProvider.Test(argProperty) == true)
					{
						editorProvider.InUse = true;
						// If several providers match, the last one in list order wins, yet every
						// match was set InUse and stays visible.
						provider = editorProvider;
					}
					else
					{
						editorProvider.InUse = false;
					}
				}
			}
			else
			{
				// A null property matches no panel, so every listed one is hidden.
				foreach (ParamPropertyEditProvider editorProvider in this.List) editorProvider.InUse = false;
			}

			if (provider != null)
			{
				// The default panel is hidden; Create sets InUse again and brings the panel to Z order 0.
				if (this.defaultProvider != null) this.defaultProvider.InUse = false;
				return provider.Create(argProperty);
			}

			// A null property, or no match, falls through to the default; the listed panels are
			// already hidden, so only the default stays in use.
			if (this.defaultProvider != null)
			{
				// Bypass the Test Method
				return this.defaultProvider.Create(null);
			}

			// Null only when no provider matched and the set has no default provider.
			return null;
		}
		#endregion
	}

	/// <summary>
	/// Collection of ParamPropertyProxyProvider. Proxy of the ParamEditor base by a parameter
	/// base on its type.
	/// </summary>
	public class ParamPropertyProxyProviderSet : System.Collections.CollectionBase
	{
		#region Collection property / utility methods
		/// <summary>
		/// Gets the ParamPropertyProxyProvider instance at the specified index.
		/// </summary>
		public ParamPropertyProxyProvider this[int index]
		{
			get
			{
				return( (ParamPropertyProxyProvider) List[index] );
			}
		}

		/// <summary>
		/// Adds a ParamPropertyProxyProvider instance to the set.
		/// </summary>
		/// <param name="value">The ParamPropertyProxyProvider instance to add.</param>
		/// <returns>The Item index of the value added.</returns>
		public int Add( ParamPropertyProxyProvider value )
		{
			return( List.Add( value ) );
		}

		/// <summary>
		/// Gets the index of the given ParamPropertyProxyProvider instance.
		/// </summary>
		/// <param name="value">The ParamPropertyProxyProvider instance to locate
		/// in the set.</param>
		/// <returns>The index of the value if found within the set; otherwise -1.</returns>
		public int IndexOf( ParamPropertyProxyProvider value )
		{
			return( List.IndexOf( value ) );
		}

		/// <summary>
		/// Inserts a ParamPropertyProxyProvider instance into the set at the specified index.
		/// </summary>
		/// <param name="index">The index at which value must be inserted.</param>
		/// <param name="value">The ParamPropertyProxyProvider instance to insert.</param>
		public void Insert( int index, ParamPropertyProxyProvider value )
		{
			List.Insert( index, value );
		}

		/// <summary>
		/// Removes a ParamPropertyProxyProvider instance from the set.
		/// </summary>
		/// <param name="value">The ParamPropertyProxyProvider instance to remove from the set.</param>
		public void Remove( ParamPropertyProxyProvider value )
		{
			List.Remove( value );
		}

		/// <summary>
		/// Determines whether this instance of node contains the specific
		/// node object.
		/// </summary>
		/// <param name="value">The ParamPropertyProxyProvider instance to test for membership
		/// in the node.</param>
		/// <returns>True if the value is found within the node; otherwise false.</returns>
		public bool Contains( ParamPropertyProxyProvider value )
		{
			return( List.Contains( value ) );
		}

		/// <summary>
		/// Performs additional custom processes before inserting a value into
		/// the set.
		/// </summary>
		/// <param name="index">The zero-based index at which value is inserted.</param>
		/// <param name="value">The new value to insert.</param>
		protected override void OnInsert( int index, object value )
		{
			if( (value is ParamPropertyProxyProvider) == false )
			{
				throw( new ArgumentException( "Parameter must be type of ParamPropertyProxyProvider.", "value" ) );
			}
		}
		#endregion

		#region Ctors
		/// <summary>
		/// Creates a new ParamPropertyProxyProviderSet instance.
		/// </summary>
		public ParamPropertyProxyProviderSet() : base()
		{
			List.Clear();
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Create a ParamPropertyProxy from the given parameter object.
		/// </summary>
		/// <param name="argParameter">Parameter object to be edited.</param>
		/// <returns>ParamPropertyProxy.</returns>
		public ParamPropertyProxy GetProxy( IParameter argParameter )
		{
			if( argParameter != null )
			{
				// The first provider in list order whose Test passes wins, so more specific
				// providers must be added before general ones.
				foreach( ParamPropertyProxyProvider provider in this.List )
				{
					if( provider.Test( argParameter ) )
					{
						// found provider.
						return( provider.Create( argParameter ) );
					}
				}
			}
			// Null for a null parameter or when no provider accepts it.
			return ( null );
		}
		#endregion
	}
}
