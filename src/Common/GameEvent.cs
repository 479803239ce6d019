/*
 * Routes typed game events to the listeners registered for each event type, and reuses the event
 * objects. Raise takes a pooled instance of T, or makes one, and lets the caller fill it. It then
 * calls the combined listeners of T, resets the event through OnReturnedToPool and puts it back in
 * the pool. Listeners must not keep an event after their call returns, because the next Raise of
 * that type reuses it.
 */
using System;
using System.Collections.Generic;

public abstract class GameEvent
{
	public virtual void OnReturnedToPool()
	{}
}

public sealed class EventSystem
{
	private static readonly EventSystem instance = new EventSystem();

	private readonly Dictionary<Type, Delegate> listeners = new Dictionary<Type, Delegate>();
	private readonly Dictionary<Type, Stack<GameEvent>> pools = new Dictionary<Type, Stack<GameEvent>>();

	public static EventSystem Instance
	{
		get
		{
			return instance;
		}
	}

	public void AddListener<T>(Action<T> listener) where T : GameEvent
	{
		Delegate current;
		listeners.TryGetValue(typeof(T), out current);
		// Combining with a null current delegate yields the listener itself.
		listeners[typeof(T)] = Delegate.Combine(current, listener);
	}

	public void RemoveListener<T>(Action<T> listener) where T : GameEvent
	{
		Delegate current;
		if(listeners.TryGetValue(typeof(T), out current))
			listeners[typeof(T)] = Delegate.Remove(current, listener);
	}

	public void Raise<T>(Action<T> fill) where T : GameEvent, new()
	{
		Stack<GameEvent> pool;
		if(!pools.TryGetValue(typeof(T), out pool))
			pools[typeof(T)] = pool = new Stack<GameEvent>();
		// The cast holds because a type's pool only ever receives events of that type.
		T ev = pool.Count > 0 ? (T)pool.Pop() : new T();
		fill(ev);

		Delegate listener;
		if(listeners.TryGetValue(typeof(T), out listener) && listener != null)
			((Action<T>)listener)(ev);

		ev.OnReturnedToPool();
		pool.Push(ev);
	}
}
