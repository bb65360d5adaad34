/*
 * Coalesces bursts of calls to DebounceAsync into one run of the latest action. Each call cancels
 * the pending delay of the call before it and waits 600 ms, so a call runs only if no other call
 * follows within that time. A burst cannot postpone the action forever: once 1000 ms have passed
 * since the burst's first call, the next call runs at once. ExecuteAndReset ends a burst by
 * clearing the first-call time, and all shared fields are read and written under _lock.
 */
using PelbeTor.Cli.Utilities.Output;

namespace PelbeTor.Cli.Utilities.Debouncer;

public class Debouncer
{
    private readonly int _delayMs;
    private readonly int _maxWaitMs;
    private CancellationTokenSource? _delayCancellationTokenSource;
    /// <summary>
    /// DateTime.MinValue marks that no burst is in progress; the next call records its time here.
    /// </summary>
    private DateTime _firstCallTime = DateTime.MinValue;
    private readonly object _lock = new ();

    public Debouncer()
    {
        _delayMs = 600;
        _maxWaitMs = 1000;
    }

    public async Task DebounceAsync(Func<Task> action)
    {
        CancellationTokenSource currentCancellationTokenSource;
        double timeSinceFirstCall;
        lock (_lock)
        {
            var now = DateTime.UtcNow;
            if (_firstCallTime == DateTime.MinValue)
            {
                _firstCallTime = now;
            }
            
            _delayCancellationTokenSource?.Cancel(); // Cancel the previous delay
            _delayCancellationTokenSource = new CancellationTokenSource();
            currentCancellationTokenSource = _delayCancellationTokenSource;
            // Example: calls at 0, 500 and 1000 ms. The call at 500 cancels the first. The call at
            // 1000 finds 1000 ≥ 1000, cancels the second's wait and runs at once.
            timeSinceFirstCall = (now - _firstCallTime).TotalMilliseconds;
        }

        try
        {
            if (timeSinceFirstCall >= _maxWaitMs)
            {
                Log.Trace($"Debouncer: {nameof(_maxWaitMs)} exceeded ({_maxWaitMs}ms), running immediately.");
                await ExecuteAndReset(action, currentCancellationTokenSource);
            }
            else
            {
                Log.Trace($"Debouncer: {nameof(_maxWaitMs)} not exceeded, waiting {_delayMs}ms");
                // Wait for the specified delay or cancellation
                await Task.Delay(_delayMs, currentCancellationTokenSource.Token);
                
                // Execute the action only if the delay wasn't canceled
                if (!currentCancellationTokenSource.Token.IsCancellationRequested)
                {
                    await ExecuteAndReset(action, currentCancellationTokenSource);
                }
                else
                {
                    Log.Trace("Debouncer: The current token was canceled. Skipping this action.");
                }
            }
        }
        catch (TaskCanceledException)
        {
            // A delay cancelled by a newer call ends here, so the superseded action is dropped.
            Log.Trace("Debounce action was canceled: {Action}");
        }
        catch (Exception ex)
        {
            Log.Error($"Debouncer error: {ex.Message}\n{ex.StackTrace}. Executing action.");
            await ExecuteAndReset(action, currentCancellationTokenSource);
        }
    }

    private async Task ExecuteAndReset(Func<Task> action, CancellationTokenSource cancellationTokenSource)
    {
        Log.Trace("Debouncer: Executin action.");
        await action();
        Log.Trace("Debouncer: Action executed.");
        lock (_lock)
        {
            // Clearing the time lets the next call start a fresh burst window.
            _firstCallTime = DateTime.MinValue;
            // A call made while the action ran keeps its own source.
            if (_delayCancellationTokenSource == cancellationTokenSource)
            {
                cancellationTokenSource.Dispose();
                _delayCancellationTokenSource = null;
            }
        }
    }
}
