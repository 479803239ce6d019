// Replaces the GoKit tween library: Go.to starts a tween (scale, position, shake) on a Transform that runs frame by frame on
// the engine stand-in, and only the members the game calls are here.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GoEaseType
{
    Linear,
    Punch,
}

public enum GoShakeType
{
    Position,
    Scale,
    Eulers,
}

public sealed class Go : MonoBehaviour
{
    private static Go instance;
    private readonly List<GoTween> tweens = new List<GoTween>();

    public static GoTween to(object target, float duration, GoTweenConfig config)
    {
        if (!instance)
        {
            GameObject runner = new GameObject("[Go]") { hideFlags = HideFlags.HideInHierarchy };
            instance = runner.AddComponent<Go>();
        }
        // Only a Transform works as a target in this stub: any other object throws an
        // InvalidCastException here, while GoKit tweens named properties of any object.
        GoTween tween = new GoTween((Transform)target, duration, config);
        instance.tweens.Add(tween);
        return tween;
    }

    internal static void Remove(GoTween tween)
    {
        if (instance)
            instance.tweens.Remove(tween);
    }

    private void Update()
    {
        foreach (GoTween tween in tweens.ToArray())
            tween.Update(Time.deltaTime);
    }
}

public sealed class GoTweenConfig
{
    internal float delay;
    internal GoEaseType easeType;
    internal readonly List<GoTweenProperty> properties = new List<GoTweenProperty>();
    internal Action<GoTween> onCompleteHandler;

    public GoTweenConfig setDelay(float seconds)
    {
        delay = seconds;
        return this;
    }

    public GoTweenConfig setEaseType(GoEaseType easeType)
    {
        this.easeType = easeType;
        return this;
    }

    public GoTweenConfig scale(Vector3 endValue, bool isRelative = false)
    {
        properties.Add(new VectorProperty { end = endValue, relative = isRelative });
        return this;
    }

    public GoTweenConfig position(Vector3 endValue, bool isRelative = false)
    {
        properties.Add(new VectorProperty { end = endValue, relative = isRelative, position = true });
        return this;
    }

    /// <summary>
    /// frameMod and useLocalProperties are ignored here. This stub changes the value every frame
    /// and always uses world position and angles, while GoKit shakes only every frameMod frames and
    /// uses local values when useLocalProperties is true.
    /// </summary>
    public GoTweenConfig shake(Vector3 shakeMagnitude, GoShakeType shakeType = GoShakeType.Position, int frameMod = 1, bool useLocalProperties = false)
    {
        properties.Add(new ShakeProperty { magnitude = shakeMagnitude, type = shakeType });
        return this;
    }

    public GoTweenConfig onComplete(Action<GoTween> onComplete)
    {
        onCompleteHandler = onComplete;
        return this;
    }
}

public sealed class GoTween
{
    private readonly GoTweenConfig config;
    private readonly float duration;
    private float elapsed;

    internal GoTween(Transform target, float duration, GoTweenConfig config)
    {
        this.config = config;
        this.duration = duration;
        elapsed = -config.delay;
        foreach (GoTweenProperty property in config.properties)
            property.Prepare(target);
    }

    internal void Update(float deltaTime)
    {
        elapsed += deltaTime;
        if (elapsed < 0f)
            return;
        goTo(Math.Min(elapsed, duration));
        if (elapsed >= duration)
        {
            destroy();
            config.onCompleteHandler?.Invoke(this);
        }
    }

    public void goTo(float time)
    {
        elapsed = time;
        float progress = duration > 0f ? Mathf.Clamp01(time / duration) : 1f;
        // Punch swings out and settles back at the start value by the end.
        float eased = config.easeType == GoEaseType.Punch ? Mathf.Sin(progress * Mathf.PI * 3f) * (1f - progress) : progress;
        foreach (GoTweenProperty property in config.properties)
            property.Apply(eased, progress);
    }

    public void destroy()
    {
        Go.Remove(this);
    }
}

internal abstract class GoTweenProperty
{
    public abstract void Prepare(Transform target);

    public abstract void Apply(float eased, float progress);
}

internal sealed class VectorProperty : GoTweenProperty
{
    public Vector3 end;
    public bool relative, position;
    private Transform target;
    private Vector3 start;

    public override void Prepare(Transform target)
    {
        this.target = target;
        start = position ? target.position : target.localScale;
    }

    public override void Apply(float eased, float progress)
    {
        Vector3 value = start + ((relative ? start + end : end) - start) * eased;
        if (position)
            target.position = value;
        else
            target.localScale = value;
    }
}

/// <summary>
/// Moves the value by a random offset within the magnitude every frame, fading out over the
/// tween and back at the start value at its end.
/// </summary>
internal sealed class ShakeProperty : GoTweenProperty
{
    public Vector3 magnitude;
    public GoShakeType type;
    private Transform target;
    private Vector3 start;

    public override void Prepare(Transform target)
    {
        this.target = target;
        start = Value;
    }

    private Vector3 Value
    {
        get { return type == GoShakeType.Scale ? target.localScale : type == GoShakeType.Position ? target.position : target.eulerAngles; }
        set
        {
            if (type == GoShakeType.Scale)
                target.localScale = value;
            else if (type == GoShakeType.Position)
                target.position = value;
            else
                target.eulerAngles = value;
        }
    }

    public override void Apply(float eased, float progress)
    {
        if (progress <= 0f || progress >= 1f)
            Value = start;
        else
        {
            Vector3 r = UnityEngine.Random.insideUnitSphere;
            Value = start + new Vector3(r.x * magnitude.x, r.y * magnitude.y, r.z * magnitude.z) * (1f - progress);
        }
    }
}
