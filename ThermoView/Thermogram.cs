using System;
using System.Collections.Generic;

namespace Thermalfield
{
    /// <summary>
    /// Heat map of an area from a few measured points. Each pixel's temperature is interpolated from
    /// the points by inverse distance weighting; its colour tells how far it lies from the points'
    /// average: more than 0.6 degrees above it is red, below that a ramp runs from blue (cold) to
    /// orange (warm). The map is half transparent, since it lies over the photo.
    /// </summary>
    public class Thermogram
    {
        /// <summary>
        /// Degrees above the average from which a pixel is red (a likely inflammation).
        /// </summary>
        public const float HotDifference = 0.6f;

        const byte Alpha = 128;

        readonly int width;
        readonly int height;
        readonly List<Tuple<float, float, float>> points = new List<Tuple<float, float, float>>();

        public Thermogram(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public void AddPoint(float x, float y, float temperature)
        {
            points.Add(new Tuple<float, float, float>(x, y, temperature));
        }

        /// <summary>
        /// width×height pixels, row by row from the top left, four bytes each in A, R, G, B order.
        /// </summary>
        public byte[] GetRawImage()
        {
            var image = new byte[width * height * 4];
            if (points.Count == 0)
                return image;

            float average = 0, coldest = float.MaxValue;
            foreach (var point in points)
            {
                average += point.Item3;
                coldest = Math.Min(coldest, point.Item3);
            }
            average /= points.Count;

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    var colour = Colour(TemperatureAt(x, y), average, coldest);
                    var i = 4 * (y * width + x);
                    image[i] = Alpha;
                    image[i + 1] = colour.Item1;
                    image[i + 2] = colour.Item2;
                    image[i + 3] = colour.Item3;
                }
            }
            return image;
        }

        /// <summary>
        /// Inverse distance weighting with power 2; a pixel on a point takes that point's temperature.
        /// </summary>
        float TemperatureAt(float x, float y)
        {
            double weights = 0, sum = 0;
            foreach (var point in points)
            {
                double squaredDistance = (point.Item1 - x) * (point.Item1 - x) + (point.Item2 - y) * (point.Item2 - y);
                if (squaredDistance < 0.25)
                    return point.Item3;
                weights += 1 / squaredDistance;
                sum += point.Item3 / squaredDistance;
            }
            return (float)(sum / weights);
        }

        static Tuple<byte, byte, byte> Colour(float temperature, float average, float coldest)
        {
            if (temperature - average > HotDifference)
                return new Tuple<byte, byte, byte>(255, 0, 0);

            // 0 at the coldest point, 1 at the edge of red; the hue runs from blue (240) to orange (30).
            var span = average + HotDifference - coldest;
            var warmth = span > 0 ? Math.Max(0, Math.Min(1, (temperature - coldest) / span)) : 1;
            return FromHue(240 - 210 * warmth);
        }

        static Tuple<byte, byte, byte> FromHue(double hue)
        {
            var sector = hue / 60;
            var rising = (byte)Math.Round(255 * (1 - Math.Abs(sector % 2 - 1)));
            switch ((int)sector)
            {
                case 0: return new Tuple<byte, byte, byte>(255, rising, 0);
                case 1: return new Tuple<byte, byte, byte>(rising, 255, 0);
                case 2: return new Tuple<byte, byte, byte>(0, 255, rising);
                case 3: return new Tuple<byte, byte, byte>(0, rising, 255);
                default: return new Tuple<byte, byte, byte>(rising, 0, 255);
            }
        }
    }
}
