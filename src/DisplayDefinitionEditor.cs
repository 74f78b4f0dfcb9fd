/*
 * Links a display definition to its settings control. The constructor wraps the definition in a
 * DisplayDefinitionProxy and hands that proxy's multiple-allocation descriptor proxy to the
 * control's combo box coordinator. Itemizer and messenger are forwarded to that same coordinator.
 */
using System;

using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.InterOpModels;
namespace Agilent.B1500.Test.Creation.ApplicationTest {
    public class DisplayDefinitionEditor : SingleAutoRefHolder {
        public DisplayDefinitionEditor(IDisplayDefinition abs, DisplayDefinitionUI gui)
            : base(abs) {
            // Both arguments must be non-null; otherwise ArgumentNullException is thrown before
            // any of this class's fields are set.
            if (abs == null || gui == null) {
                throw new ArgumentNullException();
            }
            this.abs = abs;
            this.proxy = new DisplayDefinitionProxy(this.abs);
            this.gui = gui;
            this.gui.MultipleAllocationCoord.Proxy = proxy.MultipleAllocationProxy;
        }

        public void SetItemizer(IItemizer itemizer) {
            gui.MultipleAllocationCoord.Itemizer = itemizer;
        }

        public void SetMessenger(IMessenger messenger) {
            gui.MultipleAllocationCoord.Messenger = messenger;
        }

        private IDisplayDefinition abs;
        private DisplayDefinitionProxy proxy;
        private DisplayDefinitionUI gui;
    }
}
