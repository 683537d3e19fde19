/*
 * Converts a WGS84 longitude and latitude into GCJ02 through the single shared instance from
 * Current. WGS84_to_GCJ02 first checks the point against the rectangle in IsOutOfChina and returns
 * it unchanged when outside. Otherwise TransformLat and TransformLon give offsets in metres from
 * the point's distance to longitude 105 and latitude 35. These offsets are turned into degrees
 * with the ellipsoid's radii of curvature at that latitude and added to the input. No state
 * changes between calls.
 */
using System;

namespace Shared.Phone
{
    /// <summary>
    /// 经纬度坐标系的转换(GPS的WGS84坐标转为国内地图使用的GCJ02坐标)
    /// </summary>
    public class RenvetoGpsLocationConvertLogic
    {
        #region 变量

        /// <summary>
        /// 经纬度坐标系的转换
        /// </summary>
        private static RenvetoGpsLocationConvertLogic m_Current;
        /// <summary>
        /// 经纬度坐标系的转换
        /// </summary>
        public static RenvetoGpsLocationConvertLogic Current
        {
            get
            {
                // Created on first access and reused afterwards, so every caller shares one
                // instance.
                if (m_Current == null)
                {
                    m_Current = new RenvetoGpsLocationConvertLogic();
                }
                return m_Current;
            }
        }

        /// <summary>
        /// 克拉索夫斯基椭球的长半轴
        /// </summary>
        private const double AxisA = 6378245.0;
        /// <summary>
        /// 克拉索夫斯基椭球的第一偏心率的平方
        /// </summary>
        private const double EccentricitySquared = 0.00669342162296594323;

        #endregion

        #region 主功能块

        /// <summary>
        /// WGS84坐标转为GCJ02坐标(国外的坐标不做偏移,原样返回)
        /// </summary>
        /// <param name="wgs84_lon">WGS84经度</param>
        /// <param name="wgs84_lat">WGS84纬度</param>
        /// <param name="gcj02_lon">GCJ02经度</param>
        /// <param name="gcj02_lat">GCJ02纬度</param>
        public void WGS84_to_GCJ02(double wgs84_lon, double wgs84_lat, out double gcj02_lon, out double gcj02_lat)
        {
            // Example: longitude 2.35, latitude 48.85 is below the 72.004 longitude bound, so both
            // outputs equal the inputs and no offset is computed.
            if (this.IsOutOfChina(wgs84_lon, wgs84_lat) == true)
            {
                gcj02_lon = wgs84_lon;
                gcj02_lat = wgs84_lat;
                return;
            }
            // Both offsets are computed from coordinates relative to longitude 105, latitude 35,
            // with the longitude delta passed as x and the latitude delta as y.
            double dLat = this.TransformLat(wgs84_lon - 105.0, wgs84_lat - 35.0);
            double dLon = this.TransformLon(wgs84_lon - 105.0, wgs84_lat - 35.0);
            double radLat = wgs84_lat / 180.0 * Math.PI;
            double magic = Math.Sin(radLat);
            // magic becomes 1 - e² sin²φ, the term shared by both radii of curvature.
            magic = 1 - EccentricitySquared * magic * magic;
            double sqrtMagic = Math.Sqrt(magic);
            // Divides by the meridian radius a(1 - e²)/(1 - e² sin²φ)^(3/2), then scales by 180/π
            // so the metre offset becomes degrees of latitude.
            dLat = (dLat * 180.0) / ((AxisA * (1 - EccentricitySquared)) / (magic * sqrtMagic) * Math.PI);
            // Divides by the parallel's radius, (a/sqrt(1 - e² sin²φ))·cosφ, so a metre offset
            // becomes degrees of longitude at this latitude.
            dLon = (dLon * 180.0) / (AxisA / sqrtMagic * Math.Cos(radLat) * Math.PI);
            gcj02_lon = wgs84_lon + dLon;
            gcj02_lat = wgs84_lat + dLat;
        }

        /// <summary>
        /// 坐标是否在国外(国外不做偏移)
        /// </summary>
        private bool IsOutOfChina(double lon, double lat)
        {
            // Any coordinate on or inside all four bounds counts as inside and is offset.
            return lon < 72.004 || lon > 137.8347 || lat < 0.8293 || lat > 55.8271;
        }

        /// <summary>
        /// 纬度的偏移量
        /// </summary>
        private double TransformLat(double x, double y)
        {
            double ret = -100.0 + 2.0 * x + 3.0 * y + 0.2 * y * y + 0.1 * x * y + 0.2 * Math.Sqrt(Math.Abs(x));
            ret += (20.0 * Math.Sin(6.0 * x * Math.PI) + 20.0 * Math.Sin(2.0 * x * Math.PI)) * 2.0 / 3.0;
            ret += (20.0 * Math.Sin(y * Math.PI) + 40.0 * Math.Sin(y / 3.0 * Math.PI)) * 2.0 / 3.0;
            ret += (160.0 * Math.Sin(y / 12.0 * Math.PI) + 320 * Math.Sin(y * Math.PI / 30.0)) * 2.0 / 3.0;
            return ret;
        }

        /// <summary>
        /// 经度的偏移量
        /// </summary>
        private double TransformLon(double x, double y)
        {
            double ret = 300.0 + x + 2.0 * y + 0.1 * x * x + 0.1 * x * y + 0.1 * Math.Sqrt(Math.Abs(x));
            ret += (20.0 * Math.Sin(6.0 * x * Math.PI) + 20.0 * Math.Sin(2.0 * x * Math.PI)) * 2.0 / 3.0;
            ret += (20.0 * Math.Sin(x * Math.PI) + 40.0 * Math.Sin(x / 3.0 * Math.PI)) * 2.0 / 3.0;
            ret += (150.0 * Math.Sin(x / 12.0 * Math.PI) + 300.0 * Math.Sin(x / 30.0 * Math.PI)) * 2.0 / 3.0;
            return ret;
        }

        #endregion
    }
}
