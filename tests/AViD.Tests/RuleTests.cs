/*
 * Tests the program's core rules: vector rotation, the camera, text and colour forms, filter
 * escaping, the figure tree's rendering and picking, figure loading from XML, dendrimer building
 * and Direct3D device settings. Tests that need a device run inside WithForm, which starts a main
 * form on the shared STA thread, and take its private m_device by reflection. The remaining tests
 * call static helpers directly.
 */
using System;
using System.Drawing;
using System.Xml;
using AViD.Figures;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Xunit;
using static AViD.Tests.TestHost;

namespace AViD.Tests
{
    /// <summary>
    /// The rules the jobs rest on: rotation, camera, text forms, picking, the figure tree and
    /// device settings.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Floating-point transforms are never exact, so vectors count as equal when their
        /// difference is shorter than 1e-4. The message prints both vectors.
        /// </summary>
        private static void AssertNear(Vector3 expected, Vector3 actual)
        {
            Assert.True(Vector3.Subtract(expected, actual).Length() < 1e-4f, string.Format("expected {0},{1},{2} got {3},{4},{5}", expected.X, expected.Y, expected.Z, actual.X, actual.Y, actual.Z));
        }

        [Fact]
        public void ComputeRotationMatrix_TurnsTheFirstVectorOntoTheSecond()
        {
            Vector3 vecFrom = new Vector3(1, 0, 0);
            // The cases are a perpendicular target, the opposite direction, the same vector, and
            // an off-axis unit vector (0.36 + 0.64 = 1). Every target has length 1, so the rotated
            // unit vector must land on it exactly.
            foreach (Vector3 vecTo in new[] { new Vector3(0, 1, 0), new Vector3(-1, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 0.6f, -0.8f) }) {
                AssertNear(vecTo, Vector3.TransformNormal(vecFrom, Utility.ComputeRotationMatrix(vecFrom, vecTo)));
            }
        }

        [Fact]
        public void Camera_RotatesOnlyWhenUnlockedAndZoomScalesTheDistance()
        {
            // The final true locks the camera, so Rotate must leave the position untouched.
            Camera locked = new Camera(new Vector3(0, 0, -10), Vector3.Empty, new Vector3(0, 1, 0), true);
            locked.Rotate(1, 1);
            AssertNear(new Vector3(0, 0, -10), locked.Position);

            Camera camera = new Camera(new Vector3(0, 0, -10), Vector3.Empty, new Vector3(0, 1, 0), false);
            // A quarter turn about the up axis keeps the distance of 10 from the target and brings
            // Z to 0, while the up vector stays (0,1,0).
            camera.Rotate((float)Math.PI / 2, 0);
            Assert.Equal(10f, camera.Position.Length(), 3);
            Assert.Equal(0f, camera.Position.Z, 3);
            AssertNear(new Vector3(0, 1, 0), camera.UpVector);
            // Zoom(0.5) halves the distance, from 10 to 5.
            camera.Zoom(0.5f);
            Assert.Equal(5f, camera.Position.Length(), 3);
        }

        [Fact]
        public void VectorAndColourText_RoundTripAndRejectBadInput()
        {
            // The small exponent value checks that the saved text keeps full precision.
            Assert.True(Utility.LoadVectorFromString(Utility.SaveVectorToString(new Vector3(1.5f, -2, 3e-3f)), out Vector3 vector));
            AssertNear(new Vector3(1.5f, -2, 3e-3f), vector);
            Assert.False(Utility.LoadVectorFromString("1,2", out vector));
            Assert.False(Utility.LoadVectorFromString("1,x,3", out vector));

            Assert.True(Utility.LoadColorFromHex(Utility.SaveColorToHex(Color.FromArgb(255, 1, 2, 3)), out Color color));
            Assert.Equal(Color.FromArgb(255, 1, 2, 3).ToArgb(), color.ToArgb());
            // A failed hex parse still sets the out colour, to Black.
            Assert.False(Utility.LoadColorFromHex("zz", out color));
            Assert.Equal(Color.Black.ToArgb(), color.ToArgb());
        }

        [Fact]
        public void FilterEncoding_EscapesQuotesBracketsAndWildcards()
        {
            // Traced: ' becomes '', * becomes [*], [ becomes [[], and % becomes [%].
            Assert.Equal("a''b[*][[]c[%]", Utility.FilterEncodeValue("a'b*[c%"));
            Assert.Equal("a\\]b", Utility.FilterEncodeColumn("a]b"));
        }

