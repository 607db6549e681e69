// Stand-in for the maker's map-shape helpers (WELNEVEL.MapSuiteEx, WELNEVEL.MapSuiteEx.ProjectionExtensions):
// a point shape that reprojects itself, handing the work on to ProjNET.
using System;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;
using ThinkGeo.MapSuite.Core;

namespace WELNEVEL.MapSuiteEx
{
    public class TPointShape : PointShape
    {
        public TPointShape(double x, double y)
            : base(x, y)
        {
        }
    }
}

namespace WELNEVEL.MapSuiteEx.ProjectionExtensions
{
    public static class ProjectionExtensions
    {
        /// <summary>
        /// S-JTSK / Krovak East North, in metres.
        /// </summary>
        private static readonly CoordinateSystem SJtskKrovakEastNorth = (CoordinateSystem)new CoordinateSystemFactory().CreateFromWkt(
            "PROJCS[\"S-JTSK_Krovak_East_North\",GEOGCS[\"GCS_S_JTSK\",DATUM[\"D_S_JTSK\",SPHEROID[\"Bessel_1841\",6377397.155,299.1528128]," +
            "TOWGS84[570.8,85.7,462.8,4.998,1.587,5.261,3.56]],PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]]," +
            "PROJECTION[\"Krovak\"],PARAMETER[\"False_Easting\",0.0],PARAMETER[\"False_Northing\",0.0]," +
            "PARAMETER[\"Pseudo_Standard_Parallel_1\",78.5],PARAMETER[\"Scale_Factor\",0.9999],PARAMETER[\"Azimuth\",30.28813975277778]," +
            "PARAMETER[\"Longitude_Of_Center\",24.83333333333333],PARAMETER[\"Latitude_Of_Center\",49.5],PARAMETER[\"X_Scale\",-1.0]," +
            "PARAMETER[\"Y_Scale\",1.0],PARAMETER[\"XY_Plane_Rotation\",90.0],UNIT[\"Meter\",1.0]]");

        /// <summary>
        /// Reprojects the point in place from one coordinate system to another: 4326 (WGS 84, X longitude and
        /// Y latitude) or 102067 (S-JTSK Krovak East North).
        /// </summary>
        public static void ProjectMe(this TPointShape point, int fromSrid, int toSrid)
        {
            var transformation = new CoordinateTransformationFactory().CreateFromCoordinateSystems(GetCoordinateSystem(fromSrid), GetCoordinateSystem(toSrid));
            var projected = transformation.MathTransform.Transform(point.X, point.Y);
            point.X = projected.x;
            point.Y = projected.y;
        }

        private static CoordinateSystem GetCoordinateSystem(int srid)
        {
            switch (srid)
            {
                case 4326:
                    return GeographicCoordinateSystem.WGS84;
                case 102067:
                    return SJtskKrovakEastNorth;
                default:
                    throw new ArgumentOutOfRangeException("srid", srid, "Unknown coordinate system.");
            }
        }
    }
}
