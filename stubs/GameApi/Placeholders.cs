// Stand-in of the game server's API: one placeholder type for each namespace that a plugin imports
// and uses nothing from, so that its using directive compiles.
namespace Life.NotificationManager { internal class Placeholder { } }
namespace Life.PermissionSystem { internal class Placeholder { } }
namespace Life.InventorySystem { internal class Placeholder { } }
