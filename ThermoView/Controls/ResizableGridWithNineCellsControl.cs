using System;
using Xamarin.Forms;

namespace ThermoView.Controls
{
    /// <summary>
    /// The 3×3 grid of measurement points over the photo, bound to a grid view model: the cell size,
    /// the points' positions (two-way) and each point's ImageRCActive / ImageRCVisible state.
    /// </summary>
    public class ResizableGridWithNineCellsControl : ResizableGrid
    {
        public ResizableGridWithNineCellsControl()
        {
            this.SetBinding(CellSizeProperty, "GridCellSize");
            SetBinding(ChildrenPositionsProperty, new Binding("ChildrenPositions", BindingMode.TwoWay));

            for (var row = 0; row < 3; row++)
            {
                RowDefinitions.Add(new RowDefinition { Height = CellSize });
                ColumnDefinitions.Add(new ColumnDefinition { Width = CellSize });
                for (var column = 0; column < 3; column++)
                {
                    var point = new TemperatureMeasurementPoint();
                    // Bound first, so the animation flag is set before IsTemperatureActive reads it.
                    point.SetBinding(TemperatureMeasurementPoint.IsAnimationEnabledProperty, "AnimationEnabled");
                    point.SetBinding(TemperatureMeasurementPoint.IsTemperatureActiveProperty, "Image" + row + column + "Active");
                    point.SetBinding(TemperatureMeasurementPoint.IsEnabledProperty, "Image" + row + column + "Visible");
                    Children.Add(point, column, row);
                }
            }
        }

        /// <summary>
        /// Where the grid lies in the layout that holds its GridOverImageRelativeLayoutControl.
        /// </summary>
        public double TopLeftPointX => OffsetInHolder(e => e.X);
        public double TopLeftPointY => OffsetInHolder(e => e.Y);
        public double GridWidth => Width;
        public double GridHeight => Height;

        private double OffsetInHolder(Func<VisualElement, double> coordinate)
        {
            double offset = 0;
            for (var element = this as Element; element is VisualElement; element = element.Parent)
            {
                offset += coordinate((VisualElement)element);
                if (element is GridOverImageRelativeLayoutControl)
                    break;
            }
            return offset;
        }
    }
}
