/*
 * Gives the application's version string through Application.version.
 */
using UnityEngine;

namespace elbeRo
{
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
