using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Linq;
using Profiler.Tools;

namespace Profiler.Controls
{
    /// <summary>
    /// This class represents the minMax control of the DataLogForm. it has logic to track the 
    /// min max time and deltaTime of the displayed charts, and use a chat object to keep track
    /// of changes in the chart.
    /// </summary>
    public partial class MinMaxControl : UserControl
    {
        /// <summary>
        /// holds a group of annotations (all of the min/max controls) 
        /// allows easy handling of the Annotation concept. 
        /// </summary>
        private class AnnotationGroup
        {
            /// <summary>
            /// Must equal MAX_SERIES_COUNT, because callouts, labels and limits are all indexed by
            /// the same channel number.
            /// </summary>
            private const int IN_GROUP_COUNT = 8;
            // Defines an annotation collection. 
            public CalloutAnnotation[] aNminT =  new CalloutAnnotation[IN_GROUP_COUNT];      // Annotation line
            public CalloutAnnotation[] aNmaxT = new CalloutAnnotation[AnnotationGroup.IN_GROUP_COUNT];      // Annotation line
            public CalloutAnnotation[] aNminDt = new CalloutAnnotation[AnnotationGroup.IN_GROUP_COUNT];      // Annotation line
            public CalloutAnnotation[] aNmaxDt = new CalloutAnnotation[AnnotationGroup.IN_GROUP_COUNT];      // Annotation line

            // Define some external references to class level variable, so methods can assign to them. 
            private LocalDataPoint[] minT;      // Min T
            private LocalDataPoint[] maxT;      // Max T
            private LocalDataPoint[] minDt;     // Min dT
            private LocalDataPoint[] maxDt;	    // Max dT

            /// <summary>
            /// The group keeps the same array objects the control owns, not copies of their
            /// elements. The control replaces elements (minT[i] = new ...), and the group only sees
            /// those changes while both refer to one array. So these arrays must never be
            /// reassigned.
            /// </summary>
            public AnnotationGroup(LocalDataPoint[] aMin, LocalDataPoint[] aMax, LocalDataPoint[] aMinDt, LocalDataPoint[] aMaxDt)
            {
                minT = aMin;
                maxT = aMax;
                minDt = aMinDt;
                maxDt = aMaxDt;
            } // AnnotationGroup

            /// <summary>
            /// safe-creates all the annotations in the collection. 
            /// </summary>
            /// <param name="aCollection">
            /// The collection, all annotations will be added to.
            /// </param>
            public void init(AnnotationCollection aCollection)
            {
                // Suspending updates batches the 32 additions into a single redraw.
                aCollection.SuspendUpdates();
                // Clear removes every annotation in the chart's collection, not only those of this
                // group.
                aCollection.Clear();

                // Create the callout annotation using LineAnchorX/LineAnchorY properties 
                // to specify line length and horizontal orientation. 
                createSubgroup(aCollection, ref aNminT, "Min.");
	            createSubgroup(aCollection, ref aNmaxT, "Max.");
	            createSubgroup(aCollection, ref aNminDt, "Min.dT");
	            createSubgroup(aCollection, ref aNmaxDt, "Max.dT");

                aCollection.ResumeUpdates();
            } // init

            /// <summary>
            /// makes all the annotations visible.
            /// </summary>
            public void showAll()
            {
                foreach (var a in aNminT) {
                    a.Visible = true;
                }
                foreach (var a in aNmaxT) {
                    a.Visible = true;
                }
                foreach (var a in aNminDt) {
                    a.Visible = true;
                }
                foreach (var a in aNmaxDt) {
                    a.Visible = true;
                }
            } // showAll

            /// <summary>
            /// makes all the annotations invisible.
            /// </summary>
            public void hide()
            {
                foreach (var a in aNminT) {
                    a.Visible = false;
                }
                foreach (var a in aNmaxT) {
                    a.Visible = false;
                }
                foreach (var a in aNminDt) {
                    a.Visible = false;
                }
                foreach (var a in aNmaxDt) {
                    a.Visible = false;
                }
            } // hide

