// Stand-in for ZedGraph (not served by any registry here), written for MAESTROportal.
// Own code written from GraphMaker's calls: only the members GraphMaker uses exist.
// This file holds the plain settings and data types; GraphPane.cs draws them.

using System;
using System.Collections.Generic;
using System.Drawing;

namespace ZedGraph
{
    public enum AxisType
    {
        Linear,
        Date
    }

    public enum AlignH
    {
        Center
    }

    public enum SymbolType
    {
        Diamond
    }

    // A date as an OLE Automation date (days since 1899-12-30), as ZedGraph keeps it.
    public struct XDate
    {
        private readonly double oaDate;

        public XDate(DateTime dateTime)
        {
            oaDate = dateTime.ToOADate();
        }

        public static implicit operator double(XDate xDate)
        {
            return xDate.oaDate;
        }
    }

    public interface IPointListEdit
    {
        void Add(double x, double y);

        void Clear();
    }

    public class PointPairList : IPointListEdit
    {
        internal readonly List<double> X = new List<double>();
        internal readonly List<double> Y = new List<double>();

        public void Add(double x, double y)
        {
            X.Add(x);
            Y.Add(y);
        }

        public void Clear()
        {
            X.Clear();
            Y.Clear();
        }
    }

    public class Line
    {
        public float Width { get; set; } = 1;
    }

    public class LineItem
    {
        internal readonly string Label;
        internal readonly Color Color = Color.Red;
        internal readonly bool HasSymbol;

        public LineItem(string label)
        {
            Label = label ?? "";
            Points = new PointPairList();
        }

        internal LineItem(string label, PointPairList points, Color color, SymbolType symbolType)
        {
            Label = label ?? "";
            Points = points ?? new PointPairList();
            Color = color;
            HasSymbol = symbolType == SymbolType.Diamond;
        }

        public Line Line { get; } = new Line();

        public int YAxisIndex { get; set; }

        public PointPairList Points { get; }
    }

    public class CurveList
    {
        internal readonly List<LineItem> Items = new List<LineItem>();

        // The curve with this label, or null.
        public LineItem this[string label]
        {
            get { return Items.Find(c => c.Label == label); }
        }

        public void Clear()
        {
            Items.Clear();
        }
    }

    public class FontSpec
    {
        internal FontSpec(float size)
        {
            Size = size;
        }

        public float Size { get; set; }

        public float Angle { get; set; }
    }

    public class GapLabel
    {
        internal GapLabel(string text, float size)
        {
            Text = text;
            FontSpec = new FontSpec(size);
        }

        public string Text { get; set; }

        public FontSpec FontSpec { get; }
    }

    public class Legend
    {
        public bool IsVisible { get; set; } = true;
    }

    public class Grid
    {
        public bool IsVisible { get; set; }

        public Color Color { get; set; } = Color.Black;

        public float DashOff { get; set; } = 5;
    }

    public class Tic
    {
        public bool IsOpposite { get; set; } = true;
    }

    public class Scale
    {
        private double min;
        private double max;

        // Setting Min or Max turns the automatic range off, as in ZedGraph.
        public double Min
        {
            get { return min; }
            set { min = value; MinAuto = false; }
        }

        public double Max
        {
            get { return max; }
            set { max = value; MaxAuto = false; }
        }

        public bool MinAuto { get; set; } = true;

        public bool MaxAuto { get; set; } = true;

        // Kept but not used: the date axis picks its own steps so a few labels fit.
        public double MajorStep { get; set; }

        public bool MinorStepAuto { get; set; } = true;

        public string Format { get; set; }

        public AlignH AlignH { get; set; }

        public FontSpec FontSpec { get; } = new FontSpec(12);
    }

    public class Axis
    {
        internal Axis(string title, bool isVisible)
        {
            Title = new GapLabel(title, 12);
            IsVisible = isVisible;
        }

        // The X axis is always drawn as dates, the Y axes as numbers.
        public AxisType Type { get; set; }

        public bool IsVisible { get; set; }

        public float AxisGap { get; set; }

        public GapLabel Title { get; }

        public Scale Scale { get; } = new Scale();

        public Grid MajorGrid { get; } = new Grid();

        public Grid MinorGrid { get; } = new Grid();

        public Tic MajorTic { get; } = new Tic();

        public Tic MinorTic { get; } = new Tic();
    }

    // No window: GraphMaker only uses its pane, from a non-UI thread.
    public class ZedGraphControl
    {
        public GraphPane GraphPane { get; } = new GraphPane();

        public void Refresh()
        {
        }

        public void Invalidate()
        {
        }
    }
}
