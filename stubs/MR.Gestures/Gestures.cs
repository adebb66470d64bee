// Stand-in for MR.Gestures (not served by any package registry here): Forms views with the touch events
// and gesture commands the app uses. The platform (or a test) hands a touch over through the public On…
// methods, which raise the event or execute the bound command (with the args as its parameter).
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace MR.Gestures
{
    public class DownUpEventArgs : EventArgs
    {
    }

    public class TapEventArgs : EventArgs
    {
    }

    public class PinchEventArgs : EventArgs
    {
        public PinchEventArgs(double deltaScale = 1) { DeltaScale = deltaScale; }

        /// <summary>The scale change since the last event (1: none).</summary>
        public double DeltaScale { get; set; }
    }

    public class PanEventArgs : EventArgs
    {
        public PanEventArgs(Point deltaDistance = default(Point)) { DeltaDistance = deltaDistance; }

        /// <summary>The move since the last event.</summary>
        public Point DeltaDistance { get; set; }
    }

    public class RotateEventArgs : EventArgs
    {
        public RotateEventArgs(double deltaAngle = 0) { DeltaAngle = deltaAngle; }

        /// <summary>The rotation since the last event, in degrees.</summary>
        public double DeltaAngle { get; set; }
    }

    /// <summary>The gesture commands of a view (the app binds them on a ContentView).</summary>
    public class ContentView : Xamarin.Forms.ContentView
    {
        public static readonly BindableProperty PinchingCommandProperty = BindableProperty.Create(nameof(PinchingCommand), typeof(ICommand), typeof(ContentView), null);
        public static readonly BindableProperty PanningCommandProperty = BindableProperty.Create(nameof(PanningCommand), typeof(ICommand), typeof(ContentView), null);
        public static readonly BindableProperty RotatingCommandProperty = BindableProperty.Create(nameof(RotatingCommand), typeof(ICommand), typeof(ContentView), null);
        public ICommand PinchingCommand { get => (ICommand)GetValue(PinchingCommandProperty); set => SetValue(PinchingCommandProperty, value); }
        public ICommand PanningCommand { get => (ICommand)GetValue(PanningCommandProperty); set => SetValue(PanningCommandProperty, value); }
        public ICommand RotatingCommand { get => (ICommand)GetValue(RotatingCommandProperty); set => SetValue(RotatingCommandProperty, value); }
        public event EventHandler<TapEventArgs> Tapped;
        public void OnTapped(TapEventArgs e) => Tapped?.Invoke(this, e);
        public void OnPinching(PinchEventArgs e) => Execute(PinchingCommandProperty, e);
        public void OnPanning(PanEventArgs e) => Execute(PanningCommandProperty, e);
        public void OnRotating(RotateEventArgs e) => Execute(RotatingCommandProperty, e);

        private void Execute(BindableProperty property, object args)
        {
            var command = (ICommand)GetValue(property);
            if (command != null && command.CanExecute(args)) command.Execute(args);
        }
    }

    public class Image : Xamarin.Forms.Image
    {
        public event EventHandler<DownUpEventArgs> Down;
        public event EventHandler<DownUpEventArgs> Up;
        public event EventHandler<TapEventArgs> Tapped;
        public void OnDown(DownUpEventArgs e) => Down?.Invoke(this, e);
        public void OnUp(DownUpEventArgs e) => Up?.Invoke(this, e);
        public void OnTapped(TapEventArgs e) => Tapped?.Invoke(this, e);
    }

    public class Label : Xamarin.Forms.Label
    {
        public event EventHandler<DownUpEventArgs> Down;
        public void OnDown(DownUpEventArgs e) => Down?.Invoke(this, e);
    }

    public class AbsoluteLayout : Xamarin.Forms.AbsoluteLayout
    {
        public event EventHandler<DownUpEventArgs> Down;
        public void OnDown(DownUpEventArgs e) => Down?.Invoke(this, e);
    }
}

namespace MR.Gestures.Android
{
    /// <summary>The licence key is only held: none is made or checked here.</summary>
    public static class Settings
    {
        public static string LicenseKey { get; set; }
    }
}
