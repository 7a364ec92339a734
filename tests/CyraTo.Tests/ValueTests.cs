/*
 * Covers small value types: blend mode names and conversions, rectangle containment and
 * intersection, orientation-based angle adjustment, and an affine transform built from a WPF
 * matrix along with its text form.
 */
using System;
using CyraTo;
using Xunit;

namespace CyraTo.Tests
{
    public class ValueTests
    {
        [Fact]
        public void BlendModeNamesGoBothWays()
        {
            AlmevikBlendMode[] modes = { AlmevikBlendMode.Normal, AlmevikBlendMode.Multiply, AlmevikBlendMode.ColorBurn, AlmevikBlendMode.Screen, AlmevikBlendMode.Overlay, AlmevikBlendMode.SoftLight, AlmevikBlendMode.Darken, AlmevikBlendMode.HardLight, AlmevikBlendMode.Lighten, AlmevikBlendMode.Difference, AlmevikBlendMode.Subtract, AlmevikBlendMode.Luminosity, AlmevikBlendMode.Hue, AlmevikBlendMode.Color };
            foreach (AlmevikBlendMode mode in modes)
            {
                // Every mode has to parse back from its own display name.
                Assert.True(AlmevikBlendMode.TryParse(mode.ToString()) == mode, mode.ToString());
            }
            Assert.Equal("Color Burn", AlmevikBlendMode.ColorBurn.ToString());
            Assert.True(AlmevikBlendMode.TryParse("HardLight") == AlmevikBlendMode.HardLight);
            // Parsing is case-sensitive, so a lower-case name gives null instead of a mode.
            Assert.Null(AlmevikBlendMode.TryParse("color burn"));
            // Casts to and from almevik.BlendModeType must keep the same mode in both directions.
            Assert.Equal(almevik.BlendModeType.Hue, (almevik.BlendModeType)AlmevikBlendMode.Hue);
            Assert.True((AlmevikBlendMode)almevik.BlendModeType.Darken == AlmevikBlendMode.Darken);
        }

        [Fact]
        public void RectangleContainsItsEdgesAndIntersects()
        {
            IntRect rect = new IntRect(0, 0, 10, 10);
            Assert.True(rect.Contains(rect));
            Assert.False(rect.Contains(new IntRect(1, 0, 10, 10)));
            Assert.True(rect.Contains(new IntPoint(9, 9)));
            // The right edge is exclusive, so on a width of 10 the x values run from 0 to 9.
            Assert.False(rect.Contains(10, 5));

            // Rectangles that only touch give a zero-width rectangle at x = 5, not an empty one.
            Assert.True(IntRect.Intersect(new IntRect(0, 0, 5, 5), new IntRect(5, 0, 5, 5)) == new IntRect(5, 0, 0, 5));
            Assert.True(IntRect.Intersect(new IntRect(0, 0, 5, 5), new IntRect(6, 6, 2, 2)).IsEmpty);
            // The instance Intersect changes rect in place: x runs 4 to 10 and y runs 6 to 10,
            // which gives (4, 6, 6, 4).
            rect.Intersect(new IntRect(4, 6, 10, 10));
            Assert.True(rect == new IntRect(4, 6, 6, 4));
        }

        [Fact]
        public void FlipRotateAngleFollowsOrientation()
        {
            Assert.Equal(0.5f, AlmevikFlipRotateHelper.GetFlipRotateAngle(0.5f, ImageOrientationEnum.TopLeftSide));
            Assert.Equal(-0.5f, AlmevikFlipRotateHelper.GetFlipRotateAngle(0.5f, ImageOrientationEnum.TopRightSide));
            // RightSideTop subtracts π/2 as a float, and LeftSideTop negates the angle and
            // subtracts 3π/2.
            Assert.Equal(0.5f - 1.5707964f, AlmevikFlipRotateHelper.GetFlipRotateAngle(0.5f, ImageOrientationEnum.RightSideTop));
            Assert.Equal(-0.5f - 4.712389f, AlmevikFlipRotateHelper.GetFlipRotateAngle(0.5f, ImageOrientationEnum.LeftSideTop));
        }

        [Fact]
        public void AffineTransformComesFromMatrix()
        {
            // The Matrix arguments fill M11, M12, M21, M22, OffsetX and OffsetY in that order,
            // through an implicit conversion.
            AffineTransformWrapper transform = new System.Windows.Media.Matrix(1, 2, 3, 4, 5, 6);
            Assert.Equal(new[] { 1f, 2f, 3f, 4f, 5f, 6f }, new[] { transform.M11, transform.M12, transform.M21, transform.M22, transform.OffsetX, transform.OffsetY });

            string[] lines = transform.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            // There are eleven text lines, and the trailing newline adds a twelfth, empty element.
            Assert.Equal(12, lines.Length);
            Assert.Equal("M21: 3", lines[2]);
            Assert.Equal("OffsetY: 6", lines[5]);
            // A transform made from a matrix reports that it is not a document transform.
            Assert.Equal("DocumentTransform: False", lines[6]);
            Assert.Equal("", lines[11]);
        }
    }
}
