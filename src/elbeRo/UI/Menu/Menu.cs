/*
 * Base for menu components. Show and Hide only switch the GameObject on or off, and Show's tween
 * argument plays no part. IsDialog lets MenuManager open a menu over the current one without
 * replacing it.
 */
using UnityEngine;

namespace elbeRo.UI.Menu
{
	public interface IWindow
	{}

	public class Menu : MonoBehaviour, IWindow
	{
		public virtual bool IsDialog
		{
			get
			{
				return false;
			}
		}

		protected virtual void Awake()
		{}

		protected virtual void OnEnable()
		{}

		public void Show(bool tween)
		{
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}
	}

	public abstract class AbstractMenuSingleton<T> : Menu where T : Menu
	{
		public static T Instance
		{
			get
			{
				return MonoBehaviourSingleton<T>.Instance;
			}
		}
	}
}
