/*
 * Hosts two overlay grids in a RelativeLayout, keeps each centred on the layout, and feeds the
 * layout's size to its view model. Two Mediator messages drive it. GridWasResized re-runs the
 * layout so the centring constraints read the grids' new sizes, and ShowTempLabels toggles the
 * measurement points. Each size pass reports the control's width and height to the view model and,
 * once a grid-to-parent ratio is known, turns that ratio back into a cell size.
 */
using System;
using Xamarin.Forms;

namespace ThermoView
{
    public partial class GridOverImageRelativeLayoutControl : ContentView
    {
        public static readonly BindableProperty LeftTopGridPointXProperty =
            BindableProperty.Create("LeftTopGridPointX", typeof(double), typeof(GridOverImageRelativeLayoutControl), 0.0, BindingMode.TwoWay);

        public static readonly BindableProperty LeftTopGridPointYProperty =
            BindableProperty.Create("LeftTopGridPointY", typeof(double), typeof(GridOverImageRelativeLayoutControl), 0.0, BindingMode.TwoWay);

        /// <summary>
        /// These read straight from the nine-cell grid, not from the bindable properties declared
        /// above.
        /// </summary>
        public double LeftTopGridPointX => resizableGrid.TopLeftPointX;
        public double LeftTopGridPointY => resizableGrid.TopLeftPointY;
        public double GridWidth => resizableGrid.GridWidth;
        public double GridHeight => resizableGrid.GridHeight;

        private readonly GridWithMeasurmentLabelsControl mesurmentsGrid;
        private readonly Controls.ResizableGridWithNineCellsControl resizableGrid;

        public GridOverImageRelativeLayoutControl()
        {
            InitializeComponent();
            resizableGrid = new Controls.ResizableGridWithNineCellsControl();
            mesurmentsGrid = new GridWithMeasurmentLabelsControl();


            // Handlers are registered in the constructor, so each instance adds its own pair.
            Mediator.Instance.Register(o =>
            {
                ControlLayout.ForceLayout();
            }, ViewModelMessages.GridWasResized);

            Mediator.Instance.Register(o =>
            {
                // The payload must be a boxed bool for this cast.
                mesurmentsGrid.SetPointsVisibility((bool)o);
            }, ViewModelMessages.ShowTempLabels);

            // Centres the grid: with a parent width of 300 and a grid width of 90, x = parent.X +
            // 150 − 45 = parent.X + 105.
            ControlLayout.Children.Add(resizableGrid,
                Constraint.RelativeToParent(parent => parent.X + parent.Width / 2 - resizableGrid.Width / 2),
                Constraint.RelativeToParent(parent => parent.Y + parent.Height / 2 - resizableGrid.Height / 2));

            // Uses the same centring, shifted 15 up and 15 left of centre.
            ControlLayout.Children.Add(mesurmentsGrid,
                Constraint.RelativeToParent(parent => parent.X + parent.Width / 2 - mesurmentsGrid.Width / 2 - 15),
                Constraint.RelativeToParent(parent => parent.Y + parent.Height / 2 - mesurmentsGrid.Height / 2 - 15));
            


        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            if (BindingContext != null)
            {
                var model = BindingContext as GridOverImageRelativeLayoutBaseViewModel;
                model.ControlWidth = (int) width;
                model.ControlHeight = (int) height;
                // A ratio of 0 means none was restored, so the bound cell size is left alone.
                // Otherwise a ratio of 0.1 in a 400×300 control gives a cell of (int)(0.1 × 300) =
                // 30.
                if (model.GridToParentScale != 0)
                    model.GridCellSize = (int) (model.GridToParentScale*Math.Min(width, height));
            }
        }
    }
}