            /// <summary>
            /// updates all the annotations based on the dataseries.
            /// </summary>
            /// <param name="aSeries">
            /// The dataseries, all the annotations should be based on.
            /// </param>
            public void update(Series[] aSeries)
            {
                updateSubgroup(aSeries, ref aNminT, minT);
                updateSubgroup(aSeries, ref aNmaxT, maxT);
                updateSubgroup(aSeries, ref aNminDt, minDt);
                updateSubgroup(aSeries, ref aNmaxDt, maxDt);
            } // update

            /// <summary>
            /// internal wrapper to update a subgroup of the annotation group.
            /// </summary>
            /// <param name="aSeries">
            /// contains the series/dataseries the annotation subgroup should be based on. 
            /// </param>
            /// <param name="aAnnotation">
            /// the annotation subgroup to be updated.
            /// </param>
            /// <param name="aDataPoint">
            /// the data, the subgroup should reflect.
            /// </param>
            private void updateSubgroup(Series[] aSeries, ref CalloutAnnotation[] aAnnotation, LocalDataPoint[] aDataPoint)
            {
                for (int i = 0; i < aAnnotation.Count(); ++i) {
                    // A callout is shown only for an existing, enabled series that has a known
                    // extreme. A NaN value means no point to anchor to.
                    bool shouldBeVisible = i < aSeries.Count() && aSeries[i].Enabled && !Double.IsNaN(aDataPoint[i].value);
                    aAnnotation[i].Visible = shouldBeVisible;
                    if (shouldBeVisible) {
                        // The stored index must be valid for aSeries[i].Points. The limits are
                        // computed from CSeries[i], so chart1.Series[i] is assumed to hold the
                        // same points in the same order.
                        aAnnotation[i].AnchorDataPoint = aSeries[i].Points[aDataPoint[i].index];
                        // The callout text takes the color of the point it is anchored to.
                        aAnnotation[i].ForeColor = aAnnotation[i].AnchorDataPoint.Color;
                    }
                }
            } // updateSubgroup

            /// <summary>
            /// internal helperfunction to create an annotation subgroup.
            /// </summary>
            /// <param name="aCollection">
            /// the collection, the new annotations should be added to.
            /// </param>
            /// <param name="aAnnotation">
            /// the annotations that should be created.
            /// </param>
            /// <param name="aName">
            /// Name / string to be displayed by the annotation. 
            /// Same for all clones of the same group.
            /// </param>
            private void createSubgroup(AnnotationCollection aCollection,
                                        ref CalloutAnnotation[] aAnnotation,
                                        string aName)
            {
                for (int i = 0; i < aAnnotation.Count(); ++i) {
                    aAnnotation[i] = new CalloutAnnotation();
                    var a = aAnnotation[i];
                    
                    // New callouts start hidden; visibility is decided only by update or hide.
                    a.Visible = false; 
	                a.Text = aName; 
	                a.AllowMoving = false;
	                a.IsSizeAlwaysRelative = true;
	                a.SmartLabelStyle.Enabled = true;
	                a.SmartLabelStyle.IsOverlappedHidden = false;
	                a.SmartLabelStyle.IsMarkerOverlappingAllowed = false;
                    aCollection.Add(a);
                }
            } // createSubgroup

            /// <summary>
            /// marks an annotation. 
            /// </summary>
            /// <param name="aAnnotation">
            /// the annotation to be marked.
            /// </param>
            public void markAnnotation(Annotation aAnnotation)
            {
                if (aAnnotation == null) {
                    return;
                }

                aAnnotation.ResizeToContent();
                aAnnotation.LineColor = Color.Red;
                aAnnotation.BackColor = System.Drawing.Color.LightYellow;
                // Doubling here is undone only by the halving in unmarkAnnotation, so enter and
                // leave must stay paired. A second mark without an unmark would grow the callout
                // again.
                aAnnotation.Height = aAnnotation.Height * 2;
                aAnnotation.LineWidth = 1;
                aAnnotation.Font = new Font(aAnnotation.Font, FontStyle.Bold | FontStyle.Underline);
            } // markAnnotation

