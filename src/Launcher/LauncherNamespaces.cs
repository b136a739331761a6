// Namespaces of the launcher that files import and that hold no type of this project's.
namespace Launcher.Android { }
namespace Launcher.LauncherRequest { }
namespace Launcher.Utils { }
namespace Launcher.Services { }
namespace Launcher.Config { }
