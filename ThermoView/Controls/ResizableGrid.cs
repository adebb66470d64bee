/*
 * A Grid whose rows and columns all share one square cell size, and which publishes the scaled
 * position of each child through a two-way bindable list. Setting CellSize resizes every row and
 * column, then recomputes the positions. Each layout pass also recomputes them and broadcasts
 * GridWasResized through the Mediator, so listeners can re-run their own layout.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace ThermoView.Controls
{
    public class ResizableGrid : Grid
    {
        /// <summary>
        /// The changed handler runs on a change of value, so the default of 30 reaches the row and
        /// column definitions only once CellSize is set to something else.
        /// </summary>
        public static readonly BindableProperty CellSizeProperty =
            BindableProperty.Create("CellSize", typeof(int), typeof(ResizableGrid), 30,
                BindingMode.OneWay, propertyChanged: HandleCellSizePropertyChanged);

        public static readonly BindableProperty ChildrenPositionsProperty =
            BindableProperty.Create("ChildrenPositions", typeof(List<Tuple<double, double>>), typeof(ResizableGrid), null, BindingMode.TwoWay);


        public List<Tuple<double, double>> ChildrenPositions
        {
            get { return (List<Tuple<double, double>>)GetValue(ChildrenPositionsProperty); }
            // Only GetCellCenters writes the list, and the TwoWay mode carries it out to the bound
            // source.
            private set { SetValue(ChildrenPositionsProperty, value); }
        }

        private static void HandleCellSizePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var grid = (ResizableGrid) bindable;

            grid.ChangeCellsSize((int) newValue);

            grid.GetCellCenters();

        }

        private void ChangeCellsSize(int size)
        {
            foreach (var row in RowDefinitions)
                row.Height = size;

            foreach (var column in ColumnDefinitions)
                column.Width = size;
        }

        private void GetCellCenters()
        {
            var results = new List<Tuple<double, double>>();
            foreach (var child in Children)
            {
                // Records each child's X and Y, its layout origin and not its centre, times the
                // grid's own Scale. For example, X 60 at Scale 1.5 gives 90.
                results.Add(new Tuple<double, double>(child.X * Scale, child.Y * Scale));
            }
            // A new list is built on each call, so the property change is raised even when the
            // values match the old ones.
            ChildrenPositions = results;
        }

        public int CellSize
        {
            get { return (int) GetValue(CellSizeProperty); }
            set { SetValue(CellSizeProperty, value); }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            GetCellCenters();
            // The payload is null, because the listener only forces its layout and reads nothing
            // from it.
            Mediator.Instance.NotifyColleagues(ViewModelMessages.GridWasResized, null);
        }
    }
}
