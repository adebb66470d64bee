// Stand-in for Xamarin.Insights (not served by any package registry here): the analytics and crash
// reporting service. Nothing is sent or recorded anywhere.
using System;
using System.Threading.Tasks;

namespace Xamarin
{
    public static class Insights
    {
        public static bool IsInitialized { get; private set; }

        public static bool DisableCollection { get; set; }

        /// <summary>Raised for crash reports left by an earlier run; none outlives a run here, so it is never raised.</summary>
#pragma warning disable CS0067
        public static event EventHandler<bool> HasPendingCrashReport;
#pragma warning restore CS0067

        public static void Initialize(string apiKey, object appContext, bool ensureDbCreated = true) => IsInitialized = true;

        public static void Track(string trackIdentifier)
        {
        }

        public static void Report(Exception exception)
        {
        }

        public static Task PurgePendingCrashReports() => Task.CompletedTask;
    }
}
