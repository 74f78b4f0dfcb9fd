/*
 * Wraps one application test parameter definition so GUI editors can read and write it through
 * lazily built value proxies. The constructor takes the definition's current model and its
 * alignment, and keeps the result of casting the model to each parameter kind (numeric, resource,
 * string, vector, waveform) in typed fields. Each proxy is built once and bound to private getter
 * and setter delegates. Those delegates forward to the model or the alignment, and return null, an
 * empty string or a fresh empty object when the model is not of their kind. Setting Type replaces
 * the model inside the definition, so AcquireParamRefs must run after it to release the old
 * references and cast the new model again. Static helpers turn plain arrays into qualified-double
 * arrays and descriptor sets.
 */
using System;
using System.Collections;
using Agilent.B1500.DataModels;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.Nls;
using Agilent.B1500.Scripting.Operation;
using IResourceDescriptor   = Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface.IResourceDescriptor;
using IResourceDescriptorSet= Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface.IResourceDescriptorSet;
using IParameterDefinition  = Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface.IParameterDefinition;
using IParameter            = Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface.IParameter;
using INumericParameter     = Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface.INumericParameter;
using IResourceParameter    = Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface.IResourceParameter;
using IStringParameter      = Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface.IStringParameter;
using IVectorParameter	    = Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface.IVectorParameter;
using IALWaveformParameter	= Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface.IALWaveformParameter;
using IParameterAlignment   = Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface.IParameterAlignment;
using IParameterType        = Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface.IParameterType;
using IParameterTypeSet     = Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface.IParameterTypeSet;
using ParameterAlignmentPivot = Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface.ParameterAlignmentPivot;

