/*
 * Checks the 4 x 4 matrix against hand-worked points: projections, look-at views, products,
 * in-place and static turns, inverse transpose, and column and row access. Apply sums the columns
 * weighted by the point's components, which treats the matrix as column-major with the translation
 * in column 3. Near compares all four components to three decimals.
 */
using AgkSharp;
using Xunit;

namespace AgkSharp.Tests
{
    public class MatrixTests
    {
        /// <summary>
        /// M applied to the column (x, y, z, w).
        /// </summary>
        static AGKVector4 Apply(AGKMatrix4 m, float x, float y, float z, float w)
        {
            // With w 0 the fourth column drops out, so a direction ignores translation, while a
            // point with w 1 picks it up.
            return m.Column(0) * x + m.Column(1) * y + m.Column(2) * z + m.Column(3) * w;
        }

        static void Near(float[] expected, AGKVector4 v)
        {
            Assert.Equal(expected[0], v.X, 3);
            Assert.Equal(expected[1], v.Y, 3);
            Assert.Equal(expected[2], v.Z, 3);
            Assert.Equal(expected[3], v.W, 3);
        }

        static AGKMatrix4 NewIdentity => new AGKMatrix4(AGKMatrix4.Identity);

        [Fact]
        public void Projections()
        {
            var p = AGKMatrix4.Perspective(90, 2, 1, 3);
            // With 90 degrees, the cotangent of half the angle is 1, and dividing by the aspect 2
            // gives 0.5; the point at z -1 ends at depth -1 / 1, and the one at z -3 at 3 / 3 = 1.
            Assert.Equal(0.5f, p.M[0, 0], 5);
            Assert.Equal(1f, p.M[1, 1], 5);
            Near(new[] { 0f, 0f, -1f, 1f }, Apply(p, 0, 0, -1, 1));
            Near(new[] { 0f, 0f, 3f, 3f }, Apply(p, 0, 0, -3, 1));
            var f = AGKMatrix4.Frustum(-1, 1, 1, -1, 1, 3);
            Near(new[] { 0f, 0f, -1f, 1f }, Apply(f, 0, 0, -1, 1));
            // InfinitePerspective takes its angle in radians, where Perspective takes degrees.
            var inf = AGKMatrix4.InfinitePerspective((float)System.Math.PI / 2, 1, 1);
            Near(new[] { 0f, 0f, -1f, 1f }, Apply(inf, 0, 0, -1, 1));
            var o = AGKMatrix4.Ortho(0, 4, 2, 0, 0, 10);
            // Orthographic, so w stays 1; the corner (4, 2) at z -10 lands on (1, 1, 1).
            Near(new[] { 1f, 1f, 1f, 1f }, Apply(o, 4, 2, -10, 1));
        }

        [Fact]
        public void LookAtKeepsPointsAtWOne()
        {
            var view = AGKMatrix4.LookAt(new AGKVector3(0, 0, 5), new AGKVector3(0, 0, 0), AGKVector3.Vector3Up);
            // The eye maps to the origin and the target, 5 in front of it, maps to z -5, since the
            // view looks down -z.
            Near(new[] { 0f, 0f, 0f, 1f }, Apply(view, 0, 0, 5, 1));
            Near(new[] { 0f, 0f, -5f, 1f }, Apply(view, 0, 0, 0, 1));
            var side = AGKMatrix4.LookAt(new AGKVector3(0, 0, 0), new AGKVector3(1, 0, 0), AGKVector3.Vector3Up);
            Near(new[] { 0f, 0f, -2f, 1f }, Apply(side, 2, 0, 0, 1));
        }

        [Fact]
        public void ProductAppliesRightFactorFirst()
        {
            var move = AGKMatrix4.Translate(NewIdentity, new AGKVector3(1, 0, 0));
            var turn = AGKMatrix4.Yaw(NewIdentity, 90);
            // The right factor acts first: yaw sends (1, 0, 0) to (0, 0, -1) and the move then
            // gives (1, 0, -1); in the other order the point moves to (2, 0, 0) and is then yawed
            // to (0, 0, -2).
            Near(new[] { 1f, 0f, -1f, 1f }, Apply(move * turn, 1, 0, 0, 1));
            Near(new[] { 0f, 0f, -2f, 1f }, Apply(turn * move, 1, 0, 0, 1));
        }

