// Stand-in for ThinkGeo Map Suite (ThinkGeo.MapSuite.Core): only the point shape that the plug-in uses.
namespace ThinkGeo.MapSuite.Core
{
    public class PointShape
    {
        public PointShape(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }
    }
}