using IParameterScript		= Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface.IParameterScript;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// Proxy class for accessing an application test parameter from GUI.
	/// </summary>
	public class ApplicationTestParamProxy : ParamProxy
	{
		#region implement
		// Application test parameter interface
		// that supports remote access from script world.
		IParameterDefinition paramIO;
		/// <summary>
		/// One provider per parameter kind; Property asks this set for the proxy that matches the
		/// current model.
		/// </summary>
		ParamPropertyProxyProviderSet propertyProviders;

		// service object
		IParameter model;
		/// <summary>
		/// Typed views of model; each one holds the model only when it implements that interface
		/// and is null otherwise. They are recomputed by AcquireParamRefs.
		/// </summary>
		INumericParameter numParam;
		IResourceParameter resParam;
		IStringParameter strParam;
		IVectorParameter vecParam;
		IALWaveformParameter alwParam;
		IParameterAlignment alignment;

		/// <summary>
		/// Each proxy stays null until its property is first read. The delegates it holds read the
		/// fields at call time, so a proxy built before a type change keeps following the new
		/// model.
		/// </summary>
		StringProxy nameProxy;
		DescriptorProxy typeProxy;
		NumericProxy numdefProxy;
		DescriptorProxy resdefProxy;
		StringProxy strdefProxy;
		VectorProxy vecdefProxy;
		StringProxy descriptionProxy;
		ExtendedNumericProxy xProxy;
		ExtendedNumericProxy yProxy;
		ExtendedNumericProxy widthProxy;
		#endregion
        #region create
		public ApplicationTestParamProxy(IParameterDefinition argDefinition)
			: base(argDefinition)
		{
            // The check is made before any field is set, so no reference is acquired for a null
            // definition.
            if (argDefinition == null) throw new ArgumentNullException();

			paramIO = argDefinition;
			// The model and the alignment below are registered with AddAutoRef; AcquireParamRefs
			// pairs a RemoveAutoRef with each of these registrations before taking new ones.
			AddAutoRef(model = paramIO.Model);

			// An as-cast yields null for a kind the model does not implement; the typed accessors
			// below test these fields to decide what to return.
			numParam = model as INumericParameter;
			resParam = model as IResourceParameter;
			strParam = model as IStringParameter;
			vecParam = model as IVectorParameter;
			alwParam = model as IALWaveformParameter;

			// The alignment belongs to the model, so it has to be fetched again whenever the model
			// is replaced.
			AddAutoRef(alignment = model.Alignment);

			// Each proxy property tests its field for null and builds the proxy on first access.
			nameProxy = null;
			typeProxy = null;
			numdefProxy = null;
			resdefProxy = null;
			strdefProxy = null;
			vecdefProxy = null;
			descriptionProxy = null;
			xProxy = null;
			yProxy = null;
			widthProxy = null;

			// Property later uses GetProxy on this set to pick the provider that suits the model.
			propertyProviders = new ParamPropertyProxyProviderSet();
			propertyProviders.Add(new NumericParamPropertyProxyProvider());
			propertyProviders.Add(new ResourceParamPropertyProxyProvider());
			propertyProviders.Add(new StringParamPropertyProxyProvider());
			propertyProviders.Add(new VectorParamPropertyProxyProvider());
			propertyProviders.Add(new ALWaveformParamPropertyProxyProvider());
		}

		/// <summary>
		/// Releases the alignment and then the model it came from, fetches the model now held by
		/// paramIO and repeats the casts. Without this call after a type change, the typed fields
		/// and alignment would still point at the replaced model.
		/// </summary>
		private void AcquireParamRefs()
		{
			RemoveAutoRef(alignment);
			RemoveAutoRef(model);
			AddAutoRef(model = paramIO.Model);
			numParam = model as INumericParameter;
			resParam = model as IResourceParameter;
			strParam = model as IStringParameter;
			vecParam = model as IVectorParameter;
			alwParam = model as IALWaveformParameter;
			AddAutoRef(alignment = model.Alignment);
		}
		#endregion
		#region IParamProxy要求インタフェース
		public IDescriptor Type
		{
			// The getter reads the definition directly; the setter accepts only a type whose name
			// is found in paramIO.Types, so an unknown name throws ArgumentOutOfRangeException and
			// leaves the definition unchanged.
			get { return paramIO.Type; }
			set
			{
				IParameterTypeSet types;
				// The type set is held by an AutoRef only for the lookup and is released when the
				// using block ends.
				using (AutoRef tmp = new AutoRef(types = paramIO.Types))
				{
                    // A null value fails at value.Name before anything is changed.
                    IParameterType type = DescriptorFinder.Find(value.Name, types) as IParameterType;
					if (type == null)
					{
						throw new ArgumentOutOfRangeException("value", "Specified value is not accepted as parameter type.");
					}
					paramIO.Type = type;
				}
				// Runs only after the new type was accepted; an exception above skips it, so the
				// held model stays in step with the definition.
				AcquireParamRefs();
			}
		}
		#endregion
		#region パラメタProxy管理用
		//--------------------------------------------------------------
		/// <summary>
		/// Gets currently selected type of this parameter.
		/// </summary>
		public IParameter Default
		{
			get
			{
				// Checks the views in a fixed order (numeric, resource, string, vector, waveform)
				// and returns the first one that is set; null when the model matches none of them.
				if (numParam != null) return numParam;
				if (resParam != null) return resParam;
				if (strParam != null) return strParam;
				if (vecParam != null) return vecParam;
				if (alwParam != null) return alwParam;
				return null;
			}
		}
		#endregion
		#region プロパティ
		//--------------------------------------------------------------
		private IQualifiedDouble NumericDefault
		{
			get
			{
				// Null for any model that is not numeric.
				if (numParam == null) return null;
				return numParam.Value;
			}
			set
			{
				// Only the Value of the argument is copied onto the model's current quantity, so
				// its other qualifiers stay as they were. A non-numeric model ignores the call,
				// and a null argument fails at value.Value.
				if (numParam != null)
				{
					QualifiedDouble tmp = numParam.Value;
					tmp.Value = value.Value;
					// Assigning tmp back sends the change through the model's setter rather than
					// relying on tmp being shared with the model.
					numParam.Value = tmp;
				}
			}
		}

		//--------------------------------------------------------------
		private IDescriptor ModuleDescriptorDefault
		{
			get
			{
				if (resParam == null) return null;
				return resParam.Value;
			}
			set
			{
				// A non-resource model ignores the call.
				if (resParam == null) return;
				IResourceDescriptorSet values;
				using (AutoRef tmp = new AutoRef(values = resParam.Values))
				{
					// Looks up the module by name among the values the resource allows; an unknown
					// name throws, and the current value is kept.
					IResourceDescriptor rDescriptor = DescriptorFinder.Find(value.Name, values) as IResourceDescriptor;
					if (rDescriptor == null)
					{
						throw new ArgumentOutOfRangeException("value", "Specified module is not supported in this resource qualifier.");
					}
					resParam.Value = rDescriptor;
				}
			}
		}

		//--------------------------------------------------------------
		private string StringDefault
		{
			get
			{
				if (strParam == null) return null;
				return strParam.Value;
			}
			set
			{
				// Null is stored as an empty string; a non-string model ignores the call.
				if (strParam != null) strParam.Value = (value != null) ? value : string.Empty;
			}
		}

		//--------------------------------------------------------------
		private string StringDefaultScript
		{
			get
			{
				if (strParam == null) return null;
				return strParam.ValueScript;
			}
			set
			{
				// Same null-to-empty rule as StringDefault, applied to the script text.
				if (strParam != null) strParam.ValueScript = (value != null) ? value : string.Empty;
			}
		}
		//--------------------------------------------------------------
		private string[] StringDefaultCandidates
		{
			get
			{
				if(strParam == null) return null;
				return strParam.Values;
			}
		}
		//--------------------------------------------------------------
		public bool Align
		{
			get
			{
				// True only for the TopLeft pivot; any other pivot reads as false.
				return (alignment.Pivot == ParameterAlignmentPivot.TopLeft);
			}
			set
			{
				// False always sets Center.
				alignment.Pivot = value ? ParameterAlignmentPivot.TopLeft : ParameterAlignmentPivot.Center;
			}
		}
		//--------------------------------------------------------------
		public int Left
		{
			// The getter truncates the stored double to an int.
			get { return (int)alignment.Left.Value; }
			set
			{
				// The setter reads the current quantity, changes its Value and writes it back, so
				// the alignment's own setter sees the change. Top and Width follow the same
				// pattern.
				IntegralQualifiedDouble tmp = alignment.Left;
				tmp.Value = value;
				alignment.Left = tmp;
			}
		}
		//--------------------------------------------------------------
		public int Top
		{
			get { return (int)alignment.Top.Value; }
			set
			{
				IntegralQualifiedDouble tmp = alignment.Top;
				tmp.Value = value;
				alignment.Top = tmp;
			}
		}
		//--------------------------------------------------------------
		public int Width
		{
			get { return (int)alignment.Width.Value; }
			set
			{
				IntegralQualifiedDouble tmp = alignment.Width;
				tmp.Value = value;
				alignment.Width = tmp;
			}
		}
		//--------------------------------------------------------------
		public bool Optional
		{
			get
			{
				return alignment.Optional;
			}
			set
			{
				alignment.Optional = value;
			}
		}
		//--------------------------------------------------------------
		public ParamPropertyProxy Property
		{
			get
			{
				// Asked on every read, so the result follows the model after a type change.
				return propertyProviders.GetProxy(model);
			}
		}
		#endregion
		#region プロパティ用Proxy
		//--------------------------------------------------------------
		public IStringProxy NameProxy
		{
			get
			{
				if (nameProxy == null)
				{
					// Only the value delegates are given; the three nulls leave the name proxy
					// without script or candidate delegates.
					nameProxy = new StringProxy(new StringProxy.SetValueMethod(SetNameValue),
						new StringProxy.GetValueMethod(GetNameValue), null,  null, null);
				}
				return nameProxy;
			}
		}
		string GetNameValue()
		{
			return model.Name;
		}
		void SetNameValue(string value)
		{
			model.Name = (value != null) ? value : string.Empty;
		}
		//--------------------------------------------------------------
		public IDescriptorProxy TypeProxy
		{
			get
			{
				if (typeProxy == null)
				{
					// Candidates come from paramIO.Types; setting goes through Type, so an
					// accepted type also runs AcquireParamRefs.
					typeProxy = new DescriptorProxy(new DescriptorProxy.SetValueMethod(SetTypeValue),
						new DescriptorProxy.GetValueMethod(GetTypeValue), null, null,
						new DescriptorProxy.EnumeratingMethod(EnumParamType));
				}
				return typeProxy;
			}
		}
		//--------------------------------------------------------------
		IDescriptor GetTypeValue()
		{
			return Type;
		}
		void SetTypeValue(IDescriptor value)
		{
			Type = value;
		}
		IDescriptorSet EnumParamType()
		{
			return paramIO.Types;
		}
        #region uiX
		public INumericProxy UIXProxy
		{
			get
			{
				if (xProxy == null)
				{
					// Edits Left as an integral value; increment and decrement move it by one unit
					// per step, and the candidate positions come from uixC.
					xProxy = new ExtendedNumericProxy(
						new NumericProxy.SetValueMethod(SetUIXValue),
						new NumericProxy.GetValueMethod(GetUIXValue),
						new ExtendedNumericProxy.IncrementMethod(IncUIX),
						new ExtendedNumericProxy.DecrementMethod(DecUIX),
						new NumericProxy.SetScriptMethod(SetUIXScript),
						new NumericProxy.GetScriptMethod(GetUIXScript),
						new NumericProxy.EnumeratingMethod(EnumUIX), null);
				}
				return xProxy;
			}
		}
		//--------------------------------------------------------------
        IQualifiedDouble GetUIXValue()
		{
			return new IntegralQualifiedDouble(Left);
		}
		//--------------------------------------------------------------
		void SetUIXValue(IQualifiedDouble value)
		{
			// The incoming double is truncated, so 12.7 becomes 12.
			Left = (int)value.Value;
		}
		//--------------------------------------------------------------
        IQualifiedDouble IncUIX(uint steps)
		{
			// Example: Left = 100 and steps = 3 gives Left = 103, and the returned quantity is
			// read back from the alignment.
			Left += (int)steps;
			return GetUIXValue();
		}
		IQualifiedDouble DecUIX(uint steps)
		{
			Left -= (int)steps;
			return GetUIXValue();
		}
		//--------------------------------------------------------------
        void SetUIXScript(string value)
		{
		}
		//--------------------------------------------------------------
		string GetUIXScript()
		{
			return null;
		}
		//--------------------------------------------------------------
        IQualifiedDouble[] EnumUIX()
		{
			// Offers the horizontal positions listed in uixC as candidates.
			return GetIntegralQDArray(uixC);
		}
        #endregion
        #region uiY
		public INumericProxy UIYProxy
		{
			get
			{
				if (yProxy == null)
				{
					// Same arrangement as UIXProxy, applied to Top, with candidates from uiyC.
					yProxy = new ExtendedNumericProxy(
						new NumericProxy.SetValueMethod(SetUIYValue),
						new NumericProxy.GetValueMethod(GetUIYValue),
						new ExtendedNumericProxy.IncrementMethod(IncUIY),
						new ExtendedNumericProxy.DecrementMethod(DecUIY),
						new NumericProxy.SetScriptMethod(SetUIYScript),
						new NumericProxy.GetScriptMethod(GetUIYScript),
						new NumericProxy.EnumeratingMethod(EnumUIY), null);
				}
				return yProxy;
			}
		}
		//--------------------------------------------------------------
        IQualifiedDouble GetUIYValue()
		{
			return new IntegralQualifiedDouble(Top);
		}
		//--------------------------------------------------------------
        void SetUIYValue(IQualifiedDouble value)
		{
			Top = (int)value.Value;
		}
		//--------------------------------------------------------------
        IQualifiedDouble IncUIY(uint steps)
		{
			// Example: Top = 40 and steps = 2 gives Top = 42.
			Top += (int)steps;
			return GetUIYValue();
		}
		//--------------------------------------------------------------
        IQualifiedDouble DecUIY(uint steps)
		{
			Top -= (int)steps;
			return GetUIYValue();
		}
		//--------------------------------------------------------------
        void SetUIYScript(string value)
		{
		}
		//--------------------------------------------------------------
		string GetUIYScript()
		{
			return null;
		}
		//--------------------------------------------------------------
        IQualifiedDouble[] EnumUIY()
		{
			return GetIntegralQDArray(uiyC);
		}
		#endregion
        #region uiWidth
		public INumericProxy UIWidthProxy
		{
			get
			{
				if (widthProxy == null)
				{
					// Same arrangement as UIXProxy, applied to Width.
					widthProxy = new ExtendedNumericProxy(
						new NumericProxy.SetValueMethod(SetUIWidthValue),
						new NumericProxy.GetValueMethod(GetUIWidthValue),
						new ExtendedNumericProxy.IncrementMethod(IncUIWidth),
						new ExtendedNumericProxy.DecrementMethod(DecUIWidth),
						new NumericProxy.SetScriptMethod(SetUIWidthScript),
						new NumericProxy.GetScriptMethod(GetUIWidthScript),
						new NumericProxy.EnumeratingMethod(EnumUIWidth), null);
				}
				return widthProxy;
			}
		}
		//--------------------------------------------------------------
        IQualifiedDouble GetUIWidthValue()
		{
			return new IntegralQualifiedDouble(Width);
		}
		//--------------------------------------------------------------
        void SetUIWidthValue(IQualifiedDouble value)
		{
			Width = (int)value.Value;
		}
		//--------------------------------------------------------------
        IQualifiedDouble IncUIWidth(uint steps)
		{
			Width += (int)steps;
			return GetUIWidthValue();
		}
		//--------------------------------------------------------------
        IQualifiedDouble DecUIWidth(uint steps)
		{
			// Example: Width = 120 and steps = 5 gives Width = 115.
			Width -= (int)steps;
			return GetUIWidthValue();
		}
		//--------------------------------------------------------------
        void SetUIWidthScript(string value)
		{
		}
		//--------------------------------------------------------------
		string GetUIWidthScript()
		{
			return null;
		}
		//--------------------------------------------------------------
        IQualifiedDouble[] EnumUIWidth()
		{
			return GetIntegralQDArray(uiyC); // Use this table since we can assume column width has larger value than column height.
		}
        #endregion
		//--------------------------------------------------------------
		public IStringProxy DescriptionProxy
		{
			get
			{
				if (descriptionProxy == null)
				{
					descriptionProxy = new StringProxy(new StringProxy.SetValueMethod(SetDescriptionValue),
						new StringProxy.GetValueMethod(GetDescriptionValue), null, null, null);
				}
				return descriptionProxy;
			}
		}
		//--------------------------------------------------------------
		string GetDescriptionValue()
		{
			return model.Description;
		}
		//--------------------------------------------------------------
		void SetDescriptionValue(string value)
		{
			// Null is stored as an empty string.
			model.Description = (value != null) ? value : string.Empty;
		}
		//--------------------------------------------------------------
		#region Default値
		public INumericProxy NumDefvalueProxy
		{
			get
			{
				if (numdefProxy == null)
				{
					// A plain NumericProxy wired for value, script text, typical values and unit;
					// every delegate tolerates a non-numeric model.
					numdefProxy = new NumericProxy(
						new NumericProxy.SetValueMethod(SetNumericDefaultValue),
						new NumericProxy.GetValueMethod(GetNumericDefaultValue),
						new NumericProxy.SetScriptMethod(SetNumericDefaultScript),
						new NumericProxy.GetScriptMethod(GetNumericDefaultScript),
						new NumericProxy.EnumeratingMethod(EnumNumericDefvalue),
						new NumericProxy.GettingUnitMethod(GetUnitNumDefvalue));
				}
				return numdefProxy;
			}
		}
		//--------------------------------------------------------------
		IQualifiedDouble GetNumericDefaultValue()
		{
			return NumericDefault;
		}
		//--------------------------------------------------------------
		void SetNumericDefaultValue(IQualifiedDouble value)
		{
			NumericDefault = value;
		}
		//--------------------------------------------------------------
		IQualifiedDouble IncNumericDefvalue(uint steps)
		{
			// Adds Resolution times steps to the value and writes it back through NumericDefault,
			// which copies only the value. Example: value 1.0 with resolution 0.1 and steps 3
			// becomes 1.3.
			if (numParam != null)
			{
				IQualifiedDouble tmp = NumericDefault;
				tmp.Value += tmp.Resolution * steps;
				NumericDefault = tmp;
			}
			return GetNumericDefaultValue();
		}
		//--------------------------------------------------------------
		IQualifiedDouble DecNumericDefvalue(uint steps)
		{
			// Mirrors IncNumericDefvalue and subtracts Resolution times steps.
			if (numParam != null)
			{
				IQualifiedDouble tmp = NumericDefault;
				tmp.Value -= tmp.Resolution * steps;
				NumericDefault = tmp;
			}
			return GetNumericDefaultValue();
		}
		//--------------------------------------------------------------
		void SetNumericDefaultScript(string value)
		{
			// The script text is passed on as given; unlike the string setters, null is not
			// replaced here.
			if (numParam != null) numParam.ValueScript = value;
		}
		//--------------------------------------------------------------
		string GetNumericDefaultScript()
		{
			if (numParam != null) return numParam.ValueScript;
			return null;
		}
		//--------------------------------------------------------------
		IQualifiedDouble[] EnumNumericDefvalue()
		{
			if (numParam == null) return null;
			// Typical values offered as candidates; null when the model is not numeric.
			return numParam.Typicals;
		}
		//--------------------------------------------------------------
		string GetUnitNumDefvalue()
		{
			// An empty unit for a non-numeric model, so callers always receive a string.
			if (numParam == null) return string.Empty;
			return numParam.Unit.ToString();
		}
		//--------------------------------------------------------------
		public IDescriptorProxy ResDefvalueProxy
		{
			get
			{
				if (resdefProxy == null)
				{
					// Candidates come from resParam.Values; a value whose name is not among them
					// makes the setter throw.
					resdefProxy = new DescriptorProxy(
						new DescriptorProxy.SetValueMethod(SetResourceDefaultValue),
						new DescriptorProxy.GetValueMethod(GetResourceDefaultValue),
                        null, null,
						new DescriptorProxy.EnumeratingMethod(EnumResourceDefvalue));
				}
				return resdefProxy;
			}
		}
		//--------------------------------------------------------------
		IDescriptor GetResourceDefaultValue()
		{
			return ModuleDescriptorDefault;
		}
		//--------------------------------------------------------------
		void SetResourceDefaultValue(IDescriptor value)
		{
			ModuleDescriptorDefault = value;
		}
		//--------------------------------------------------------------
		IDescriptorSet EnumResourceDefvalue()
		{
			if (resParam == null) return null;
			return resParam.Values;
		}
		//--------------------------------------------------------------
		public IStringProxy StrDefvalueProxy
		{
			get
			{
				if (strdefProxy == null)
				{
					strdefProxy = new StringProxy(
						new StringProxy.SetValueMethod(SetStringDefaultValue),
						new StringProxy.GetValueMethod(GetStringDefaultValue),
						new StringProxy.SetScriptMethod(SetStringDefaultScript),
						new StringProxy.GetScriptMethod(GetStringDefaultScript),
						new StringProxy.EnumeratingMethod(GetStringDefaultCandidates));
				}
				return strdefProxy;
			}
		}
		//--------------------------------------------------------------
		string GetStringDefaultValue()
		{
			return StringDefault;
		}
		//--------------------------------------------------------------
		void SetStringDefaultValue(string value)
		{
			StringDefault = value;
		}
		//--------------------------------------------------------------
        
        string GetStringDefaultScript()
		{
			return StringDefaultScript;
		}
		//--------------------------------------------------------------
		void SetStringDefaultScript(string value)
		{
			StringDefaultScript = value;
		}
		//--------------------------------------------------------------
		string[] GetStringDefaultCandidates()
		{
			return StringDefaultCandidates;
		}
        
		/// <summary>
		/// Each vector delegate returns a fresh empty Descriptor, DescriptorSet, table or range for
		/// a non-vector model, so callers get an object instead of null; setters for a non-vector
		/// model do nothing.
		/// </summary>
		public IVectorProxy VecDefvalueProxy
		{
			get
			{
				if (vecdefProxy == null)
				{
					vecdefProxy = new VectorProxy(
						new VectorProxy.SetFieldValueMethod(SetVecDefaultFieldValue),
						new VectorProxy.GetFieldValueMethod(GetVecDefaultFieldValue),
						null, null,
						new VectorProxy.EnumeratingFieldValueMethod(GetVecDefaultFieldCandidates),
						new VectorProxy.SetDataMethod(SetVecDefaultData),
						new VectorProxy.GetDataMethod(GetVecDefaultData),
						new VectorProxy.GetRangeMethod(GetVecDefaultRange),
						new VectorProxy.GettingCellUnitMethod(GetVecDefaultUnit),
						new VectorProxy.GetDimensionRangeMethod(GetVecDefaultDim1),
						new VectorProxy.GetDimensionRangeMethod(GetVecDefaultDim2));
				}
				return vecdefProxy;
			}
		}
		//--------------------------------------------------------------
		void SetVecDefaultFieldValue(IDescriptor name)
		{
			if (vecParam == null) return;
			vecParam.Value = name;
		}
		//--------------------------------------------------------------
		IDescriptor GetVecDefaultFieldValue()
		{
			if (vecParam == null) return new Descriptor();
			return vecParam.Value;
		}
		//--------------------------------------------------------------
		IDescriptorSet GetVecDefaultFieldCandidates()
		{
			if (vecParam == null) return new DescriptorSet();
			return vecParam.Values;
		}
		//--------------------------------------------------------------
		void SetVecDefaultData(QualifiedDoubleTable value)
		{
			if (vecParam == null) return;
			vecParam.SetValue(value);
		}
		//--------------------------------------------------------------
		QualifiedDoubleTable GetVecDefaultData()
		{
			// An empty table: a zero-length array of doubles paired with a default
			// QualifiedDouble.
			if (vecParam == null) return new QualifiedDoubleTable(new double[] { }, new QualifiedDouble());
			return vecParam.GetValue();
		}
		//--------------------------------------------------------------
		IQualifiedDoubleRange GetVecDefaultRange()
		{
			if (vecParam == null) return new QualifiedDoubleRange();
			return vecParam.Range;
		}
		//--------------------------------------------------------------
		string GetVecDefaultUnit()
		{
			if (vecParam == null) return string.Empty;
			return vecParam.Unit.ToString();
		}
		//--------------------------------------------------------------
		IQualifiedDoubleRange GetVecDefaultDim1()
		{
			if (vecParam == null) return new QualifiedDoubleRange();
			return vecParam.Dimension1Range;
		}
		//--------------------------------------------------------------
		IQualifiedDoubleRange GetVecDefaultDim2()
		{
			if (vecParam == null) return new QualifiedDoubleRange();
			return vecParam.Dimension2Range;
		}
		#endregion
		#endregion
		#region enumerations
		/// <summary>
		/// Builds one IntegralQualifiedDouble per input int, in the same order, and converts the
		/// ArrayList to a typed array. Empty input gives an empty array; null input fails at
		/// Length.
		/// </summary>
		public static IntegralQualifiedDouble[] GetIntegralQDArray(int[] argValues)
		{
			ArrayList list = new ArrayList();
			for (int i = 0; i < argValues.Length; ++i)
			{
				list.Add(new IntegralQualifiedDouble(argValues[i]));
			}
			return (IntegralQualifiedDouble[])list.ToArray(typeof(IntegralQualifiedDouble));
		}
		public static QualifiedDouble[] GetQDArray(double[] argValues)
		{
			ArrayList list = new ArrayList();
			for (int i = 0; i < argValues.Length; ++i)
			{
				list.Add(new QualifiedDouble(argValues[i]));
			}
			return (QualifiedDouble[])list.ToArray(typeof(QualifiedDouble));
		}
		/// <summary>
		/// Pairs values and aliases by index: extra aliases are ignored, and fewer aliases than
		/// values throws IndexOutOfRangeException.
		/// </summary>
		public static QualifiedDoubleWithAlias[] GetQDArrayWithAlias(double[] argValues, string[] argAliases)
		{
			ArrayList list = new ArrayList();
			for (int i = 0; i < argValues.Length; ++i)
			{
				list.Add(new QualifiedDoubleWithAlias(argValues[i], argAliases[i]));
			}
			return (QualifiedDoubleWithAlias[])list.ToArray(typeof(QualifiedDoubleWithAlias));
		}
		/// <summary>
		/// Names each descriptor from the element's ToString; a null element fails there.
		/// </summary>
		public static DescriptorSet GetDescriptorSet(object[] argObj)
		{
			DescriptorSet ret = new DescriptorSet();
			foreach (object obj in argObj)
			{
				ret.Add(new Descriptor(obj.ToString()));
			}
			return ret;
		}
		#endregion
		#region constants
		/// <summary>
		/// Thirty candidate positions from 0 to 580 in steps of 20.
		/// </summary>
		private static readonly int[] uixC = new int[] { 
			 0,  20,  40,  60,  80, 
			100, 120, 140, 160, 180,
			200, 220, 240, 260, 280,
			300, 320, 340, 360, 380,
			400, 420, 440, 460, 480,
			500, 520, 540, 560, 580};
		/// <summary>
		/// Twenty-four candidate positions from 0 to 460 in steps of 20.
		/// </summary>
		private static readonly int[] uiyC = new int[] { 
			 0,  20,  40,  60,  80, 
			100, 120, 140, 160, 180,
			200, 220, 240, 260, 280,
			300, 320, 340, 360, 380,
			400, 420, 440, 460};
		/// <summary>
		/// Nineteen candidate widths from 20 to 200 in steps of 10.
		/// </summary>
		private static readonly int[] uiwidthC = new int[] { 
			20,  30,  40,  50,  60,  70,  80,  90, 100, 110, 
			120, 130, 140, 150, 160, 170, 180, 190, 200};
		#endregion
	}
}
