// Stand-in for Android's activities, their main thread and the instrumentation that drives them (no Android
// here). The main thread is one thread running a queue of work with its SynchronizationContext; after each
// piece of work the screen does its frame (layout and page lifecycle, see FormsPlatform.cs). An exception that
// escapes work on the main thread crashes it as on Android: it is written to standard error and rethrown to
// the instrumentation's next call. A main thread that stays blocked for ten seconds fails the instrumentation's
// wait as an ANR (Application Not Responding).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;

namespace Android.App
{
    internal sealed class MainThread : SynchronizationContext
    {
        internal static readonly MainThread Instance = new MainThread();

        private static readonly TimeSpan AnrTimeout = TimeSpan.FromSeconds(10);

        private readonly Queue<Action> queue = new Queue<Action>();
        private readonly Thread thread;
        private bool busy;
        private int away;
        private Exception crash;

        private MainThread()
        {
            thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        /// <summary>Runs after each piece of work: the screen's frame.</summary>
        internal event Action Frame;

        internal bool IsCurrent => Thread.CurrentThread == thread;

        /// <summary>No work running or queued, and none counted away. Read under the queue's lock.</summary>
        private bool Idle => !busy && queue.Count == 0 && away == 0;

        public override void Post(SendOrPostCallback callback, object state) => Post(() => callback(state));

        public override void Send(SendOrPostCallback callback, object state) => Run(() => callback(state));

        public override SynchronizationContext CreateCopy() => this;

        /// <summary>Counts work handed to another thread until it ends, so that WaitForIdle waits for it too.</summary>
        internal void Away(Task task)
        {
            lock (queue)
                away++;
            task.ContinueWith(_ =>
            {
                lock (queue)
                {
                    away--;
                    Monitor.PulseAll(queue);
                }
            });
        }

        internal void Post(Action action)
        {
            lock (queue)
            {
                queue.Enqueue(action);
                Monitor.PulseAll(queue);
            }
        }

        /// <summary>Runs the action on the main thread and waits for it; its exception is rethrown here.</summary>
        internal void Run(Action action)
        {
            if (IsCurrent)
            {
                action();
                return;
            }
            Exception failure = null;
            var done = new ManualResetEventSlim();
            Post(() =>
            {
                try { action(); }
                catch (Exception e) { failure = e; }
                finally { done.Set(); }
            });
            if (!done.Wait(AnrTimeout))
                throw new TimeoutException("ANR: the main thread did not answer.");
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        /// <summary>Waits until the queue has stayed empty for a moment and no work counted away is left (work
        /// handed to other threads comes back).</summary>
        internal void WaitForIdle()
        {
            if (IsCurrent)
                throw new InvalidOperationException("Cannot wait for the main thread on the main thread.");
            var deadline = DateTime.UtcNow + AnrTimeout;
            while (true)
            {
                lock (queue)
                    while (!Idle)
                    {
                        var left = deadline - DateTime.UtcNow;
                        if (left <= TimeSpan.Zero || !Monitor.Wait(queue, left))
                            throw new TimeoutException("ANR: the main thread did not become idle.");
                    }
                Thread.Sleep(50);
                lock (queue)
                    if (Idle)
                        break;
            }
            var failure = Interlocked.Exchange(ref crash, null);
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        private void Loop()
        {
            SetSynchronizationContext(this);
            while (true)
            {
                Action action;
                lock (queue)
                {
                    while (queue.Count == 0)
                    {
                        busy = false;
                        Monitor.PulseAll(queue);
                        Monitor.Wait(queue);
                    }
                    busy = true;
                    action = queue.Dequeue();
                }
                Execute(action);
                Execute(() => Frame?.Invoke());
            }
        }

        private void Execute(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("FATAL EXCEPTION: main\n" + e);
                Interlocked.CompareExchange(ref crash, e, null);
            }
        }
    }

    public class Activity : Android.Content.Context
    {
        internal enum State { Created, Started, Resumed, Paused, Stopped, Destroyed }

        /// <summary>The activities alive, the top one last.</summary>
        internal static readonly List<Activity> Stack = new List<Activity>();

        internal State LifecycleState { get; private set; }

        public ActionBar ActionBar { get; } = new ActionBar();

        public bool IsFinishing { get; private set; }

        protected virtual void OnCreate(Bundle savedInstanceState) { }

        protected virtual void OnStart() { }

        protected virtual void OnResume() { }

        protected virtual void OnPause() { }

        protected virtual void OnStop() { }

        protected virtual void OnDestroy() { }

        /// <summary>The Back key: finishes the activity.</summary>
        public virtual void OnBackPressed() => Finish();

        public void Finish()
        {
            if (IsFinishing)
                return;
            IsFinishing = true;
            MainThread.Instance.Post(Destroy);
        }

        /// <summary>As Android starts an activity: the one on top pauses, the new one is created, started and
        /// resumed, then the one below stops. An activity finished in OnCreate is only destroyed.</summary>
        internal static void Launch(Type activityType)
        {
            var previous = Stack.LastOrDefault();
            if (previous?.LifecycleState == State.Resumed)
                previous.Pause();
            var activity = (Activity)Activator.CreateInstance(activityType);
            Stack.Add(activity);
            activity.OnCreate(null);
            activity.LifecycleState = State.Created;
            if (activity.IsFinishing)
            {
                activity.Destroy();
                return;
            }
            activity.OnStart();
            activity.LifecycleState = State.Started;
            activity.OnResume();
            activity.LifecycleState = State.Resumed;
            if (previous?.LifecycleState == State.Paused)
                previous.Stop();
        }

        internal void Pause()
        {
            OnPause();
            LifecycleState = State.Paused;
        }

        internal void Stop()
        {
            if (LifecycleState == State.Resumed)
                Pause();
            if (LifecycleState != State.Paused)
                return;
            OnStop();
            LifecycleState = State.Stopped;
        }

        private void Destroy()
        {
            if (LifecycleState == State.Destroyed)
                return;
            if (LifecycleState != State.Created)
                Stop();
            OnDestroy();
            LifecycleState = State.Destroyed;
            Stack.Remove(this);
        }
    }

    /// <summary>
    /// Drives the app as Android's test instrumentation does, from any thread but the main thread.
    /// </summary>
    public class Instrumentation
    {
        /// <summary>
        /// Starts the activity as the launcher does and returns the activity on top once the main thread is idle.
        /// First points the stand-in at the phone's folder: THERMOVIEW_DEVICE is set to its full path (default
        /// ~/.thermoview-device), its data and sdcard/Pictures folders are made, and HOME (Personal) is DEVICE/data.
        /// </summary>
        public Activity StartActivitySync(Type activityType)
        {
            var device = Path.GetFullPath(Android.OS.Environment.DeviceDirectory);
            System.Environment.SetEnvironmentVariable("THERMOVIEW_DEVICE", device);
            var data = Android.OS.Environment.DataDirectory.AbsolutePath;
            Directory.CreateDirectory(Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, "Pictures"));
            System.Environment.SetEnvironmentVariable("HOME", data);
            // .NET's Personal folder is XDG_DOCUMENTS_DIR when set.
            System.Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", data);
            MainThread.Instance.Post(() => Activity.Launch(activityType));
            WaitForIdleSync();
            return CurrentActivity;
        }

        /// <summary>The activity on top, null when none is left.</summary>
        public Activity CurrentActivity => RunOnMainSync(() => Activity.Stack.LastOrDefault(activity => !activity.IsFinishing));

        /// <summary>Runs the action on the main thread and waits for it; its exception is rethrown.</summary>
        public void RunOnMainSync(Action action) => MainThread.Instance.Run(action);

        public T RunOnMainSync<T>(Func<T> function)
        {
            var result = default(T);
            MainThread.Instance.Run(() => result = function());
            return result;
        }

        /// <summary>Waits until the main thread's queue is idle; a crash of the main thread is rethrown.</summary>
        public void WaitForIdleSync() => MainThread.Instance.WaitForIdle();

        /// <summary>Presses and releases a key, then waits for idle. Only Back does something: it goes to the
        /// activity on top.</summary>
        public void SendKeyDownUpSync(Keycode key)
        {
            RunOnMainSync(() =>
            {
                if (key == Keycode.Back)
                    Activity.Stack.LastOrDefault(activity => !activity.IsFinishing)?.OnBackPressed();
            });
            WaitForIdleSync();
        }

        /// <summary>Stops the activity as when the user leaves the app: OnPause (if resumed), then OnStop.</summary>
        public void CallActivityOnStop(Activity activity)
        {
            RunOnMainSync(activity.Stop);
            WaitForIdleSync();
        }

        /// <summary>The page on screen: the top modal page, else the top of the main page's navigation stack
        /// (the main page when it is no NavigationPage). Null when no Forms activity is on top.</summary>
        public Xamarin.Forms.Page CurrentPage => RunOnMainSync(() => Platform?.CurrentPage);

        /// <summary>The pages on screen from the root (top modal page or main page) down through each
        /// container's current page, e.g. NavigationPage, TabbedPage, the tab's page.</summary>
        public IReadOnlyList<Xamarin.Forms.Page> PagesOnScreen => RunOnMainSync(() => Platform?.PagesOnScreen);

        private static Xamarin.Forms.Platform.Android.Platform Platform =>
            (Activity.Stack.LastOrDefault(activity => !activity.IsFinishing) as Xamarin.Forms.Platform.Android.FormsApplicationActivity)?.Platform;
    }
}