            /// <summary>
            /// unmarks an annotation.
            /// </summary>
            /// <param name="aAnnotation"></param>
            public void unmarkAnnotation(Annotation aAnnotation)
            {
                if (aAnnotation == null) {
                    return;
                }

                aAnnotation.LineColor = Color.Black;
                aAnnotation.BackColor = System.Drawing.Color.White;
                // Restores the height that markAnnotation doubled. Resizing to content comes last
                // here, so the callout fits the regular font again.
                aAnnotation.Height = aAnnotation.Height / 2;
                aAnnotation.Font = new Font(aAnnotation.Font, FontStyle.Regular);
                aAnnotation.LineWidth = 1;
                aAnnotation.ResizeToContent();
            } // unmarkAnnotation
        } // end of AnnotationGroup


        /// <summary>
        /// local class to keep track of values and indices of chart datapoints.
        /// </summary>
        private class LocalDataPoint
        {
            public int index;
            public double value; 
            public LocalDataPoint(int aIndex, double aValue) {
                index = aIndex;
                value = aValue;
            }
            /// <summary>
            /// A NaN value is the "no extreme yet" marker. Index 0 means nothing while the value is
            /// NaN.
            /// </summary>
            public LocalDataPoint() {
                reset();
            }
            public void reset()
            {
                index = 0;
                value = double.NaN;
            }
        } // end of LocalDataPoint

        private ToolTip toolTip1_ = new ToolTip();

        private Label[] channelLebels = new Label[MAX_SERIES_COUNT];
        private Label[] minTempLabels = new Label[MAX_SERIES_COUNT];
        private Label[] maxTempLabels = new Label[MAX_SERIES_COUNT];
        private Label[] mindTLabels = new Label[MAX_SERIES_COUNT];
        private Label[] maxdTLabels = new Label[MAX_SERIES_COUNT];

        private LocalDataPoint[] minT = new LocalDataPoint[MAX_SERIES_COUNT];
        private LocalDataPoint[] maxT = new LocalDataPoint[MAX_SERIES_COUNT];
        private LocalDataPoint[] minDt = new LocalDataPoint[MAX_SERIES_COUNT];
        private LocalDataPoint[] maxDt = new LocalDataPoint[MAX_SERIES_COUNT];

        /// <summary>
        /// Maps each value label to the callout it highlights on hover.
        /// </summary>
        private Hashtable collectionMap = new Hashtable();

        private const int MAX_SERIES_COUNT = 8;

        AnnotationGroup annotationGroup;

        private const string TEMPERATURE_DISPLAY_FORMAT = "0.0";
        private ChartControl chartControl_;
        private Tools.Temperature.Unit temperatureUnit_;
        private const string UNKNOWN_VALUE_TXT = "-.-";

