// Replaces the coroutine job library: a job runs its IEnumerator as a coroutine on the engine
// stand-in, can be killed, and tells when it completes.
using System;
using System.Collections;
using UnityEngine;

public sealed class Coroutine
{
    private static MonoBehaviour runner;
    private readonly IEnumerator routine;
    private bool killed;

    private Coroutine(IEnumerator routine)
    {
        this.routine = routine;
    }

    public event Action<bool> OnJobComplete;

    public static Coroutine Create(IEnumerator routine, bool shouldStart = true)
    {
        Coroutine job = new Coroutine(routine);
        if (!runner)
            runner = new GameObject("[Coroutine]") { hideFlags = HideFlags.HideInHierarchy }.AddComponent<MonoBehaviour>();
        runner.StartCoroutine(job.Run());
        return job;
    }

    public void Kill()
    {
        killed = true;
    }

    private IEnumerator Run()
    {
        while (!killed && routine.MoveNext())
            yield return routine.Current;
        OnJobComplete?.Invoke(killed);
    }
}
