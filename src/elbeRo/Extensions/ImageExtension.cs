/*
 * Sets an Image's sprite, enabled flag and preserveAspect in one call.
 */
using UnityEngine;
using UnityEngine.UI;

namespace elbeRo.Extensions
{
	public static class ImageExtension
	{
		public static void ApplySprite(this Image image, Sprite sprite, bool enable, bool preserveAspect)
		{
			image.sprite = sprite;
			image.enabled = enable;
			image.preserveAspect = preserveAspect;
		}
	}
}
