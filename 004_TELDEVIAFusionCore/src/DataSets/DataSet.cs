/*
 * Holds a labelled list of points and raises DataSetChangedEvent when the label changes, when a
 * point is added through AddDataPoint, or when an added point changes its X, Y or Label. Each
 * point added that way forwards its own change event into the set's event. FindMinAndMax scans the
 * list for its bounds.
 */
using System;
using System.Collections.Generic;
using TELDEVIA.Fusion.Core.Interfaces;

namespace TELDEVIA.Fusion.Core.DataSets
{
    [Serializable]
    public class DataSet
    {
        private string _label;

        /// <summary>
        /// Public and directly writable; items added straight to this list raise no change event
        /// and their later changes are not forwarded.
        /// </summary>
        public List<DataSetPoint> Points = new List<DataSetPoint>();

        /// <summary>
        /// NonSerialized keeps subscribers out of the serialized data, so a deserialized set starts
        /// with no handlers.
        /// </summary>
        [field: NonSerialized]
        public event VoidHandler DataSetChangedEvent;

        private void OnDataSetChanged()
        {
            DataSetChangedEvent?.Invoke();
        }

        public string Label
        {
            get => _label;
            set
            {
                _label = value;
                OnDataSetChanged();
            }
        }

        public void AddDataPoint(DataSetPoint newPoint)
        {
            newPoint.PropertyChangedEvent += NewPoint_PropertyChangedEvent;
            Points.Add(newPoint);
            OnDataSetChanged();
        }

        private void NewPoint_PropertyChangedEvent()
        {
            OnDataSetChanged();
        }

        /// <summary>
        /// Seeds all four bounds from the first point, then widens them over every point. For (1,5)
        /// and (3,2) it gives xmin 1, xmax 3, ymin 2, ymax 5. An empty list makes Points[0] throw;
        /// the exception is caught, so the method returns false with all four outputs 0.
        /// </summary>
        public bool FindMinAndMax(out double xmin, out double xmax,out double ymin, out double ymax)
        {
            try
            {
                xmin = Points[0].X;
                xmax = Points[0].X;
                ymin = Points[0].Y;
                ymax = Points[0].Y;

                foreach (var point in Points)
                {
                    ymin = point.Y < ymin ? point.Y : ymin;
                    ymax = point.Y > ymax ? point.Y : ymax;
                    xmin = point.X < xmin ? point.X : xmin;
                    xmax = point.X > xmax ? point.X : xmax;
                }

                return true;
            }
            catch
            {
                // ignored
            }

            xmin = 0;
            xmax = 0;
            ymin = 0;
            ymax = 0;
            return false;
        }
    }
}
