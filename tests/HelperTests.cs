/*
 * Checks the helper extensions and Debug on the test host: ShortenTo and FitIn shape text,
 * Reinvoke and RestartCoroutine replace a pending call or coroutine instead of adding one,
 * Debug.Log lands in the host log and a failed Debug.Assert throws.
 */
using System;
using System.Collections;
using UnityEngine;
using Xunit;

public class HelperTests : Scene
{
    /// <summary>
    /// Counts each run of Tick and each resume of the Count coroutine, which resumes once per
    /// frame.
    /// </summary>
    class Counter : MonoBehaviour
    {
        public int calls;

        void Tick()
        {
            calls++;
        }

        IEnumerator Count()
        {
            while (true)
            {
                calls++;
                yield return null;
            }
        }
    }

    [Fact]
    public void ShortenToCutsToItsLengthWithDots()
    {
        Assert.Equal("abcdefgh", "abcdefgh".ShortenTo(8));
        // The length includes the dots: 7 gives four letters plus "...".
        Assert.Equal("abcd...", "abcdefgh".ShortenTo(7));
    }

    [Fact]
    public void FitInBreaksEveryLineAtASpaceOrWithAHyphen()
    {
        Assert.Equal("hello\nworld\nfoo", "hello world foo".FitIn(5));
        // A word longer than the width is cut into four-letter pieces with a hyphen, so each line
        // fills the width of 5.
        Assert.Equal("abcd-\nefgh-\nijkl-\nmnop", "abcdefghijklmnop".FitIn(5));
        Assert.Equal("ab\ncdef-\ngh", "ab\ncdefgh".FitIn(5, true));
    }

    [Fact]
    public void ReinvokeAndRestartCoroutineRestartRatherThanAdd()
    {
        var counter = Make<Counter>();
        counter.Invoke("Tick", 1);
        // Reinvoke drops the pending 1-second call, so only the 2-second call runs within 3
        // seconds.
        counter.Reinvoke("Tick", 2);
        Host.Seconds(3);
        Assert.Equal(1, counter.calls);

        counter.StartCoroutine("Count");
        counter.RestartCoroutine("Count");
        counter.calls = 0;
        // Three frames give three calls only if a single Count coroutine is running.
        Host.Frames(3);
        Assert.Equal(3, counter.calls);
    }

    [Fact]
    public void DebugLogsAndAssertThrows()
    {
        Debug.Log("checked");
        Assert.True(Logged("checked"));
        Assert.Throws<Exception>(() => Debug.Assert(false));
    }
}
