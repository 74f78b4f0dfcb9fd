/*
 * A typed list of ValueFieldProvider, plus an array of plugin IObjectGuiMediatorProvider, used to
 * pick the value-entry control for a parameter. GetValueField tests every provider against the
 * parameter, enabling the matching ones and disabling the rest. It prefers the field of the last
 * matching list provider over the last matching plugin field. Plugin controls are created once per
 * plugin provider and cached in a Hashtable keyed by that provider.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	/// <summary>
	/// ValueFieldProviderSetの概要の説明です。
	/// </summary>
	public class ValueFieldProviderSet : CollectionBase
	{
		private IObjectGuiMediatorProvider[] pluginValueFieldProviders;
		private Hashtable pluginValueFieldCache;

		public ValueFieldProvider this[int index]
		{
			get { return (ValueFieldProvider)List[index]; }
		}

		public int Add(ValueFieldProvider value)
		{
			return (List.Add(value));
		}

		public int IndexOf(ValueFieldProvider value)
		{
			return (List.IndexOf(value));
		}  

		public void Insert(int index, ValueFieldProvider value)
		{
			List.Insert(index, value);
		}

		public void Remove(ValueFieldProvider value)
		{
			List.Remove(value);
		}

		public bool Contains(ValueFieldProvider value)
		{
			return List.Contains(value);
		}

		protected override void OnInsert(int index, Object value)
		{
			// Add and Insert both pass through here, so the list can only hold ValueFieldProvider
			// instances.
			if (!(value is ValueFieldProvider)) throw new ArgumentException("Parameter must be type of ValueFieldProvider.","value");
		}

		public ValueFieldProviderSet(IObjectGuiMediatorProvider[] argPluginValueFieldProviders)
		{
			List.Clear();
			// A null plugin array becomes empty so GetValueField can loop over it without a null
			// check.
			this.pluginValueFieldProviders = argPluginValueFieldProviders ?? new IObjectGuiMediatorProvider[0];
			this.pluginValueFieldCache = new Hashtable();
		}

		public Control GetValueField(IParameter value)
		{
			if (value != null)
			{
				ValueFieldProvider matchedProvider = null;

				// There is no early exit: every provider is visited so each one gets its
				// FieldEnabled updated, and when several match, the last one wins.
				foreach (ValueFieldProvider provider in this.List)
				{
					if (provider.Test(value))
					{
						matchedProvider = provider;
						provider.FieldEnabled = true;
					}
					else
					{
						provider.FieldEnabled = false;
					}
				}

				Control cachedField;

				Control pluginField = null;
				foreach (IObjectGuiMediatorProvider provider in pluginValueFieldProviders)
				{
					cachedField = pluginValueFieldCache[provider] as Control;

					if (provider.Test(value))
					{
						if (cachedField == null)
						{
							// The control is created on the first match only; later matches reuse
							// the cached one and just re-enable it.
							cachedField = (Control) provider.Create(value).Gui;
							pluginValueFieldCache[provider] = cachedField;
						}

						pluginField = cachedField;
						pluginField.Enabled = true;
					}
					else
					{
						if (cachedField != null) cachedField.Enabled = false;
					}
				}
				// A list provider's field takes precedence even when a plugin also matched.
				if (matchedProvider != null)
				{
					return matchedProvider.GetField(value);
				}
				if (pluginField != null)
				{
					return pluginField;
				}
			}
			// Also reached when value is null or no provider of either kind matches.
			return null;
		}
	}
}
