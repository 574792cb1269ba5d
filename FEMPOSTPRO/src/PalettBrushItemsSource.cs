/*
 * Builds a fixed set of colour-palette brushes for a property grid to offer as choices, starting
 * from four smooth palettes. Each palette gets a stepped version with 20 bands and two isoline
 * versions with 20 thin lines. The static constructor registers all sixteen brushes with display
 * names in one shared collection, which GetValues hands out.
 */
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using HelixToolkit.Wpf;
using Xceed.Wpf.Toolkit.PropertyGrid.Attributes;

namespace FEMPOSTPRO
{
    public class PalettBrushItemsSource : IItemsSource
    {
        /// <summary>
        /// Fill colour between isolines: opaque grey, while the transparent variant keeps the same
        /// RGB with alpha 0 so only the lines themselves show.
        /// </summary>
        public static readonly Color IsolineInterColor = Color.FromArgb(255, 128, 128, 128);
        public static readonly Color IsolineTransparentColor = Color.FromArgb(0, 128, 128, 128);

        /// <summary>
        /// Static fields initialise in textual order, so every derived brush must stay declared
        /// below the palette it reads; otherwise the helper would receive null.
        /// </summary>
        public static readonly LinearGradientBrush BlueWhiteRed = BrushHelper.CreateGradientBrush(
            new List<Color> { Colors.Blue, Colors.White, Colors.Red }, false);

        public static readonly LinearGradientBrush BlueWhiteRedStripes = BrushHelper.CreateSteppedGradientBrush(BlueWhiteRed, 20);

        public static readonly LinearGradientBrush BlueWhiteRedIsolines = CreateIsolineGradientBrush(BlueWhiteRed, 20, IsolineInterColor);

        public static readonly LinearGradientBrush BlueWhiteRedTransparentIsolines = CreateIsolineGradientBrush(BlueWhiteRed, 20, IsolineTransparentColor);

        public static readonly LinearGradientBrush Light = BrushHelper.CreateGradientBrush(
            new List<Color> { Colors.Green, Colors.Yellow, Colors.Red }, false);

        public static readonly LinearGradientBrush LightStripes = BrushHelper.CreateSteppedGradientBrush(Light, 20);

        public static readonly LinearGradientBrush LightIsolines = CreateIsolineGradientBrush(Light, 20, IsolineInterColor);

        public static readonly LinearGradientBrush LightTransparentIsolines = CreateIsolineGradientBrush(Light, 20, IsolineTransparentColor);

        public static readonly LinearGradientBrush Hue = BrushHelper.CreateHsvBrush(1, false);

        public static readonly LinearGradientBrush HueStripes = BrushHelper.CreateSteppedGradientBrush(Hue, 20);

        public static readonly LinearGradientBrush HueIsolines = CreateIsolineGradientBrush(Hue, 20, IsolineInterColor);

        public static readonly LinearGradientBrush HueTransparentIsolines = CreateIsolineGradientBrush(Hue, 20, IsolineTransparentColor);

        public static readonly LinearGradientBrush Rainbow = BrushHelper.CreateRainbowBrush(false);

        public static readonly LinearGradientBrush RainbowStripes = BrushHelper.CreateSteppedGradientBrush(Rainbow, 20);

        public static readonly LinearGradientBrush RainbowIsolines = CreateIsolineGradientBrush(Rainbow, 20, IsolineInterColor);

        public static readonly LinearGradientBrush RainbowTransparentIsolines = CreateIsolineGradientBrush(Rainbow, 20, IsolineTransparentColor);

        private static readonly ItemCollection brushes = new ItemCollection();

        /// <summary>
        /// Builds a brush that is mostly the inter colour, with a narrow band of the source
        /// palette's colour at each of steps+1 evenly spaced offsets. The band colour is
        /// interpolated between neighbouring source stops.
        /// </summary>
        public static LinearGradientBrush CreateIsolineGradientBrush(LinearGradientBrush gradient, int steps, Color inter)
        {
            var brush = new LinearGradientBrush
            {
                StartPoint = gradient.StartPoint,
                EndPoint = gradient.EndPoint,
            };

            int gradientCount = gradient.GradientStops.Count;

            // Half-width of each coloured band: with steps = 20 it is 0.05 / 20 = 0.0025, so each
            // band spans 0.005, a tenth of the 0.05 gap between lines.
            double stepWidth = (1.0 / steps) / 20;

            for (int i = 0; i <= steps; i++)
            {
                // Maps the line position onto the source stop indices, e.g. a 3-stop palette with
                // i = 10 of 20 gives index 1.0, so i1 = 1, frac = 0 and the exact middle stop
                // colour.
                double index = (1.0 * i / steps) * (gradientCount - 1);
                int i1 = (int)index;
                double frac = index - i1;
                int i2 = i1 + 1;
                // At the last line i1 is already the final stop, so i2 is clamped to it and frac
                // is 0.
                if (i2 >= gradientCount)
                {
                    i2 = gradientCount - 1;
                }

                Color color1 = gradient.GradientStops[i1].Color;
                Color color2 = gradient.GradientStops[i2].Color;

                GradientStop stop1 = new GradientStop();
                GradientStop stop2 = new GradientStop();
                GradientStop stop3 = new GradientStop();

                stop1.Color = ColorHelper.Interpolate(color1, color2, frac);
                double x = (1.0 * i / steps);
                stop1.Offset = x - stepWidth;
                brush.GradientStops.Add(stop1);
                
                // Two stops of the same colour around x form the solid band.
                stop3.Offset = x + stepWidth;
                stop3.Color = stop1.Color;
                brush.GradientStops.Add(stop3);
                
                // The colour cannot change on the stop already added, so a copy at the same offset
                // switches to the inter colour, giving a hard edge instead of a fade.
                stop3 = stop3.Clone();
                stop3.Color = inter;
                brush.GradientStops.Add(stop3);


                // The inter colour holds until just before the next band starts.
                stop2.Offset = (1.0 * (i + 1) / steps) - stepWidth;
                stop2.Color = inter;
                brush.GradientStops.Add(stop2);
            }

            return brush;
        }

        static PalettBrushItemsSource()
        {
            // Insertion order is the order the choices are listed in; the second argument is the
            // shown name.
            brushes.Add(Hue, "HUE");
            brushes.Add(Rainbow, "Rainbow");
            brushes.Add(BlueWhiteRed, "Blue-White-Red");
            brushes.Add(Light, "Light");

            brushes.Add(HueStripes, "HUE (stripes)");
            brushes.Add(RainbowStripes, "Rainbow (stripes)");
            brushes.Add(BlueWhiteRedStripes, "Blue-White-Red (stripes)");
            brushes.Add(LightStripes, "Light (stripes)");

            brushes.Add(HueIsolines, "HUE (isolines)");
            brushes.Add(RainbowIsolines, "Rainbow (isolines)");
            brushes.Add(BlueWhiteRedIsolines, "Blue-White-Red (isolines)");
            brushes.Add(LightIsolines, "Light (isolines)");

            brushes.Add(HueTransparentIsolines, "HUE (transparent isolines)");
            brushes.Add(RainbowTransparentIsolines, "Rainbow (transparent isolines)");
            brushes.Add(BlueWhiteRedTransparentIsolines, "Blue-White-Red (transparent isolines)");
            brushes.Add(LightTransparentIsolines, "Light (transparent isolines)");
        }

        public ItemCollection GetValues()
        {
            // Every call returns the same shared static collection.
            return brushes;
        }
    }
}
