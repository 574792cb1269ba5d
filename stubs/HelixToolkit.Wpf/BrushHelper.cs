// Stand-in for HelixToolkit.Wpf: the brush and colour helpers (BrushHelper, ColorHelper) that
// FEMPOSTPRO's PalettBrushItemsSource calls to build its contour palettes.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace HelixToolkit.Wpf
{
    /// <summary>
    /// Creates gradient brushes for palettes.
    /// </summary>
    public static class BrushHelper
    {
        private static LinearGradientBrush NewBrush(bool horizontal)
        {
            return new LinearGradientBrush { StartPoint = new Point(0, 0), EndPoint = horizontal ? new Point(1, 0) : new Point(0, 1) };
        }

        /// <summary>
        /// A gradient through the colours, evenly spaced from offset 0 to 1.
        /// </summary>
        public static LinearGradientBrush CreateGradientBrush(IList<Color> colors, bool horizontal)
        {
            LinearGradientBrush brush = NewBrush(horizontal);
            int n = colors.Count;
            for (int i = 0; i < n; i++)
            {
                brush.GradientStops.Add(new GradientStop(colors[i], n > 1 ? (double)i / (n - 1) : 0));
            }
            return brush;
        }

        /// <summary>
        /// The gradient cut into n bands of one colour each, sampled at each band's centre.
        /// </summary>
        public static LinearGradientBrush CreateSteppedGradientBrush(GradientBrush gradient, int n)
        {
            LinearGradientBrush source = gradient as LinearGradientBrush;
            LinearGradientBrush brush = source != null ? NewBrush(false) : new LinearGradientBrush();
            if (source != null)
            {
                brush.StartPoint = source.StartPoint;
                brush.EndPoint = source.EndPoint;
            }
            for (int i = 0; i < n; i++)
            {
                Color c = ColorAt(gradient.GradientStops, (i + 0.5) / n);
                brush.GradientStops.Add(new GradientStop(c, (double)i / n));
                brush.GradientStops.Add(new GradientStop(c, (double)(i + 1) / n));
            }
            return brush;
        }

        /// <summary>
        /// A gradient through the hues 0..360 at full saturation and the given brightness (value).
        /// </summary>
        public static LinearGradientBrush CreateHsvBrush(double brightness, bool horizontal)
        {
            LinearGradientBrush brush = NewBrush(horizontal);
            const int n = 12;
            for (int i = 0; i <= n; i++)
            {
                brush.GradientStops.Add(new GradientStop(ColorHelper.HsvToColor(360.0 * i / n, 1, brightness), (double)i / n));
            }
            return brush;
        }

        /// <summary>
        /// A gradient through the rainbow colours, red to violet.
        /// </summary>
        public static LinearGradientBrush CreateRainbowBrush(bool horizontal)
        {
            return CreateGradientBrush(new List<Color> { Colors.Red, Colors.Orange, Colors.Yellow, Colors.Green, Colors.Blue, Colors.Indigo, Colors.Violet }, horizontal);
        }

        private static Color ColorAt(GradientStopCollection stops, double offset)
        {
            GradientStop lower = null, upper = null;
            foreach (GradientStop s in stops)
            {
                if (s.Offset <= offset && (lower == null || s.Offset >= lower.Offset)) lower = s;
                if (s.Offset >= offset && (upper == null || s.Offset < upper.Offset)) upper = s;
            }
            if (lower == null) return upper.Color;
            if (upper == null || upper.Offset == lower.Offset) return lower.Color;
            return ColorHelper.Interpolate(lower.Color, upper.Color, (offset - lower.Offset) / (upper.Offset - lower.Offset));
        }
    }

    /// <summary>
    /// Colour arithmetic.
    /// </summary>
    public static class ColorHelper
    {
        /// <summary>
        /// Linear interpolation of each channel, alpha included: t = 0 gives c0, t = 1 gives c1.
        /// </summary>
        public static Color Interpolate(Color c0, Color c1, double t)
        {
            return Color.FromArgb(Lerp(c0.A, c1.A, t), Lerp(c0.R, c1.R, t), Lerp(c0.G, c1.G, t), Lerp(c0.B, c1.B, t));
        }

        private static byte Lerp(byte a, byte b, double t)
        {
            return (byte)Math.Round(a + (b - a) * t);
        }

        /// <summary>
        /// Converts hue (degrees), saturation and value (0..1) to an opaque colour.
        /// </summary>
        public static Color HsvToColor(double hue, double saturation, double value)
        {
            double h = (hue % 360) / 60, c = value * saturation, x = c * (1 - Math.Abs(h % 2 - 1)), m = value - c;
            double r = 0, g = 0, b = 0;
            switch ((int)h)
            {
                case 0: r = c; g = x; break;
                case 1: r = x; g = c; break;
                case 2: g = c; b = x; break;
                case 3: g = x; b = c; break;
                case 4: r = x; b = c; break;
                default: r = c; b = x; break;
            }
            return Color.FromRgb((byte)Math.Round((r + m) * 255), (byte)Math.Round((g + m) * 255), (byte)Math.Round((b + m) * 255));
        }
    }
}