        /// <summary>
        /// constructor, set up internal lists and class variables. 
        /// </summary>
        public MinMaxControl()
        {
            InitializeComponent();

            channelLebels[0] = Label011;
            channelLebels[1] = Label012;
            channelLebels[2] = Label013;
            channelLebels[3] = Label014;
            channelLebels[4] = Label015;
            channelLebels[5] = Label016;
            channelLebels[6] = Label017;
            channelLebels[7] = Label018;
            minTempLabels[0] = label001;
            minTempLabels[1] = label002;
            minTempLabels[2] = label003;
            minTempLabels[3] = label004;
            minTempLabels[4] = label005;
            minTempLabels[5] = label006;
            minTempLabels[6] = label007;
            minTempLabels[7] = label008;
            maxTempLabels[0] = label101;
            maxTempLabels[1] = label102;
            maxTempLabels[2] = label103;
            maxTempLabels[3] = label104;
            maxTempLabels[4] = label105;
            maxTempLabels[5] = label106;
            maxTempLabels[6] = label107;
            maxTempLabels[7] = label108;
            mindTLabels[0] = label201;
            mindTLabels[1] = label202;
            mindTLabels[2] = label203;
            mindTLabels[3] = label204;
            mindTLabels[4] = label205;
            mindTLabels[5] = label206;
            mindTLabels[6] = label207;
            mindTLabels[7] = label208;
            maxdTLabels[0] = label301;
            maxdTLabels[1] = label302;
            maxdTLabels[2] = label303;
            maxdTLabels[3] = label304;
            maxdTLabels[4] = label305;
            maxdTLabels[5] = label306;
            maxdTLabels[6] = label307;
            maxdTLabels[7] = label308;

            // since the point indexes are references of class LocalDataPoint, 
            // and we need depending lists ( respectively the annotations), 
            // we initialize this special class here.
            annotationGroup = new AnnotationGroup(minT, maxT, minDt, maxDt);

            // Min/Max lists must be initialized.
            for (int i = 0; i < minT.Count(); ++i)
            {
                minT[i] = new LocalDataPoint();
                // The annotation slots are still null here, because init has not run yet. Until a
                // chart is assigned, hovering a label yields null, and markAnnotation ignores
                // null.
                collectionMap.Add(minTempLabels[i], annotationGroup.aNminT[i]);
            }
            for (int i = 0; i < maxT.Count(); ++i)
            {
                maxT[i] = new LocalDataPoint();
                collectionMap.Add(maxTempLabels[i], annotationGroup.aNmaxT[i]);
            }
            for (int i = 0; i < minDt.Count(); ++i)
            {
                minDt[i] = new LocalDataPoint();
                collectionMap.Add(mindTLabels[i], annotationGroup.aNminDt[i]);
            }
            for (int i = 0; i < maxDt.Count(); ++i)
            {
                maxDt[i] = new LocalDataPoint();
                collectionMap.Add(maxdTLabels[i], annotationGroup.aNmaxDt[i]);
            }

            initToolTip();

            // No chart is assigned yet, so the limits stay NaN and the value labels keep their
            // designer text. Only the column headers are set here.
            updateLimits();
            updateTemperatureUnit();
        } // constructor

        /// <summary>
        /// sets up the tooltip, which shows info about annotation visibility.
        /// </summary>
        private void initToolTip()
        {
            toolTip1_.SetToolTip(checkBox1, "Show / hide the markers on the chart");
        } // initToolTip

        /// <summary>
        /// creates a mapping between the labels of the control and the annotations on the chart.
        /// </summary>
        private void updateCollectionMap()
        {
            // Hashtable.Add throws on a duplicate key, so the map must be emptied before every
            // rebuild.
            collectionMap.Clear();
            
            for (int i = 0; i < minTempLabels.Count(); ++i) {
                collectionMap.Add(minTempLabels[i], annotationGroup.aNminT[i]);
            }
            for (int i = 0; i < maxTempLabels.Count(); ++i) {
                collectionMap.Add(maxTempLabels[i], annotationGroup.aNmaxT[i]);
            }
            for (int i = 0; i < mindTLabels.Count(); ++i) {
                collectionMap.Add(mindTLabels[i], annotationGroup.aNminDt[i]);
            }
            for (int i = 0; i < maxdTLabels.Count(); ++i) {
                collectionMap.Add(maxdTLabels[i], annotationGroup.aNmaxDt[i]);
            }
        } // updateCollectionMap