        [Fact]
        public void FigureTree_RenderToGenerationMarksVisibilityAndFindFigurePicksTheNearest()
        {
            WithForm(avid => {
                Device device = Get<Device>(avid, "m_device");
                // The chain is root ball (z=10, radius 1), then a stick from z=10 running 5 along
                // -z to z=5, then near ball (z=5), then far ball (5,0,5). Their generations are 0,
                // 1, 1 and 2.
                Ball root = new Ball(0, device, new Vector3(0, 0, 10), 1f, Color.Red, Color.Black);
                Stick stick = new Stick(1, device, new Vector3(0, 0, 10), new Vector3(0, 0, -1), 5f, 0.5f, Color.Red, Color.Black);
                Ball near = new Ball(1, device, new Vector3(0, 0, 5), 1f, Color.Red, Color.Black);
                Ball far = new Ball(2, device, new Vector3(5, 0, 5), 1f, Color.Red, Color.Black);
                root.AddChild(stick);
                stick.AddChild(near);
                near.AddChild(far);

                // Far has generation 2, so it is left out. GetAllFigures lists the rest in tree
                // order.
                root.RenderToGeneration(device, 1);
                Assert.Equal(new Figure[] { root, stick, near }, Figure.GetAllFigures(root, true));

                // Along +z the near ball (z 4 to 6) is met before the stick and the root, so the
                // nearest hit wins.
                Assert.True(root.FindFigure(Vector3.Empty, new Vector3(0, 0, 1), out Figure figure));
                Assert.Same(near, figure);
                Assert.True(root.FindFigure(new Vector3(0, 0.3f, 0), new Vector3(0, 0, 1), out figure));
                Assert.Same(near, figure);
                // The ray starts inside the stick's 0.5 radius, halfway along it. Far is 2.5 away
                // in z, beyond its radius of 1, so only the stick is hit.
                Assert.True(root.FindFigure(new Vector3(0.4f, 0, 7.5f), new Vector3(1, 0, 0), out figure));
                Assert.Same(stick, figure);
                // This ray would meet far, but far was not rendered, so picking finds nothing.
                Assert.False(root.FindFigure(new Vector3(5, 0, 0), new Vector3(0, 0, 1), out figure));

                // Hiding the stick also drops its subtree from the rendered list, so only root
                // remains to be picked.
                stick.RenderFigure = false;
                root.Render(device);
                Assert.Equal(new Figure[] { root }, Figure.GetAllFigures(root, true));
                Assert.True(root.FindFigure(Vector3.Empty, new Vector3(0, 0, 1), out figure));
                Assert.Same(root, figure);
            });
        }

        [Fact]
        public void LoadFigure_FallsBackToDefaultsAndRejectsUnknownElements()
        {
            WithForm(avid => {
                Device device = Get<Device>(avid, "m_device");
                XmlDocument xmlDoc = new XmlDocument();
                // The unparsable Generation, two-part Position and 'maybe' flag fall back to 0,
                // Empty and true. The child Stick is still read and linked to its parent.
                xmlDoc.LoadXml("<Ball Radius='2' Generation='abc' Position='1,2' RenderFigure='maybe'><Stick Length='3' Direction='0,1,0' Generation='1' Position='0,2,0' /></Ball>");
                Figure figure = Figure.LoadFigure(device, xmlDoc.DocumentElement);
                Assert.Equal(0, figure.Generation);
                AssertNear(Vector3.Empty, figure.Position);
                Assert.True(figure.RenderFigure);
                Assert.Equal(2f, ((Ball)figure).Radius);
                Stick stick = Assert.IsType<Stick>(Assert.Single(figure.Children));
                Assert.Same(figure, stick.Parent);
                AssertNear(new Vector3(0, 2, 0), stick.Position);

                // An unknown element name throws NotImplementedException. A Dendrimer root in
                // another namespace throws FormatException.
                xmlDoc.LoadXml("<Cube />");
                Assert.Throws<NotImplementedException>(() => Figure.LoadFigure(device, xmlDoc.DocumentElement));
                xmlDoc.LoadXml("<Dendrimer xmlns='other' />");
                Assert.Throws<FormatException>(() => new Dendrimer(xmlDoc, device));
            });
        }

        [Fact]
        public void DendrimerBuilder_NeedsAColourPerGenerationAndShadesThem()
        {
            // A null first argument with three colours for one generation throws
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => new DendrimerBuilder(null, CoreType.Linear, 1, Dimension.ThreeDimensional, new Color[3], 25));
            // 200 becomes 150, 100 becomes 50 and 30 becomes 0. This fits each channel being
            // lowered by 50 and floored at zero.
            Assert.Equal(Color.FromArgb(255, 150, 50, 0).ToArgb(), DendrimerBuilder.GetShadowColor(Color.FromArgb(255, 200, 100, 30)).ToArgb());
        }

        [Fact]
        public void DeviceInfo_RejectsUnsupportedSettingsAndPrefersWorkingOnes()
        {
            // The test uses the default adapter of the machine running it, together with the
            // settings DeviceInfo prefers.
            DeviceInfo deviceInfo = DeviceInfo.GetDeviceInfo(true);
            AdapterInformation adapter = Manager.Adapters.Default;
            DeviceType deviceType = deviceInfo.GetPreferredDeviceType();
            Format format = deviceInfo.GetBackBufferFormats(deviceType, true)[0];
            DeviceInfo.GetPreferredDepthAndSample(deviceType, format, true, out DepthFormat depth, out MultiSampleType sample);
            CreateFlags flags = DeviceInfo.GetPreferredVertexProcessingFlags(deviceType);
            PresentInterval interval = DeviceInfo.GetPreferredPresentInterval(deviceType);

            // The preferred combination must be valid. Changing only the format, the depth or the
            // flags to an unknown or zero value must make it invalid.
            Assert.True(DeviceInfo.IsValidSetting(adapter, deviceType, format, depth, sample, interval, flags, true));
            Assert.False(DeviceInfo.IsValidSetting(adapter, deviceType, Format.Unknown, depth, sample, interval, flags, true));
            Assert.False(DeviceInfo.IsValidSetting(adapter, deviceType, format, DepthFormat.Unknown, sample, interval, flags, true));
            Assert.False(DeviceInfo.IsValidSetting(adapter, deviceType, format, depth, sample, interval, 0, true));
            // The format is cast to int for the filter expression. Every row returned must carry
            // that back-buffer format.
            Assert.All(deviceInfo.ValidSettings.Select(string.Format("[Windowed] = 1 AND [BackBufferFormat] = {0}", (int)format)), row => Assert.Equal(format, ((DeviceInfo.ValidSettingsRow)row).BackBufferFormat));
        }
    }
}
