using System;
using System.Collections.Generic;

/// <summary>
/// Base of every game event. Events are pooled: one is handed out again after it was delivered,
/// so each event clears what it carries in OnReturnedToPool.
/// </summary>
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
		listeners[typeof(T)] = Delegate.Combine(current, listener);
	}

	public void RemoveListener<T>(Action<T> listener) where T : GameEvent
	{
		Delegate current;
		if(listeners.TryGetValue(typeof(T), out current))
			listeners[typeof(T)] = Delegate.Remove(current, listener);
	}

	/// <summary>
	/// Takes an event of the type from its pool, lets fill set it up, delivers it and returns it to
	/// the pool.
	/// </summary>
	public void Raise<T>(Action<T> fill) where T : GameEvent, new()
	{
		Stack<GameEvent> pool;
		if(!pools.TryGetValue(typeof(T), out pool))
			pools[typeof(T)] = pool = new Stack<GameEvent>();
		T ev = pool.Count > 0 ? (T)pool.Pop() : new T();
		fill(ev);

		Delegate listener;
		if(listeners.TryGetValue(typeof(T), out listener) && listener != null)
			((Action<T>)listener)(ev);

		ev.OnReturnedToPool();
		pool.Push(ev);
	}
}
