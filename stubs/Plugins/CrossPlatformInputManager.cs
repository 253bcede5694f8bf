// Stand-in for the cross-platform input plug-in: virtual axes that the host sets.
using System.Collections.Generic;

namespace UnitySampleAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static float GetAxisRaw(string name) { return axes.TryGetValue(name, out float v) ? v : 0f; }
	}
}
