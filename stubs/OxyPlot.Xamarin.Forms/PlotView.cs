// Stand-in for OxyPlot.Xamarin.Forms (not served by any package registry here): the Forms view that
// shows a PlotModel, and Android's Init. Drawing is a renderer's job; the view updates a new model as
// the real view does before it draws.
namespace OxyPlot.Xamarin.Forms
{
    public class PlotView : global::Xamarin.Forms.View
    {
        public static readonly global::Xamarin.Forms.BindableProperty ModelProperty = global::Xamarin.Forms.BindableProperty.Create(
            nameof(Model), typeof(PlotModel), typeof(PlotView), null,
            propertyChanged: (bindable, oldValue, newValue) => ((IPlotModel)newValue)?.Update(true));

        public PlotModel Model { get => (PlotModel)GetValue(ModelProperty); set => SetValue(ModelProperty, value); }
    }
}

namespace OxyPlot.Xamarin.Forms.Platform.Android
{
    public static class Forms
    {
        /// <summary>The real one makes sure the renderer's assembly is loaded; PlotView needs nothing here.</summary>
        public static void Init()
        {
        }
    }
}
