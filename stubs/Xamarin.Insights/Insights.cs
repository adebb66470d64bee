// Stand-in for Xamarin.Insights (not served by any package registry here): the analytics and crash
// reporting service. Nothing is sent anywhere: what is tracked or reported is kept in memory, and
// nothing is kept while DisableCollection is set.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin
{
    public static class Insights
    {
        private static readonly List<string> tracked = new List<string>();
        private static readonly List<Exception> reported = new List<Exception>();

        public static bool IsInitialized { get; private set; }

        public static bool DisableCollection { get; set; }

        /// <summary>Raised for crash reports left by an earlier run; none outlives a run here, so it is never raised.</summary>
#pragma warning disable CS0067
        public static event EventHandler<bool> HasPendingCrashReport;
#pragma warning restore CS0067

        public static void Initialize(string apiKey, object appContext, bool ensureDbCreated = true) => IsInitialized = true;

        public static void Track(string trackIdentifier) => Keep(tracked, trackIdentifier);

        public static void Report(Exception exception) => Keep(reported, exception);

        public static Task PurgePendingCrashReports() => Task.CompletedTask;

        /// <summary>What was tracked (kept in memory only).</summary>
        public static IList<string> Tracked { get { lock (tracked) return tracked.ToArray(); } }

        /// <summary>What was reported (kept in memory only).</summary>
        public static IList<Exception> Reported { get { lock (reported) return reported.ToArray(); } }

        private static void Keep<T>(List<T> list, T item)
        {
            if (DisableCollection) return;
            lock (list) list.Add(item);
        }
    }
}
