/*
 * Computes the haversine distance between two latitude/longitude points and lists a geohash cell
 * with its eight neighbours. The distance is found by converting degrees to radians, summing the
 * haversines of the deltas, turning the central angle into kilometres via EARTH_RADIUS and scaling
 * to metres. The neighbours come from Geohash.CalculateAdjacent.
 */
using System;
using System.Collections.Generic;

namespace JalriTia.Geo
{
    public static class GeographyHelper
    {
        private static double EARTH_RADIUS = 6371.393;//地球半径3960英里，6371.393公里

        /// <summary>
        /// 根据经纬度计算两点之间的距离，haversine公式
        /// 根据π的定义，1度的度数等于 (π / 180) 弧度，根据这个公式出来的距离是米的单位
        /// </summary>
        public static double ComputeDistance(double lat1, double lon1, double lat2, double lon2)
        {
            lat1 = ConvertDegreesToRadians(lat1);
            lon1 = ConvertDegreesToRadians(lon1);

            lat2 = ConvertDegreesToRadians(lat2);
            lon2 = ConvertDegreesToRadians(lon2);

            // Abs does not change the result, because HaverSin squares the sine.
            double deltaLatitude = Math.Abs(lat1 - lat2);
            double deltaLongitude = Math.Abs(lon1 - lon2);

            //haversine formula 求圆心角
            double n = HaverSin(deltaLatitude) + Math.Cos(lat1) * Math.Cos(lat2) * HaverSin(deltaLongitude);
            // Example: points one degree of latitude apart give a delta of 0.017453 rad, n ≈
            // 7.615e-5, and d ≈ 111.20 km, returned as about 111,202 m.
            double d = 2 * EARTH_RADIUS * Math.Asin(Math.Sqrt(n));//2 * r * asin(sqrt(h)) 求两点间大圆弧距离
            d = d * 1000;
            return d;
        }

        private static double HaverSin(double theta)
        {
            var v = Math.Sin(theta / 2);
            return v * v;
        }

        private static double ConvertDegreesToRadians(double degrees)
        {
            return (degrees * Math.PI) / (180);
        }

        private static double ConvertRadiansToDegrees(double radian)
        {
            return (radian * 180.0) / Math.PI;
        }

        /// <summary>
        /// Returns nine geohashes: the input first, then the four cells reached by one step in each
        /// Direction, then four corners.
        /// </summary>
        public static List<string> GetGeoHashExpand(string geohash)
        {
            string aroundleft = Geohash.CalculateAdjacent(geohash, Geohash.Direction.Top);
            string aroundright = Geohash.CalculateAdjacent(geohash, Geohash.Direction.Bottom);
            string aroundtop = Geohash.CalculateAdjacent(geohash, Geohash.Direction.Left);
            string aroundbottom = Geohash.CalculateAdjacent(geohash, Geohash.Direction.Right);
            // Each corner steps Top or Bottom from the cells reached with Left and Right, so no
            // corner is repeated.
            string aroundlefttop = Geohash.CalculateAdjacent(aroundtop, Geohash.Direction.Top);
            string aroundrighttop = Geohash.CalculateAdjacent(aroundbottom, Geohash.Direction.Top);
            string aroundleftbottom = Geohash.CalculateAdjacent(aroundtop, Geohash.Direction.Bottom);
            string aroundrightbottom = Geohash.CalculateAdjacent(aroundbottom, Geohash.Direction.Bottom);
            List<string> arrayresult = new List<string>()
            {
                geohash,
                aroundleft,
                aroundright,
                aroundtop,
                aroundbottom,
                aroundlefttop,
                aroundrighttop,
                aroundleftbottom,
                aroundrightbottom
            };

            return arrayresult;
        }

    }
}
