// Stand-in for the platform dispatcher that a MAUI platform head provides: it runs every action
// on the thread that asks for it, and its timers tick on the thread pool.
using Microsoft.Maui.Dispatching;

namespace MauiHost;

public class HostDispatcherProvider : IDispatcherProvider
{
    private static readonly HostDispatcher Dispatcher = new();

    public IDispatcher GetForCurrentThread() => Dispatcher;
}

public class HostDispatcher : IDispatcher
{
    public bool IsDispatchRequired => false;

    public bool Dispatch(Action action)
    {
        action();
        return true;
    }

    public bool DispatchDelayed(TimeSpan delay, Action action)
    {
        Task.Delay(delay).ContinueWith(_ => action());
        return true;
    }

    public IDispatcherTimer CreateTimer() => new HostDispatcherTimer();
}

public class HostDispatcherTimer : IDispatcherTimer
{
    private Timer? _timer;

    public TimeSpan Interval { get; set; }
    public bool IsRepeating { get; set; } = true;
    public bool IsRunning => _timer is not null;
    public event EventHandler? Tick;

    public void Start()
    {
        Stop();
        _timer = new Timer(_ =>
        {
            if (!IsRepeating)
                Stop();
            Tick?.Invoke(this, EventArgs.Empty);
        }, null, Interval, IsRepeating ? Interval : Timeout.InfiniteTimeSpan);
    }

    public void Stop()
    {
        _timer?.Dispose();
        _timer = null;
    }
}