        [Fact]
        public void RotateScaleTranslateInPlaceAndStatic()
        {
            var m = NewIdentity;
            var copy = AGKMatrix4.Rotate(m, 90, new AGKVector3(0, 0, 3));
            // The static Rotate leaves m at the identity and returns a turned matrix; the axis of
            // length 3 still gives a plain 90 degree turn about z, which sends x to y.
            Near(new[] { 1f, 0f, 0f, 0f }, m.Column(0));
            Near(new[] { 0f, 1f, 0f, 0f }, copy.Column(0));
            Assert.Same(m, m.Scale(new AGKVector3(2, 2, 2)));
            m.Translate(new AGKVector3(1, 0, 0));
            // the offset is scaled by the matrix's own axes
            Near(new[] { 2f, 0f, 0f, 1f }, m.Column(3));
            Near(new[] { 2f, 0f, 0f, 0f }, AGKMatrix4.Scale(NewIdentity, new AGKVector3(2, 1, 1)).Column(0));
            m.Position = new AGKVector3(1, 0, 0);
            Assert.Equal(4f, m.Position.X);
        }

        [Fact]
        public void PitchYawRollAndGlobal()
        {
            Near(new[] { 0f, 0f, 1f, 0f }, Apply(NewIdentity.Pitch(90), 0, 1, 0, 0));
            Near(new[] { 0f, 0f, -1f, 0f }, Apply(NewIdentity.Yaw(90), 1, 0, 0, 0));
            Near(new[] { 0f, 1f, 0f, 0f }, Apply(AGKMatrix4.Roll(NewIdentity, 90), 1, 0, 0, 0));
            // the global turns take the matrix's current axis as their local axis
            var turned = NewIdentity.Yaw(90);
            Near(new[] { 0f, 0f, -1f, 0f }, Apply(AGKMatrix4.GlobalPitch(turned, 90), 0, 1, 0, 0));
            Near(new[] { 0f, 0f, 1f, 0f }, Apply(NewIdentity.GlobalPitch(90), 0, 1, 0, 0));
            Near(new[] { 0f, 0f, -1f, 0f }, Apply(AGKMatrix4.GlobalYaw(NewIdentity, 90), 1, 0, 0, 0));
            Near(new[] { 0f, 1f, 0f, 0f }, Apply(NewIdentity.GlobalRoll(90), 1, 0, 0, 0));
        }

        [Fact]
        public void InverseTransposeUndoesTheTransform()
        {
            var m = new AGKMatrix4(AGKQuaternion.CreateFromAngleAxis(30, AGKVector3.Vector3Up), new AGKVector3(1, 2, 3), new AGKVector3(2, 2, 2));
            var it = m.InverseTranspose;
            var inverse = new AGKMatrix4();
            for (int i = 0; i < 4; i++)
            {
                // Writing each row of the inverse transpose as a column transposes it back, which
                // leaves the inverse.
                inverse.Column(i, it.Row(i));
            }
            var p = Apply(m, 1, -1, 0.5f, 1);
            Near(new[] { 1f, -1f, 0.5f, 1f }, Apply(inverse, p.X, p.Y, p.Z, p.W));
        }

        [Fact]
        public void RotationPositionScaleConstructor()
        {
            var a = new AGKMatrix4(AGKQuaternion.CreateFromAngleAxis(90, AGKVector3.Vector3Up), new AGKVector3(1, 0, 0));
            // The result matches moving first and then turning: (1, 0, 0) plus (1, 0, 0) is (2, 0,
            // 0), which yaws to (0, 0, -2).
            Near(new[] { 0f, 0f, -2f, 1f }, Apply(a, 1, 0, 0, 1));
            var b = new AGKMatrix4(AGKQuaternion.Identity, new AGKVector3(0, 5, 0));
            // the product keeps both translations
            Near(new[] { 0f, 5f, -2f, 1f }, Apply(b * a, 1, 0, 0, 1));
            var s = new AGKMatrix4(AGKQuaternion.Identity, null, new AGKVector3(3, 3, 3));
            // With no position given, (1, 0, 0) is only scaled, to (3, 0, 0).
            Near(new[] { 3f, 0f, 0f, 1f }, Apply(s, 1, 0, 0, 1));
        }

        [Fact]
        public void ColumnAndRow()
        {
            var m = new AGKMatrix4();
            Assert.Same(m, m.Column(1, new AGKVector4(1, 2, 3, 4)));
            m.Row(3, new AGKVector4(5, 6, 7, 8));
            // Row 3 sets the W of every column, so column 1 becomes (1, 2, 3, 6); M is indexed by
            // column and then row, so M[1, 2] is 3.
            Near(new[] { 1f, 2f, 3f, 6f }, m.Column(1));
            Near(new[] { 0f, 1f, 0f, 0f }, m.Row(0));
            Assert.Equal(3f, m.M[1, 2]);
            Near(new[] { 0f, 0f, 0f, 1f }, new AGKVector4(NewIdentity.Up, 0) * 0 + NewIdentity.Row(3));
        }
    }
}