        /// <summary>
        /// assigns/connects the MinMaxControl to the ChartControl.
        /// also makes sure, that the channel labels reflect their counterpart on the chart.
        /// </summary>
        /// <param name="aChartControl">
        /// the chart, this instance should operate on.
        /// </param>
        public void assignChart(ChartControl aChartControl)
        {
            // do nothing if we are already assigned. 
            if (aChartControl == chartControl_) {
                return;
            }

            // unassign old, if we are already assigned to a different object. 
            if (chartControl_ != null)
            {
                // Unsubscribing keeps the old chart from driving this control. Its callouts remain
                // in that chart's collection.
                chartControl_.onDataChanged -= chartControl__onDataChanged;
                chartControl_.onAllDataChanged -= chartControl__onAllDataChanged;
                
                // no annotation stuff here any more. keep collection intact...
            } // if chartControl_ != null

            // assign and hookup / register new.
            chartControl_ = aChartControl;

            // sync the displayed lables, with those of the chartControl.
            if (chartControl_.getSeriesCount() >= channelLebels.Count()) {
                Int32 index = 0;
                foreach (Label label in channelLebels) {
                    label.ForeColor = chartControl_.getSeriesColor(index);
                    label.Text = chartControl_.CSeries[index].LegendText;
                    index++;
                }
            }

            // Init runs before the handlers are subscribed and before updateAll, so the map and
            // the limits refer to the freshly created callouts.
            annotationGroup.init(chartControl_.chart1.Annotations);

            chartControl_.onDataChanged += chartControl__onDataChanged;
            chartControl_.onAllDataChanged += chartControl__onAllDataChanged;

            // Brings limits, labels, hover map and callouts in line with the newly assigned chart.
            updateAll();
        } // assignChart

        /// <summary>
        /// handles the notification from chart being updated.
        /// </summary>
        private void chartControl__onAllDataChanged(object sender, EventArgs e)
        {
            // A full data change needs a complete recompute, not the incremental check used for
            // single points.
            updateAll();
        } // chartControl__onAllDataChanged

        /// <summary>
        /// wrapper for updating all subelements of minmax control.
        /// </summary>
        private void updateAll()
        {
            updateLimits();
            updateLabels();
            // Must run after annotationGroup.init: init puts new CalloutAnnotation objects into
            // the group's arrays, and the hover map would otherwise still point at the old ones,
            // or at null.
            updateCollectionMap();
            updateAnnotation();
        } // updateAll

        /// <summary>
        /// handles notification from chart, that the data (not just display conditions) has changed.
        /// </summary>
        private void chartControl__onDataChanged(object sender, ChartControl.DataChangedEventArgs e)
        {
            // All channels share series 0's first X value as the time origin.
            DateTime baseTime = DateTime.FromOADate(chartControl_.CSeries[0].Points[0].XValue);
            TimeSpan span = DateTime.FromOADate(e.time_.ToOADate()) - baseTime;
            // This is the number of whole seconds since the first point, truncated: 90.7 s gives
            // index 90. It maps to a point index only when the points are one second apart.
            int xIndex = (int)(span.TotalSeconds);

            updateMinMax(xIndex);

            updateLabels();
            updateAnnotation();
        } // chartControl__onDataChanged 

        /// <summary>
        /// sets the temperaturd unit ( Celsius/Fahrenheit) for the minmax control.
        /// </summary>
        /// <param name="aUnit">
        /// the unit to be used from now on.
        /// </param>
        public void setTemperatureUnit(Tools.Temperature.Unit aUnit)
        {
            // An unchanged unit skips the recompute and the redraw.
            if (aUnit != temperatureUnit_)
            {
                temperatureUnit_ = aUnit;
                updateLimits();
                updateTemperatureUnit();
                updateAnnotation();
            }
        } // setTemperatureUnit

        /// <summary>
        /// helper to update the units in the labels.
        /// </summary>
        private void updateTemperatureUnit()
        {
            switch (temperatureUnit_)
            {
                case Tools.Temperature.Unit.Celsius:
                    label1.Text = "min.T.[°C]:";
                    label2.Text = "max.T.[°C]:";
                    label3.Text = "min.dT.:";
                    label4.Text = "max.dT.:";
                    break;
                case Tools.Temperature.Unit.Fahrenheit:
                    label1.Text = "min.T.[°F]:";
                    label2.Text = "max.T.[°F]:";
                    label3.Text = "min.dT.:";
                    label4.Text = "max.dT.:";
                    break;
            }

            // The header texts and the values are redrawn together, so they never show different
            // units.
            updateLabels();
        } // updateTemperatureUnit

