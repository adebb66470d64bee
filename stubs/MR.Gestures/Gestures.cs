// Stand-in for MR.Gestures (not served by any package registry here): Forms views with touch events
// and gesture commands. The platform (or a test) hands a touch over through the public On… methods,
// which raise the event or execute the bound command (with the args as its parameter).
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

    /// <summary>What the four views share: their command properties and how a command is run.</summary>
    internal static class Gesture
    {
        internal static BindableProperty Command(string name, Type owner) => BindableProperty.Create(name, typeof(ICommand), owner, null);

        internal static void Execute(BindableObject view, BindableProperty property, object args)
        {
            var command = (ICommand)view.GetValue(property);
            if (command != null && command.CanExecute(args)) command.Execute(args);
        }
    }

    public class ContentView : Xamarin.Forms.ContentView
    {
        public static readonly BindableProperty PinchingCommandProperty = Gesture.Command(nameof(PinchingCommand), typeof(ContentView));
        public static readonly BindableProperty PanningCommandProperty = Gesture.Command(nameof(PanningCommand), typeof(ContentView));
        public static readonly BindableProperty RotatingCommandProperty = Gesture.Command(nameof(RotatingCommand), typeof(ContentView));
        public ICommand PinchingCommand { get => (ICommand)GetValue(PinchingCommandProperty); set => SetValue(PinchingCommandProperty, value); }
        public ICommand PanningCommand { get => (ICommand)GetValue(PanningCommandProperty); set => SetValue(PanningCommandProperty, value); }
        public ICommand RotatingCommand { get => (ICommand)GetValue(RotatingCommandProperty); set => SetValue(RotatingCommandProperty, value); }
        public event EventHandler<DownUpEventArgs> Down;
        public event EventHandler<DownUpEventArgs> Up;
        public event EventHandler<TapEventArgs> Tapped;
        public void OnDown(DownUpEventArgs e) => Down?.Invoke(this, e);
        public void OnUp(DownUpEventArgs e) => Up?.Invoke(this, e);
        public void OnTapped(TapEventArgs e) => Tapped?.Invoke(this, e);
        public void OnPinching(PinchEventArgs e) => Gesture.Execute(this, PinchingCommandProperty, e);
        public void OnPanning(PanEventArgs e) => Gesture.Execute(this, PanningCommandProperty, e);
        public void OnRotating(RotateEventArgs e) => Gesture.Execute(this, RotatingCommandProperty, e);
    }

    public class Image : Xamarin.Forms.Image
    {
        public static readonly BindableProperty PinchingCommandProperty = Gesture.Command(nameof(PinchingCommand), typeof(Image));
        public static readonly BindableProperty PanningCommandProperty = Gesture.Command(nameof(PanningCommand), typeof(Image));
        public static readonly BindableProperty RotatingCommandProperty = Gesture.Command(nameof(RotatingCommand), typeof(Image));
        public ICommand PinchingCommand { get => (ICommand)GetValue(PinchingCommandProperty); set => SetValue(PinchingCommandProperty, value); }
        public ICommand PanningCommand { get => (ICommand)GetValue(PanningCommandProperty); set => SetValue(PanningCommandProperty, value); }
        public ICommand RotatingCommand { get => (ICommand)GetValue(RotatingCommandProperty); set => SetValue(RotatingCommandProperty, value); }
        public event EventHandler<DownUpEventArgs> Down;
        public event EventHandler<DownUpEventArgs> Up;
        public event EventHandler<TapEventArgs> Tapped;
        public void OnDown(DownUpEventArgs e) => Down?.Invoke(this, e);
        public void OnUp(DownUpEventArgs e) => Up?.Invoke(this, e);
        public void OnTapped(TapEventArgs e) => Tapped?.Invoke(this, e);
        public void OnPinching(PinchEventArgs e) => Gesture.Execute(this, PinchingCommandProperty, e);
        public void OnPanning(PanEventArgs e) => Gesture.Execute(this, PanningCommandProperty, e);
        public void OnRotating(RotateEventArgs e) => Gesture.Execute(this, RotatingCommandProperty, e);
    }

    public class Label : Xamarin.Forms.Label
    {
        public static readonly BindableProperty PinchingCommandProperty = Gesture.Command(nameof(PinchingCommand), typeof(Label));
        public static readonly BindableProperty PanningCommandProperty = Gesture.Command(nameof(PanningCommand), typeof(Label));
        public static readonly BindableProperty RotatingCommandProperty = Gesture.Command(nameof(RotatingCommand), typeof(Label));
        public ICommand PinchingCommand { get => (ICommand)GetValue(PinchingCommandProperty); set => SetValue(PinchingCommandProperty, value); }
        public ICommand PanningCommand { get => (ICommand)GetValue(PanningCommandProperty); set => SetValue(PanningCommandProperty, value); }
        public ICommand RotatingCommand { get => (ICommand)GetValue(RotatingCommandProperty); set => SetValue(RotatingCommandProperty, value); }
        public event EventHandler<DownUpEventArgs> Down;
        public event EventHandler<DownUpEventArgs> Up;
        public event EventHandler<TapEventArgs> Tapped;
        public void OnDown(DownUpEventArgs e) => Down?.Invoke(this, e);
        public void OnUp(DownUpEventArgs e) => Up?.Invoke(this, e);
        public void OnTapped(TapEventArgs e) => Tapped?.Invoke(this, e);
        public void OnPinching(PinchEventArgs e) => Gesture.Execute(this, PinchingCommandProperty, e);
        public void OnPanning(PanEventArgs e) => Gesture.Execute(this, PanningCommandProperty, e);
        public void OnRotating(RotateEventArgs e) => Gesture.Execute(this, RotatingCommandProperty, e);
    }

    public class AbsoluteLayout : Xamarin.Forms.AbsoluteLayout
    {
        public static readonly BindableProperty PinchingCommandProperty = Gesture.Command(nameof(PinchingCommand), typeof(AbsoluteLayout));
        public static readonly BindableProperty PanningCommandProperty = Gesture.Command(nameof(PanningCommand), typeof(AbsoluteLayout));
        public static readonly BindableProperty RotatingCommandProperty = Gesture.Command(nameof(RotatingCommand), typeof(AbsoluteLayout));
        public ICommand PinchingCommand { get => (ICommand)GetValue(PinchingCommandProperty); set => SetValue(PinchingCommandProperty, value); }
        public ICommand PanningCommand { get => (ICommand)GetValue(PanningCommandProperty); set => SetValue(PanningCommandProperty, value); }
        public ICommand RotatingCommand { get => (ICommand)GetValue(RotatingCommandProperty); set => SetValue(RotatingCommandProperty, value); }
        public event EventHandler<DownUpEventArgs> Down;
        public event EventHandler<DownUpEventArgs> Up;
        public event EventHandler<TapEventArgs> Tapped;
        public void OnDown(DownUpEventArgs e) => Down?.Invoke(this, e);
        public void OnUp(DownUpEventArgs e) => Up?.Invoke(this, e);
        public void OnTapped(TapEventArgs e) => Tapped?.Invoke(this, e);
        public void OnPinching(PinchEventArgs e) => Gesture.Execute(this, PinchingCommandProperty, e);
        public void OnPanning(PanEventArgs e) => Gesture.Execute(this, PanningCommandProperty, e);
        public void OnRotating(RotateEventArgs e) => Gesture.Execute(this, RotatingCommandProperty, e);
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
