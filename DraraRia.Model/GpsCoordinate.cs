/*
 * Holds a latitude/longitude pair as a value type, with a check for non-zero coordinates and a
 * readable text form.
 */
using System;

namespace DraraRia.Model
{
    public struct GpsCoordinate
    {
        public double Latitude;
        public double Longitude;

        /// <summary>
        /// True only when both coordinates are non-zero, so (40.0, 0.0) gives false.
        /// </summary>
        public bool HasValue()
        {
            return Math.Abs(Latitude) > 0 && Math.Abs(Longitude) > 0;
        }

        public override string ToString()
        {
            return $"GPS: {Latitude}, {Longitude}";
        }
    }
}