        /// <summary>
        /// helper to get the delta between the current value and the one two points before.
        /// used to calculate the gradient. 
        /// </summary>
        /// <param name="aDataCollection">
        /// the colection of dataPoints that we get the points from.
        /// </param>
        /// <param name="aTimeIndex">
        /// the index for the "current" dataPoint
        /// </param>
        /// <returns></returns>
        private double calcDt(DataPointCollection aDataCollection, int aTimeIndex)
        {
            // The rate is the change over two samples divided by two. For example, 20.0 at i-2 and
            // 23.0 at i gives 1.5 per sample.
            const int offset = 2;

            // Indexes 0 and 1 have no point two samples back, so they yield NaN and never count as
            // a rate extreme.
            if (aTimeIndex < offset) {
                return Double.NaN;
            }
            double res;

            DataPoint y = aDataCollection[aTimeIndex];
            DataPoint yP = aDataCollection[aTimeIndex - offset];
            // A gap at either end makes the rate undefined rather than taking a step to or from an
            // empty value.
            if (y.IsEmpty || yP.IsEmpty) {
                res = Double.NaN;
            } else {
                res = y.YValues[0] - yP.YValues[0];
                res = res / offset;
            }

            return res;
        } // calcDt

        /// <summary>
        /// helper function to find the min and max deltaTime in a datapoint collection.
        /// </summary>
        /// <param name="aDataCollection">
        /// the collection we should find the min. and max. values in. 
        /// </param>
        /// <param name="aMin">
        /// the resulting min.
        /// </param>
        /// <param name="aMax">
        /// the resulting max.
        /// </param>
        private void findMinMaxDt(DataPointCollection aDataCollection, ref LocalDataPoint aMin, ref LocalDataPoint aMax)
        {
            // Resetting mutates the objects currently in the arrays. If the series has no valid
            // rate, both stay NaN.
            aMin.reset();
            aMax.reset();

            // Rates are recomputed over the whole series on every full update, so the cost grows
            // with the series length.
            for (int index = 0; index < aDataCollection.Count(); ++index) {
                double value = calcDt(aDataCollection, index);
                if (Double.IsNaN(value)) {
                    continue;
                }

                // The first non-NaN rate sets both the minimum and the maximum; later ones replace
                // them only when strictly beyond. On ties, the earliest index is kept.
                if (Double.IsNaN(aMax.value) || value > aMax.value) {
                    aMax = new LocalDataPoint(index, value);
                }
                if (Double.IsNaN(aMin.value) || value < aMin.value) {
                    aMin = new LocalDataPoint(index, value);
                }
            }
        } // findMinMaxDt

        /// <summary>
        /// sets all limits to NaN.
        /// </summary>
        private void resetLimits()
        {
            for (int i = 0; i < channelLebels.Count(); ++i) {
                // Resets in place, so the objects shared with the annotation group stay the same.
                minT[i].reset();
                maxT[i].reset();
                minDt[i].reset();
                maxDt[i].reset();
            }
        } // resetLimits

        /// <summary>
        /// updates all the Limits in the min max control. 
        /// will reset the limits if there are no matching series on the chart!
        /// </summary>
        private void updateLimits()
        {
            if (chartControl_ == null) {
                return;
            }

            // With fewer than eight series on the chart, nothing is recomputed and the previous
            // limits stay as they are.
            if (chartControl_.getSeriesCount() >= channelLebels.Count()) {
                resetLimits();

                for (int i = 0; i < channelLebels.Count(); ++i) {
                    Series aSeries = chartControl_.CSeries[i];

                    if (aSeries.Points.Count() > 0) {
                        // Minimum and maximum compare the first Y value. On repeated values,
                        // IndexOf returns the first matching point.
                        DataPoint minPoint = aSeries.Points.FindMinByValue();
                        if (minPoint != null) {
                            minT[i] = new LocalDataPoint(aSeries.Points.IndexOf(minPoint), minPoint.YValues[0]);
                        }
                        DataPoint maxPoint = aSeries.Points.FindMaxByValue();
                        if (maxPoint != null) {
                            maxT[i] = new LocalDataPoint(aSeries.Points.IndexOf(maxPoint), maxPoint.YValues[0]);
                        }

                        // Passing array elements by ref lets findMinMaxDt store a new
                        // LocalDataPoint straight into minDt[i]/maxDt[i]. This keeps the group's
                        // shared arrays current.
                        findMinMaxDt(aSeries.Points, ref minDt[i], ref maxDt[i]);
                    }
                    else {
                        // An empty series clears its row to "-.-" and hides its callouts.
                        minT[i].reset();
                        maxT[i].reset();
                        minDt[i].reset();
                        maxDt[i].reset();
                    }
                }
            }
        } // updateLimits

