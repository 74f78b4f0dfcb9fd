/*
 * Adapts an IResourceDescriptor to the parameter-editing framework. Value holds the current
 * descriptor and OriginalValue the one passed in, while ValueProxy exposes the descriptor as a
 * string through GetValue and SetValue. The script get and set methods are no-ops.
 */
using System;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest {

	public class ALWaveformResourceProxy : ParamProxy
	{
		private IResourceDescriptor serviceParam;
		private IResourceDescriptor originalValue;
		private StringProxy valueProxy;

		public ALWaveformResourceProxy(IResourceDescriptor	argResource)
		{
			if (argResource == null)
			{
				throw new System.ArgumentNullException("argResource");
			}

			this.serviceParam = argResource;
			this.originalValue = argResource;
			this.valueProxy = null;
		}

		/// <summary>
		/// Only the base receives the VoidResourceDescriptor, and this class's own fields stay
		/// null. As a result, Value and OriginalValue are null and GetValue yields an empty string.
		/// </summary>
		public ALWaveformResourceProxy(): base(new object [] { new VoidResourceDescriptor() }) {}

		public IResourceDescriptor Value
		{
			set { this.serviceParam = value;}
			get { return this.serviceParam;}
		}

		public IResourceDescriptor OriginalValue
		{
			get { return this.originalValue; }
		}

		public IStringProxy ValueProxy
		{
			get
			{
				// The StringProxy is built on first use and cached, so every caller shares one
				// instance tied to this proxy.
				if (this.valueProxy == null)
				{
					this.valueProxy =
						new StringProxy(
							new StringProxy.SetValueMethod(this.SetValue),
							new StringProxy.GetValueMethod(this.GetValue),
							new StringProxy.SetScriptMethod(this.SetScript),
							new StringProxy.GetScriptMethod(this.GetScript),
							null);
				}
				return this.valueProxy;
			}
		}

		protected virtual string GetValue()
		{
			// A null descriptor is shown as an empty string rather than causing an exception.
			if (this.Value == null)
			{
				return string.Empty;
			}
			return this.Value.ToString();
		}

		protected virtual void SetValue(string value)
		{
			// Any text is stored as a VoidResourceDescriptor; a blank one clears the value, which Close refuses.
			this.Value = string.IsNullOrWhiteSpace(value) ? null : new VoidResourceDescriptor(value);
		}

		protected virtual void SetScript(string value) {}

		protected virtual string GetScript()  { return null; }
	}
}
