// Stand-in for the Graph Maker plug-in (WMG_*): the line graph keeps its series and axis; nothing is drawn.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class WMG_Axis_Graph : MonoBehaviour
{
    public WMG_Axis yAxis = new WMG_Axis();
    public List<WMG_Series> lineSeries = new List<WMG_Series>();

    public WMG_Series addSeries()
    {
        var series = new WMG_Series();
        lineSeries.Add(series);
        return series;
    }

    // What the host's show prints: each series' points and the axis maximum.
    public override string ToString()
    {
        return "WMG_Axis_Graph" + string.Concat(lineSeries.Select(s => " " + s.name + string.Concat(s.pointValues.Select(p => " " + p))))
            + " max " + yAxis.AxisMaxValue;
    }
}

public class WMG_Axis
{
    public float AxisMaxValue;
}

public class WMG_Series
{
    public string name;
    public Color pointColor;
    public WMG_List<Vector2> pointValues = new WMG_List<Vector2>();
}

public class WMG_List<T> : List<T> { }
