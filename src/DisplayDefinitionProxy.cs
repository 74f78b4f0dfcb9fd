/*
 * Exposes a display definition's multiple-allocation setting as a lazily built descriptor proxy.
 * On first access the proxy is built from three private callbacks that read the current value,
 * write a new one and list the selectable values. Each callback goes straight to the wrapped
 * definition, so the proxy keeps no copy of the value. Later accesses return the same instance.
 */
using System;

using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest {
    public class DisplayDefinitionProxy : ParamProxy {
        public DisplayDefinitionProxy(IDisplayDefinition abs) {
            if (abs == null) {
                throw new ArgumentNullException();
            }
            this.abs = abs;
            multipleAllocationProxy = null;
        }

        public IDescriptorProxy MultipleAllocationProxy {
            get {
                if (multipleAllocationProxy != null) {
                    return multipleAllocationProxy;
                }
                // The assignment both caches the new proxy and returns it, so every later read of
                // this property yields this instance.
                return multipleAllocationProxy = new DescriptorProxy(
                    new DescriptorProxy.SetValueMethod(SetMultipleAllocationValue),
                    new DescriptorProxy.GetValueMethod(GetMultipleAllocationValue),
                    null, null,
                    new DescriptorProxy.EnumeratingMethod(EnumerateMultipleAllocationValue)
                );
            }
        }

        private void SetMultipleAllocationValue(Agilent.B1500.DataModels.IDescriptor value) {
            abs.MultipleAllocation = value;
        }

        private Agilent.B1500.DataModels.IDescriptor GetMultipleAllocationValue() {
            return abs.MultipleAllocation;
        }

        /// <summary>
        /// Supplies the definition's set of selectable allocations to the proxy's enumerating
        /// callback.
        /// </summary>
        private Agilent.B1500.DataModels.IDescriptorSet EnumerateMultipleAllocationValue() {
            return abs.MultipleAllocations;
        }

        private IDisplayDefinition abs;
        IDescriptorProxy multipleAllocationProxy;
    }
}
