/*
 * Extension methods that let callers pass a method as a delegate to Unity's string-based Invoke
 * and coroutine APIs. Each takes the delegate's Method.Name, so the delegate must name a method
 * declared on the same MonoBehaviour that Unity can look up by name. A lambda's generated name or
 * a method of another object will not be found.
 */
using UnityEngine;
using System.Collections;

public static class MonoBehExtensions
{
    #region Task

    public delegate void Task();
    
    public static void Invoke(this MonoBehaviour monoBeh, Task task, float newTime)
    {
        // Instance methods win overload resolution over extensions, so this calls
        // MonoBehaviour.Invoke(string, float) and does not recurse.
        monoBeh.Invoke(task.Method.Name, newTime);
    }

    public static void Reinvoke(this MonoBehaviour monoBeh, Task task, float newTime)
    {
        var taskName = task.Method.Name;
        // CancelInvoke by name removes every pending call of that method, so exactly one remains.
        // Example: Reinvoke(Tick, 2) at t=0 and again at t=1 runs Tick once, at t=3.
        monoBeh.CancelInvoke(taskName);
        monoBeh.Invoke(taskName, newTime);
    }

    public static void Reinvoke(this MonoBehaviour monoBeh, string funcName, float newTime)
    {
        monoBeh.CancelInvoke(funcName);
        monoBeh.Invoke(funcName, newTime);
    }

    public static void CancelInvoke(this MonoBehaviour monoBeh, Task task)
    {
        monoBeh.CancelInvoke(task.Method.Name);
    }

    public static void InvokeRepeating(this MonoBehaviour monoBeh, Task task, float delay, float rate)
    {
        monoBeh.InvokeRepeating(task.Method.Name, delay, rate);
    }

    public static void ReinvokeRepeating(this MonoBehaviour monoBeh, Task task, float delay, float rate)
    {
        var taskName = task.Method.Name;
        monoBeh.CancelInvoke(taskName);
        monoBeh.InvokeRepeating(taskName, delay, rate);
    }

    #endregion

    #region CoroutineTask
    public delegate IEnumerator CoroutineTask();

    public static Coroutine StartCoroutine(this MonoBehaviour monoBeh, CoroutineTask task)
    {
        // Starting by name allows only a coroutine without parameters, and it is the form that
        // StopCoroutine(string) can later stop.
        return monoBeh.StartCoroutine(task.Method.Name);
    }

    public static void StopCoroutine(this MonoBehaviour monoBeh, CoroutineTask task)
    {
        monoBeh.StopCoroutine(task.Method.Name);
    }

    public static Coroutine RestartCoroutine(this MonoBehaviour monoBeh, string coroName)
    {
        // Stopping first keeps at most one name-started instance of the coroutine running after a
        // restart.
        monoBeh.StopCoroutine(coroName);
        return monoBeh.StartCoroutine(coroName);
    }

    public static Coroutine RestartCoroutine(this MonoBehaviour monoBeh, CoroutineTask task)
    {
        monoBeh.StopCoroutine(task.Method.Name);
        return monoBeh.StartCoroutine(task.Method.Name);
    }
    #endregion
}
