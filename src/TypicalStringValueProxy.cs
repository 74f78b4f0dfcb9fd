/*
 * Holds one string of the list and exposes it through a lazily built StringProxy whose getter and
 * setter read and write that string.
 */
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;
using System;

namespace Agilent.B1500.Test.Creation.ApplicationTest {
  public class TypicalStringValueProxy : ParamProxy {
    private string serviceParam = null;
    private StringProxy valueProxy = null;
    #region Construct
    public TypicalStringValueProxy() : this(string.Empty) {}
    public TypicalStringValueProxy(string argParam) {
      // Null throws; the no-argument constructor starts from an empty string.
      if(argParam == null) throw new ArgumentNullException();
      serviceParam = argParam;
      valueProxy = null;
    }
    #endregion
    #region Public Members
    public string Value {
      get { return serviceParam; }
      set { serviceParam = value; }
    }
    #endregion
    #region Proxies
    public IStringProxy ValueProxy {
      get {
        // Built on first use and then reused, so every caller shares one accessor.
        if(valueProxy == null) {
          valueProxy = new StringProxy(SetValue, GetValue, SetScript, GetScript, null);
        }
        return valueProxy;
      }
    }
    #endregion

    protected virtual string GetValue() {
      return Value;
    }

    protected virtual void SetValue(string value) {
      Value = value;
    }

    /// <summary>
    /// Setting a script does nothing and reading one gives null; subclasses can override these and
    /// the value pair.
    /// </summary>
    protected virtual void SetScript(string value) {}

    protected virtual string GetScript() {
      return null;
    }
  }
}