        /// <summary>
        /// helper function to calculate the t@p time from a datapoint.
        /// applies the tatalgorithm to the point and adds the value,
        /// to the aTime variable.
        /// </summary>
        /// <param name="aTime">
        /// the accumulating var, where the time should be added to.
        /// </param>
        /// <param name="aTemperature">
        /// the temp for the current sample.
        /// </param>
        /// <param name="aRefTemperature">
        /// the reference temp, the comparison is based on.
        /// </param>
        private void calcTatPoint(ref double aTime, double aTemperature, double aRefTemperature)
        {
            double samplingRate = 1.0;
            // Each sample at or above the reference adds one sampling interval. For example,
            // samples 180, 185, 179 with reference 183 add 1.0.
            if (aTemperature >= aRefTemperature) {
                aTime = aTime + samplingRate;
            }
        } // calttPoint

        /// <summary>
        /// based on the incoming info, update the local minMax values.
        /// </summary>
        /// <param name="aTimeIndex"></param>
        private void updateMinMax(int aTimeIndex)
        {
            if (chartControl_ == null) {
                return;
            }

            if (chartControl_.getSeriesCount() >= MAX_SERIES_COUNT) {
                for (int i = 0; i < MAX_SERIES_COUNT; ++i) {
                    Series aSeries = chartControl_.CSeries[i];

                    // Events for a time before the first point give a negative index, and events
                    // past the last loaded point give an index out of range. Both are skipped.
                    if (aSeries.Points.Count() <= aTimeIndex || aTimeIndex < 0) {
                        continue;
                    }

                    DataPoint point = aSeries.Points[aTimeIndex];
                    
                    // Empty points are gaps and never become extremes.
                    if (point.IsEmpty) {
                        continue;
                    }

                    // calculate values to use
                    double valueT = point.YValues[0];
                    // This can be NaN for the first two samples or next to a gap. NaN then fails
                    // every comparison below unless the stored limit is itself NaN.
                    double valueDt = calcDt(aSeries.Points, aTimeIndex);

                    // modify temp limits if it is extreme.
                    if (Double.IsNaN(minT[i].value) || valueT < minT[i].value) {
                        minT[i] = new LocalDataPoint(aTimeIndex, valueT);
                    }
                    if (Double.IsNaN(maxT[i].value) || valueT > maxT[i].value) {
                        maxT[i] = new LocalDataPoint(aTimeIndex, valueT);
                    }

                    // modufy dt limits if dt is extreme.
                    if (Double.IsNaN(minDt[i].value) || valueDt < minDt[i].value) {
                        minDt[i] = new LocalDataPoint(aTimeIndex, valueDt);
                    }
                    if (Double.IsNaN(maxDt[i].value) || valueDt > maxDt[i].value) {
                        maxDt[i] = new LocalDataPoint(aTimeIndex, valueDt);
                    }
                } // for
            } // if
        } // updateMinMax

