/*
 * A serializable point with X, Y and a label. Every setter stores its value and then raises
 * PropertyChangedEvent, even when the value is unchanged; DataSet relies on this to report its own
 * changes.
 */
using System;
using TELDEVIA.Fusion.Core.Interfaces;

namespace TELDEVIA.Fusion.Core.DataSets
{
    [Serializable]
    public class DataSetPoint
    {
        private double _x;
        private double _y;
        private string _label;

        [field: NonSerialized]
        public event VoidHandler PropertyChangedEvent;

        private void OnPropertyChanged()
        {
            PropertyChangedEvent?.Invoke();
        }

        /// <summary>
        /// Leaves X and Y at 0 and Label null, unlike the two-argument constructor, which sets an
        /// empty label.
        /// </summary>
        public DataSetPoint()
        {
            
        }

        /// <summary>
        /// Setting through the properties raises the event, but a new instance has no subscribers
        /// yet.
        /// </summary>
        public DataSetPoint(double x, double y, string label)
        {
            X = x;
            Y = y;
            Label = label;
        }

        public DataSetPoint(double x, double y)
        {
            X = x;
            Y = y;
            Label = string.Empty;
        }

        public double X
        {
            get => _x;
            set
            {
                _x = value;
                OnPropertyChanged();
            }
        }

        public double Y
        {
            get => _y;
            set
            {
                _y = value;
                OnPropertyChanged();
            }
        }

        public string Label
        {
            get => _label;
            set
            {
                _label = value;
                OnPropertyChanged();
            }
        }
    }
}
