// Stand-in of the game server's API: one placeholder type for each namespace that a plugin imports
// and uses nothing from, so that its using directive compiles.
namespace Life.AI { internal class Placeholder { } }
namespace Life.AchievementSystem { internal class Placeholder { } }
namespace Life.Animation { internal class Placeholder { } }
namespace Life.BoardSystem { internal class Placeholder { } }
namespace Life.Chat { internal class Placeholder { } }
namespace Life.CheckSystem { internal class Placeholder { } }
namespace Life.CompanySystem { internal class Placeholder { } }
namespace Life.Customization { internal class Placeholder { } }
namespace Life.EmailSystem { internal class Placeholder { } }
namespace Life.EmoteSystem { internal class Placeholder { } }
namespace Life.Interactions { internal class Placeholder { } }
namespace Life.Level { internal class Placeholder { } }
namespace Life.ModerationSystem { internal class Placeholder { } }
namespace Life.Network.Systems { internal class Placeholder { } }
namespace Life.NotificationManager { internal class Placeholder { } }
namespace Life.PeaSystem { internal class Placeholder { } }
namespace Life.PermissionSystem { internal class Placeholder { } }
namespace Life.PermissionSystem.FactionSystem { internal class Placeholder { } }
namespace Life.PermissionSystem.GroupSystem { internal class Placeholder { } }
namespace Life.PermissionSystem.SubsidiarySystem { internal class Placeholder { } }
namespace Life.PlantSystem { internal class Placeholder { } }
namespace Life.SurveySystem { internal class Placeholder { } }
namespace Life.Tour { internal class Placeholder { } }
namespace Life.WeaponSystem { internal class Placeholder { } }
namespace SQLibrary { internal class Placeholder { } }
namespace UnityEngine.Networking { internal class Placeholder { } }
