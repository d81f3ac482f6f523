// Stands in for the outside libraries whose namespaces the game's code imports but uses nothing from.
namespace P31RestKit
{
	internal static class P31RestKitNamespace
	{
	}
}

namespace Jid.Client
{
	internal static class JidClientNamespace
	{
	}
}

namespace Wenzil.Console
{
	internal static class WenzilConsoleNamespace
	{
	}
}

namespace FinalEngine.Sound
{
	internal static class FinalEngineSoundNamespace
	{
	}
}
