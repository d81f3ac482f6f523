// Stands in for UnityEngine.Screen: the size of the screen in pixels (the host may change it).
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; set; } = 1280;

		public static int height { get; set; } = 720;
	}
}
