/*
 * Checks a new layer's defaults: the id as given, enabled, level 0, opacity 1 and Normal blend. It
 * then checks that every setter's value is read back.
 */
using CyraTo;
using Xunit;

namespace CyraTo.Tests
{
    public class LayerTests
    {
        [Fact]
        public void LayerSettingsAreStoredOnTheNativeLayer()
        {
            using (AlmevikImageLayer layer = new AlmevikImageLayer(7))
            {
                Assert.Equal(7u, layer.GetId());
                Assert.True(layer.IsEnabled());
                Assert.Equal(0u, layer.GetLevel());
                Assert.Equal(1f, layer.GetOpacity());
                Assert.True(layer.GetBlendMode() == AlmevikBlendMode.Normal);

                layer.SetEnabled(false);
                layer.SetOpacity(0.25f);
                layer.SetEffectAmount(0.5f);
                layer.SetBlendMode(AlmevikBlendMode.SoftLight);
                // RemoveMask runs after the setters and must leave their values in place.
                layer.RemoveMask();

                Assert.False(layer.IsEnabled());
                Assert.Equal(0.25f, layer.GetOpacity());
                Assert.Equal(0.5f, layer.GetEffectAmount());
                Assert.True(layer.GetBlendMode() == AlmevikBlendMode.SoftLight);
            }
        }
    }
}
