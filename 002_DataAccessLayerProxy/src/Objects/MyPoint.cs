/*
 * Plain X/Y pair that mirrors OxyPlot's DataPoint. It converts single points and whole lists in
 * both directions, so chart data can be carried inside serializable objects and rebuilt as
 * DataPoint afterwards.
 */
using OxyPlot;

namespace DataAccessLayerProxy.Objects;
public class MyPoint
{
    public double X { get; set; }
    public double Y { get; set; }
    public MyPoint()
    {

    }
    public MyPoint(DataPoint dataPoint)
    {
        X = dataPoint.X;
        Y = dataPoint.Y;
    }

    public DataPoint GetDataPoint()
    {
        return new DataPoint(X, Y);
    }
    /// <summary>
    /// Keeps input order, so a list converted to MyPoint and back yields the same points in the
    /// same sequence.
    /// </summary>
    public static List<DataPoint> GetListDataPoint(List<MyPoint> myPoints)
    {
        List<DataPoint> dataPoints = new List<DataPoint>();
        foreach (MyPoint myPoint in myPoints)
        {
            dataPoints.Add(myPoint.GetDataPoint());
        }
        return dataPoints;
    }
    public static List<MyPoint> GetListMyPoint(List<DataPoint> dataPoints)
    {
        List<MyPoint> myPoints = new List<MyPoint>();
        foreach (DataPoint dataPoint in dataPoints)
        {
            myPoints.Add(new MyPoint(dataPoint));
        }
        return myPoints;
    }
}
