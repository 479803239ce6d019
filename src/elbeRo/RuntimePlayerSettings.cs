using UnityEngine;

namespace elbeRo
{
	/// <summary>
	/// The player settings of the build, read at runtime.
	/// </summary>
	public static class RuntimePlayerSettings
	{
		public static string BundleVersion
		{
			get
			{
				return Application.version;
			}
		}
	}
}
