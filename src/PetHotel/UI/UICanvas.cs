using System;
using System.Collections;
using PetHotel.GameLogic.Items;
using PetHotel.UI.Menus.HUD;
using UnityEngine;
using UnityEngine.UI;

namespace PetHotel.UI
{
	[AddComponentMenu("PetHotel/UI/UI: Canvas")]
	public sealed class UICanvas : MonoBehaviourSingleton<UICanvas>
	{
		private const float flightTime = 0.5f;

		public RectTransform cachedRectTransform => (RectTransform)transform;

		public static Vector3 GetTargetPosition(ItemSettings itemSettings)
		{
			return UIHUDMenu.Instance.CollectTarget.transform.position;
		}

		/// <summary>
		/// A message with icon and text that plays its sound and flies from one point to another,
		/// then goes and calls onComplete.
		/// </summary>
		public static void ShowItemCollectMessage(Sprite icon, string text, AudioClip sound, Action onComplete, Vector3 from, Vector3 to)
		{
			GameObject message = CreateMessage("ItemMessage", icon, text, from);
			if (sound)
			{
				AudioManager.Play(sound, message.transform);
			}
			Go.to(message.transform, flightTime, new GoTweenConfig().position(to).onComplete(t =>
			{
				Destroy(message);
				if (onComplete != null)
				{
					onComplete();
				}
			}));
		}

		/// <summary>
		/// One message for each of count items, one after the other at the interval; onComplete is
		/// called once the last has arrived.
		/// </summary>
		public static IEnumerator ShowItemsCollectMessage(Sprite icon, int count, string text, AudioClip sound, Vector3 from, Vector3 to, float interval, Action onComplete)
		{
			for (int i = 0; i < count; i++)
			{
				ShowItemCollectMessage(icon, text, sound, i == count - 1 ? onComplete : null, from, to);
				yield return new WaitForSeconds(interval);
			}
		}

		public static void ShowSatisfactionMessage(Sprite icon, string text, Vector3 position)
		{
			GameObject message = CreateMessage("SatisfactionMessage", icon, text, position);
			Go.to(message.transform, flightTime, new GoTweenConfig().position(new Vector3(0f, 50f, 0f), true).onComplete(t => Destroy(message)));
		}

		private static GameObject CreateMessage(string name, Sprite icon, string text, Vector3 position)
		{
			GameObject message = new GameObject(name, typeof(RectTransform));
			message.transform.SetParent(Instance.transform);
			message.transform.localPosition = position;
			message.AddComponent<Image>().sprite = icon;
			message.AddComponent<Text>().text = text;
			return message;
		}
	}

	public static class GameObjectExtension
	{
		/// <summary>
		/// The point of the rect transform over the GameObject; the camera shows the world one to
		/// one.
		/// </summary>
		public static Vector3 WorldToPointOnRectTransform(this GameObject gameObject, RectTransform rectTransform)
		{
			return gameObject.transform.position - rectTransform.position;
		}
	}
}
