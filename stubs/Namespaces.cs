// Placeholders: src/ imports these host namespaces but uses no type of them; a namespace exists only when it holds a type.
namespace Agilent.B1500.GuiModels.BasicModels { internal class NamespacePlaceholder {} }
namespace Agilent.B1500.GuiModels.Linking { internal class NamespacePlaceholder {} }
namespace Agilent.B1500.GuiModels.Terminal { internal class NamespacePlaceholder {} }
namespace Agilent.B1500.GuiModels.Applications.Container { internal class NamespacePlaceholder {} }
namespace Agilent.B1500.Scripting.Program.ServiceInterface { internal class NamespacePlaceholder {} }
namespace Agilent.B1500.Test.Methods.ApplicationTest.ObjectModels { internal class NamespacePlaceholder {} }
