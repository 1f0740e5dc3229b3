// Stand-in for System.Windows.Forms.DataVisualization.Charting (Mono ships only an empty shell of
// it, and no registry serves it): the chart classes and members that Profiler calls. It keeps the
// series, points and annotations and finds the min / max points; it stands in for a renderer, so it
// paints nothing, and its drawing-only members keep their values and do no more.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control
    {
        public SeriesCollection Series { get; } = new SeriesCollection();
        public AnnotationCollection Annotations { get; } = new AnnotationCollection();
    }

    public class SeriesCollection : Collection<Series>
    {
    }

    public class Series
    {
        public Series(string aName)
        {
            Name = aName;
            Points = new DataPointCollection(this);
        }

        public string Name { get; set; }
        public string LegendText { get; set; } = "";
        public Color Color { get; set; }
        public bool Enabled { get; set; } = true;
        public DataPointCollection Points { get; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series series_;

        internal DataPointCollection(Series aSeries)
        {
            series_ = aSeries;
        }

        /// <summary>
        /// A DateTime X value is stored as its OLE automation date, as the chart's X values are.
        /// </summary>
        public int AddXY(object aXValue, params object[] aYValues)
        {
            Add(new DataPoint(toDouble(aXValue), aYValues.Select(toDouble).ToArray()));
            return Count - 1;
        }

        /// <summary>
        /// The point with the smallest first Y value, the first one on ties; empty points are skipped.
        /// </summary>
        public DataPoint FindMinByValue()
        {
            return findByValue(-1);
        }

        /// <summary>
        /// The point with the largest first Y value, the first one on ties; empty points are skipped.
        /// </summary>
        public DataPoint FindMaxByValue()
        {
            return findByValue(1);
        }

        protected override void InsertItem(int aIndex, DataPoint aItem)
        {
            aItem.series_ = series_;
            base.InsertItem(aIndex, aItem);
        }

        private DataPoint findByValue(int aSign)
        {
            DataPoint found = null;
            foreach (DataPoint point in this)
            {
                if (!point.IsEmpty && (found == null || aSign * point.YValues[0].CompareTo(found.YValues[0]) > 0))
                    found = point;
            }
            return found;
        }

        private static double toDouble(object aValue)
        {
            return (aValue is DateTime) ? ((DateTime)aValue).ToOADate() : Convert.ToDouble(aValue);
        }
    }

    public class DataPoint
    {
        internal Series series_;
        private Color color_ = Color.Empty;

        public DataPoint(double aXValue, double[] aYValues)
        {
            XValue = aXValue;
            YValues = aYValues;
        }

        public double XValue { get; set; }
        public double[] YValues { get; set; }
        public bool IsEmpty { get; set; }

        /// <summary>
        /// The series' colour unless the point has its own.
        /// </summary>
        public Color Color
        {
            get { return (color_.IsEmpty && series_ != null) ? series_.Color : color_; }
            set { color_ = value; }
        }
    }

    public class AnnotationCollection : Collection<Annotation>
    {
        public void SuspendUpdates()
        {
        }

        public void ResumeUpdates()
        {
        }
    }

    public class AnnotationSmartLabelStyle
    {
        public bool Enabled { get; set; }
        public bool IsOverlappedHidden { get; set; }
        public bool IsMarkerOverlappingAllowed { get; set; }
    }

    public abstract class Annotation
    {
        public bool Visible { get; set; } = true;
        public bool AllowMoving { get; set; }
        public bool IsSizeAlwaysRelative { get; set; } = true;
        public DataPoint AnchorDataPoint { get; set; }
        public Color ForeColor { get; set; } = Color.Black;
        public Color LineColor { get; set; } = Color.Black;
        public Color BackColor { get; set; } = Color.Empty;
        public int LineWidth { get; set; } = 1;
        public double Height { get; set; } = Double.NaN;
        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 8F);
        public AnnotationSmartLabelStyle SmartLabelStyle { get; } = new AnnotationSmartLabelStyle();

        public void ResizeToContent()
        {
        }
    }

    public class CalloutAnnotation : Annotation
    {
        public string Text { get; set; }
    }
}