        /// <summary>
        /// simple wrapper to call update on the labels that display the limits of the current series.
        /// </summary>
        private void updateLabels()
        {
            if (chartControl_ == null) {
                return;
            }

            if (chartControl_.getSeriesCount() >= channelLebels.Count()) {
                for (int i = 0; i < channelLebels.Count(); ++i) {

                    bool fConversionFlag = temperatureUnit_ == Tools.Temperature.Unit.Fahrenheit;
                    double minTValue = fConversionFlag ? Tools.Temperature.convertToFahrenheit(minT[i].value) : minT[i].value;
                    double maxTValue = fConversionFlag ? Tools.Temperature.convertToFahrenheit(maxT[i].value) : maxT[i].value;
                    // Rates are temperature differences, so they go through
                    // convertDiffToFahrenheit rather than the absolute conversion. Stored values
                    // stay in the chart's unit, and conversion happens only for display.
                    double mindTValue = fConversionFlag ? Tools.Temperature.convertDiffToFahrenheit(minDt[i].value) : minDt[i].value;
                    double maxdTValue = fConversionFlag ? Tools.Temperature.convertDiffToFahrenheit(maxDt[i].value) : maxDt[i].value;


                    // in case a value is not a number, indicate it with dots: 
                    minTempLabels[i].Text = Double.IsNaN(minTValue) ? UNKNOWN_VALUE_TXT : minTValue.ToString(TEMPERATURE_DISPLAY_FORMAT);
                    maxTempLabels[i].Text = Double.IsNaN(maxTValue) ? UNKNOWN_VALUE_TXT : maxTValue.ToString(TEMPERATURE_DISPLAY_FORMAT);
                    mindTLabels[i].Text = Double.IsNaN(mindTValue) ? UNKNOWN_VALUE_TXT : mindTValue.ToString(TEMPERATURE_DISPLAY_FORMAT);
                    maxdTLabels[i].Text = Double.IsNaN(maxdTValue) ? UNKNOWN_VALUE_TXT : maxdTValue.ToString(TEMPERATURE_DISPLAY_FORMAT);
                }
            }
        } // updateLabels

        /// <summary>
        /// wrapper for simple call to show the annotations on the chart.
        /// </summary>
        private void showAnnotation()
        {
            if (chartControl_ == null) {
                return;
            }

            // All chart series are passed, and only the first eight are read.
            annotationGroup.update(chartControl_.chart1.Series.ToArray());
        } // showAnnotation

        /// <summary>
        /// wrapper for simple call to hide the annotations on the chart.
        /// </summary>
        private void hideAnnotation()
        {
            // The callouts are created only when a chart is assigned.
            if (chartControl_ == null) {
                return;
            }

            annotationGroup.hide();
        } // hideAnnotation

        /// <summary>
        /// helper function to decide if annotations should be shown or not, based on the checkbox state.
        /// </summary>
        private void updateAnnotation()
        {
            // The checkbox alone decides visibility. Hiding keeps the callouts in the collection,
            // so showing only re-anchors them.
            if (checkBox1.Checked) {
                showAnnotation();
            }
            else {
                hideAnnotation();
            }
        } // updateAnnotation

        /// <summary>
        /// handles notification from the ui checkbox, that the data has changed.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            updateAnnotation();
        } // checkBox1_CheckedChanged

        /// <summary>
        /// handles notification, that the mouse is hovering on a ui element
        /// that belongs to an annotation.
        /// </summary>
        /// <param name="sender">
        /// the ui element, the mouse is over.
        /// </param>
        private void labelxxx_MouseEnter(object sender, EventArgs e)
        {
            annotationGroup.markAnnotation(senderToAnnotation(sender));
        } // labelxxx_MouseEnter

        /// <summary>
        /// handles notification, that the mouse is leaving the hovered ui element,
        /// that belongs to an annotation.
        /// </summary>
        /// <param name="sender">
        /// the ui element, the mouse left. 
        /// </param>
        private void labelxxx_MouseLeave(object sender, EventArgs e)
        {
            annotationGroup.unmarkAnnotation(senderToAnnotation(sender));
        } // labelxxx_MouseLeave

        /// <summary>
        /// helper function to return the annotation, belong to the given ui element.
        /// </summary>
        /// <param name="sender">
        /// the uielement, we want to get the annotation from.
        /// </param>
        private Annotation senderToAnnotation(Object sender)
        {
            try {
                // The indexer returns null for a label that is not mapped. The catch turns a
                // sender that is not a Label into null.
                return (Annotation)collectionMap[(Label)sender];
            }
            catch  {
                return null;
            }   
        } // senderToAnnotation
    } // end of MinMaxControl
} // end of Profiler.Controls
