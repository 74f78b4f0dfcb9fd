/*
 * Exposes one named vector value, stored elsewhere, as an editable alias string plus a vector
 * table for the GUI. The three delegates read, write and rename a QualifiedDoubleTable by
 * descriptor, and the current alias is the key for every call. AliasProxy and VectorProxy are
 * built on first access and send their get and set calls back into the private methods here. The
 * defined flag starts true only for a non-empty alias and turns true after the first data write.
 * Alias changes go to the rename delegate only once defined; before that, only the local name
 * changes.
 */
using System;
using Agilent.B1500.DataModels;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;

namespace Agilent.B1500.Test.Creation.ApplicationTest {
  public class VectorAliasProxy : ParamProxy {

    public delegate QualifiedDoubleTable GetValueMethod(IDescriptor name);
    public delegate void SetValueMethod(IDescriptor name, QualifiedDoubleTable value);
    public delegate void RenameMethod(IDescriptor name, IDescriptor newName);

    private GetValueMethod getValue;
    private SetValueMethod setValue;
    private RenameMethod rename;

    private string alias;
    private string unit;
    private IQualifiedDoubleRange range;
    private IQualifiedDoubleRange dimension1;
    private IQualifiedDoubleRange dimension2;
    /// <summary>
    /// True once a value exists under the alias; SetAlias reads it to decide whether the stored
    /// value must be renamed.
    /// </summary>
    private bool defined;

    private StringProxy aliasProxy;
    private VectorProxy vectorProxy;

    public VectorAliasProxy(GetValueMethod getValue, SetValueMethod setValue, RenameMethod rename, string alias, string unit, IQualifiedDoubleRange range, IQualifiedDoubleRange dimension1, IQualifiedDoubleRange dimension2) {
      // Unit is the only argument allowed to be null; it becomes an empty string below.
      if(getValue == null || setValue == null || rename == null || alias == null || range == null || dimension1 == null || dimension2 == null) throw new ArgumentNullException();
      this.getValue = getValue;
      this.setValue = setValue;
      this.rename = rename;
      this.alias = alias;
      this.unit = (unit == null ? String.Empty : unit);
      this.range = range;
      this.dimension1 = dimension1;
      this.dimension2 = dimension2;
      // An empty alias counts as "no stored value yet".
      this.defined = (this.alias != String.Empty);
      this.aliasProxy = null;
      this.vectorProxy = null;
    }

    /// <summary>
    /// Passes an empty alias, so Defined stays false until SetData runs.
    /// </summary>
    public VectorAliasProxy(GetValueMethod getValue, SetValueMethod setValue, RenameMethod rename, string unit, IQualifiedDoubleRange range, IQualifiedDoubleRange dimension1, IQualifiedDoubleRange dimension2) : this(getValue, setValue, rename, String.Empty, unit, range, dimension1, dimension2) {}

    public bool Defined {
      get {
        return this.defined;
      }
    }

    public StringProxy AliasProxy {
      get {
        // Built once and cached, so every caller shares one StringProxy bound to SetAlias and
        // GetAlias.
        if(this.aliasProxy != null) return this.aliasProxy; else return (
          this.aliasProxy = new StringProxy(new StringProxy.SetValueMethod(SetAlias), new StringProxy.GetValueMethod(GetAlias), null, null, null)
        );
      }
    }

    private string GetAlias() {
      return this.alias;
    }

    private void SetAlias(string value) {
      // Renames before storing the new name, so the delegate gets both names: alias "A", defined,
      // set to "B" calls rename(A, B), then alias becomes "B".
      if(this.defined) this.rename(new Descriptor(this.alias), new Descriptor(value));
      this.alias = value;
    }

    public VectorProxy VectorProxy {
      get {
        if(this.vectorProxy != null) return this.vectorProxy; else return (this.vectorProxy = new VectorProxy(null, null, null, null, null,
          new VectorProxy.SetDataMethod(SetData),
          new VectorProxy.GetDataMethod(GetData),
          new VectorProxy.GetRangeMethod(GetRange),
          new VectorProxy.GettingCellUnitMethod(GetUnit),
          new VectorProxy.GetDimensionRangeMethod(GetDim1),
          new VectorProxy.GetDimensionRangeMethod(GetDim2)
        ));
      }
    }

    private QualifiedDoubleTable GetData() {
      // A fresh Descriptor is built from the current alias on each read, so reads follow any
      // rename.
      return this.getValue(new Descriptor(this.alias));
    }

    private void SetData(QualifiedDoubleTable value) {
      this.setValue(new Descriptor(this.alias), value);
      // After the first write, later alias edits rename the stored value instead of just
      // relabelling.
      this.defined = true;
    }

    private IQualifiedDoubleRange GetRange() {
      return this.range;
    }

    private string GetUnit() {
      return unit;
    }

    private IQualifiedDoubleRange GetDim1() {
      return this.dimension1;
    }

    private IQualifiedDoubleRange GetDim2() {
      return this.dimension2;
    }

  }

}
