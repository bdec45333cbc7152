/*
 * Drives the sprite wrapper through the native engine: creation and copies, placement and size,
 * color and images, cached properties, user data, animation, hit tests and distances, coordinate
 * conversions, change flags, physics shapes, collision filters, physics motion and contacts. Box
 * gives a sprite at (x, y) whose size comes from a blank image, 10 x 10 by default. Some
 * properties keep their own cached value, so each one is read back through the path that set it.
 * The physics numbers work out as one step of 1/60 s per update.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using AgkSharp;
using Xunit;

namespace AgkSharp.Tests
{
    public class SpriteTests
    {
        /// <summary>
        /// A sprite showing a blank image of that size, placed at (x, y).
        /// </summary>
        static AgkSprite Box(float x, float y, uint width = 10, uint height = 10)
        {
            var sprite = new AgkSprite(new AgkImage(width, height));
            sprite.SetPosition(x, y);
            return sprite;
        }

        [Fact]
        public void MakeSprites()
        {
            var empty = new AgkSprite();
            // An empty sprite has size 0 and no name, and Created is 1, as it is on images.
            Assert.Equal(new[] { 0f, 0f }, new[] { empty.Width, empty.Height });
            Assert.Equal(1u, empty.Created);
            Assert.Null(empty.Name);
            empty.Name = "hero";
            Assert.Equal("hero", empty.GetName());
            var fromImage = new AgkSprite(new AgkImage(40, 20));
            Assert.Equal(new[] { 40f, 20f }, new[] { fromImage.Width, fromImage.Height });
            Assert.Equal(40, fromImage.Image.Width);
            fromImage.X = 7;
            // The copy gets a new sprite ID but keeps the position and the same native image; the
            // SpriteID setter stores whatever it is given.
            var copy = new AgkSprite(fromImage);
            Assert.NotEqual(fromImage.SpriteID, copy.SpriteID);
            Assert.Equal(7f, copy.X);
            Assert.Equal(fromImage.Image.Image, copy.GetImage().Image);
            copy.SpriteID = 999;
            Assert.Equal(999u, copy.SpriteID);

            // A GUID in the name keeps runs apart; once the file is deleted, a sprite made from it
            // has width 0 and a zero image pointer rather than throwing.
            var file = Path.Combine(Path.GetTempPath(), $"agksprite{Guid.NewGuid():N}.png");
            new AgkImage(6u, 3u).Save(file);
            try
            {
                var fromFile = new AgkSprite(file);
                Assert.Equal(6f, fromFile.Width);
                Assert.Equal(file, fromFile.Image.Path);
            }
            finally
            {
                File.Delete(file);
            }
            var missing = new AgkSprite(file);
            Assert.Equal(0f, missing.Width);
            Assert.Equal(IntPtr.Zero, missing.GetImage().Image);
        }

        [Fact]
        public void PlaceAndSize()
        {
            var sprite = new AgkSprite(new AgkImage(40, 20));
            sprite.Position = new AGKVector2(5, 6);
            sprite.Z = 3;
            VectorTests.Near(5, 6, sprite.Position);
            Assert.Equal(3f, sprite.GetZ());
            sprite.Offset = new AGKVector2(2, 1);
            // The by-offset getters add the offset to the position, (5 + 2, 6 + 1);
            // SetPositionByOffset(0, 0) then puts that point at the origin, so the position
            // becomes (-2, -1).
            VectorTests.Near(7, 7, new AGKVector2(sprite.GetXByOffset(), sprite.GetYByOffset()));
            sprite.SetPositionByOffset(0, 0);
            VectorTests.Near(-2, -1, sprite.Position);
            sprite.SetX(1);
            sprite.SetY(2);
            VectorTests.Near(1, 2, sprite.Position);
            sprite.Angle = 90;
            Assert.Equal((float)Math.PI / 2, sprite.AngleRad, 4);
            sprite.SetAngleRad((float)Math.PI);
            Assert.Equal(180f, sprite.GetAngle(), 3);
            sprite.Depth = 4;
            Assert.Equal(4, sprite.GetDepth());

            // One size keeps the image's 2:1 shape, giving 10 x 5; -1 for the width derives it
            // from the height, 40 * 2 = 80; no arguments return to the image's 40 x 20.
            sprite.SetSize(10);
            VectorTests.Near(10, 5, sprite.Size);
            sprite.SetSize(-1, 40);
            VectorTests.Near(80, 40, sprite.Size);
            sprite.SetSize();
            VectorTests.Near(40, 20, sprite.Size);
            sprite.Size = new AGKVector2(4, 2);
            sprite.Scale = new AGKVector2(2, 3);
            // Size reports the scaled size: 4 x 2 times (2, 3) is 8 x 6.
            VectorTests.Near(8, 6, sprite.Size);
            VectorTests.Near(2, 3, new AGKVector2(sprite.ScaleX, sprite.GetScaleY()));

            // scaling by offset keeps the offset point where it is
            var byOffset = new AgkSprite(new AgkImage(10, 10));
            byOffset.SetOffset(5, 5);
            byOffset.SetPosition(100, 100);
            byOffset.SetScaleByOffset(2, 2);
            // The offset point starts at 105; scaling by 2 around it doubles the width to 20, so
            // the corner moves to 105 - 2 * 5 = 95.
            VectorTests.Near(105, 105, new AGKVector2(byOffset.GetXByOffset(), byOffset.GetYByOffset()));
            VectorTests.Near(95, 95, byOffset.Position);
            Assert.Equal(20f, byOffset.Width);
        }

        [Fact]
        public void Look()
        {
            var sprite = new AgkSprite();
            Assert.Equal(new[] { 255u, 255u, 255u, 255u }, new[] { sprite.ColorRed, sprite.ColorGreen, sprite.ColorBlue, sprite.ColorAlpha });
            sprite.SetColor(1, 2, 3);
            Assert.Equal(new[] { 1u, 2u, 3u, 255u }, new[] { sprite.GetColorRed(), sprite.GetColorGreen(), sprite.GetColorBlue(), sprite.GetColorAlpha() });
            sprite.ColorRed = 9;
            sprite.SetGreen(8);
            sprite.ColorBlue = 7;
            sprite.SetAlpha(6);
            Assert.Equal(new[] { 9u, 8u, 7u, 6u }, new[] { sprite.ColorRed, sprite.ColorGreen, sprite.ColorBlue, sprite.ColorAlpha });
            Assert.True(sprite.Visible && sprite.Active);
            sprite.Visible = false;
            sprite.SetActive(false);
            Assert.False(sprite.GetVisible() || sprite.GetActive());
            sprite.SetTransparency(2);
            Assert.Equal(ETransparencyMode.Additive, sprite.Transparency);
            sprite.Transparency = ETransparencyMode.Alpha;
            Assert.Equal(1, sprite.GetTransparencyMode());
            sprite.SetFlip(true, false);
            sprite.SetUV(0, 0, 0, 1, 1, 0, 1, 1);
            sprite.ResetUV();
            sprite.UVOffset = new AGKVector2(0.5f, 0);
            sprite.UVScale = new AGKVector2(2, 2);
            sprite.SetManageImages(true);

            var image = new AgkImage(4, 4);
            sprite.Image = image;
            Assert.Equal(image.Image, sprite.Image.Image);
            Assert.Equal(4f, sprite.Width);
            var other = new AgkImage(2, 2);
            sprite.SwitchImage(other);
            // SwitchImage replaces the image shown; HasAdditionalImages stays 0 until
            // SetAdditionalImage is called.
            Assert.Equal(other.Image, sprite.GetImage().Image);
            Assert.Equal(0, sprite.HasAdditionalImages());
            sprite.SetAdditionalImage(image, 1);
            Assert.Equal(1, sprite.ExistsAdditionalImages);
            sprite.FontImage = image;
            Assert.Equal(image.Image, sprite.GetFontImage().Image);

            Assert.False(sprite.ScissorOn);
            sprite.SetScissor(new AGKVector2(10, 20), new AGKVector2(40, 25));
            Assert.True(sprite.GetScissorOn());
            sprite.GetClipValues(out int x, out int y, out int w, out int h);
            // The second vector is the far corner, not a size: (40, 25) minus (10, 20) gives 30 x
            // 5.
            Assert.Equal(new[] { 10, 20, 30, 5 }, new[] { x, y, w, h });
            sprite.FixToScreen(true);
            Assert.Equal(1, sprite.ScrollMode);
        }

        [Fact]
        public void CachedGettersReadTheirOwnSetter()
        {
            var sprite = new AgkSprite();
            sprite.Snap = true;
            sprite.UVBorder = 0.5f;
            sprite.Fixed = true;
            sprite.Speed = 12;
            sprite.PhysicsCanRotate = true;
            sprite.PhysicsAngularVelocity = 2;
            sprite.PhysicsDamping = 0.1f;
            sprite.PhysicsAngularDamping = 0.2f;
            sprite.PhysicsIsBullet = true;
            sprite.PhysicsTorque = 3;
            Assert.True(sprite.Snap && sprite.Fixed && sprite.PhysicsCanRotate && sprite.PhysicsIsBullet);
            Assert.Equal(new[] { 0.5f, 12f, 2f, 0.1f, 0.2f, 3f },
                new[] { sprite.UVBorder, sprite.Speed, sprite.PhysicsAngularVelocity, sprite.PhysicsDamping, sprite.PhysicsAngularDamping, sprite.PhysicsTorque });
            // the method setters go to the engine only
            sprite.SetSnap(false);
            sprite.SetUVBorder(1);
            // Snap and UVBorder still hold the values set through the properties.
            Assert.True(sprite.Snap);
            Assert.Equal(0.5f, sprite.UVBorder);
        }

        [Fact]
        public void UserData()
        {
            var sprite = new AgkSprite();
            var data = Marshal.AllocHGlobal(4);
            try
            {
                // GetUserData returns the address exactly as set, and the test frees the block
                // once the check is done.
                sprite.UserData = data;
                Assert.Equal(data, sprite.GetUserData());
            }
            finally
            {
                Marshal.FreeHGlobal(data);
            }
            sprite.SetUserInt(0, 42);
            sprite.SetUserFloat(3, 1.5f);
            sprite.SetUserString(2, "name");
            Assert.Equal(42, sprite.GetUserInt(0));
            Assert.Equal(1.5f, sprite.GetUserFloat(3));
            Assert.Equal("name", sprite.GetUserString(2));
            // Unset slots read null for strings and 0 for ints, and a copied sprite keeps the
            // strings.
            Assert.Null(sprite.GetUserString(1));
            Assert.Equal(0, sprite.GetUserInt(1));
            Assert.Equal("name", new AgkSprite(sprite).GetUserString(2));
        }

        [Fact]
        public void Animation()
        {
            var sprite = new AgkSprite(new AgkImage(64, 32));
            sprite.SetAnimation(16, 16, 0);
            // A 64 x 32 image cut into 16 x 16 frames gives 4 x 2 = 8 frames, and the first frame
            // is numbered 1.
            Assert.Equal(8, sprite.FrameCount);
            Assert.Equal(1, sprite.Frame);
            sprite.Play(10);
            sprite.Update(0.25f);
            // At 10 frames a second, 0.25 s is 2.5 frames past frame 1, which gives frame 3.
            Assert.Equal(3, sprite.GetCurrentFrame());
            sprite.Update(0.6f);
            // looping: frames 4 to 8, then back to 1
            Assert.Equal(1, sprite.Frame);
            sprite.Stop();
            // A stopped sprite does not move on; after Resume, 0.1 s is one frame, from 1 to 2.
            sprite.Update(1);
            Assert.False(sprite.Playing);
            Assert.Equal(1, sprite.Frame);
            sprite.Resume();
            sprite.UpdateAnimation(0.1f);
            Assert.Equal(2, sprite.Frame);

            sprite.Play(10, false, 2, 4);
            // With no looping over frames 2 to 4, one second would be ten frames, but playback
            // stops on 4 and the sprite no longer counts as playing.
            sprite.Update(1);
            Assert.Equal(4, sprite.Frame);
            Assert.Equal(0, sprite.GetPlaying());

            sprite.Frame = 99;
            Assert.Equal(8, sprite.Frame);
            var extra = new AgkImage(8, 8);
            sprite.AddAnimationFrame(extra);
            sprite.AppendAnimation(new AgkImage(32, 16), 16, 16, 2);
            // The added frame is number 9, AppendAnimation adds two 16 x 16 frames from the 32 x
            // 16 image to make 11, and ExpandAnimationArray takes the count to 12.
            sprite.ExpandAnimationArray(12);
            Assert.Equal(12, sprite.FrameCount);
            sprite.SetFrame(9);
            Assert.Equal(extra.Image, sprite.Image.Image);
            sprite.ClearAnimationFrames();
            Assert.Equal(0, sprite.FrameCount);
            sprite.Play(10);
            Assert.False(sprite.Playing);
        }

        [Fact]
        public void HitTestsAndCollision()
        {
            var a = Box(0, 0);
            Assert.True(a.GetHitTest(5, 5));
            Assert.False(a.GetHitTest(11, 5));
            // Corners given high to low still count: (20, 20) to (9, 9) overlaps the box from 9 to
            // 10, while a box starting at x 11 misses it.
            Assert.True(a.InBox(20, 20, 9, 9));
            Assert.False(a.InBox(11, 0, 20, 20));
            // The corner (10, 10) is exactly √(9 + 16) = 5 from (13, 14) and counts as inside;
            // from (14, 14) it is √32, about 5.66.
            Assert.True(a.InCircle(13, 14, 5));
            Assert.False(a.InCircle(14, 14, 5));
            Assert.True(a.InScreen);
            // A 10-wide box at x -50 lies entirely left of the screen.
            Assert.False(Box(-50, 0).GetInScreen());

            var b = Box(15, 4);
            Assert.False(a.GetCollision(b));
            // b spans x 15 to 25 and y 4 to 14, a gap of 5 beside a; the closest points are (10,
            // 7) and (15, 7), with y 7 inside the shared range 4 to 10.
            Assert.Equal(5f, a.GetDistance(b), 4);
            VectorTests.Near(10, 7, a.DistancePoint1);
            VectorTests.Near(15, 7, a.DistancePoint2);
            b.SetPosition(13, 14);
            // At (13, 14) the nearest corners are (10, 10) and (13, 14), again 5 apart;
            // overlapping boxes collide at distance 0.
            Assert.Equal(5f, a.GetDistance(b), 4);
            b.SetPosition(5, 5);
            Assert.True(a.GetCollision(b));
            Assert.Equal(0f, a.GetDistance(b));
        }

        [Fact]
        public void WorldAndPixelConversions()
        {
            var sprite = Box(100, 50, 20, 10);
            sprite.SetOffset(10, 5);
            sprite.Angle = 90;
            // The offset point is (110, 55); the local point (3, 0), measured from it, turns 90
            // degrees to (0, 3) and lands at (110, 58), and GetXFromWorld undoes that.
            VectorTests.Near(110, 58, new AGKVector2(sprite.GetWorldXFromPoint(3, 0), sprite.GetWorldYFromPoint(3, 0)));
            VectorTests.Near(3, 0, new AGKVector2(sprite.GetXFromWorld(110, 58), sprite.GetYFromWorld(110, 58)));
            sprite.SetScale(2, 2);
            // At scale 2 one pixel is 2 units: pixel 4 is x 8, and y 6.5 is 3.25 pixels, which
            // comes back as 3.
            Assert.Equal(8f, sprite.GetXFromPixel(4));
            Assert.Equal(6f, sprite.GetYFromPixel(3));
            Assert.Equal(4, sprite.GetPixelFromX(8));
            Assert.Equal(3, sprite.GetPixelFromY(6.5f));
        }

        [Fact]
        public void ChangedFlags()
        {
            var sprite = new AgkSprite();
            Assert.False(sprite.DepthChanged || sprite.TextureChanged || sprite.TransparencyChanged);
            sprite.SetDepth(3);
            sprite.SetImage(new AgkImage(2, 2));
            sprite.SetTransparency(ETransparencyMode.Alpha);
            Assert.True(sprite.GetDepthChanged() && sprite.GetTextureChanged() && sprite.GetTransparencyChanged());
            Assert.True(sprite.IsDepthChanged);
            Assert.False(sprite.CheckDepthChanged());
            // CheckTextureChanged reports the flag and clears it, so IsTextureChanged reads false
            // afterward, while TransparencyChanged stays set.
            Assert.True(sprite.CheckTextureChanged());
            Assert.False(sprite.IsTextureChanged);
            Assert.True(sprite.TransparencyChanged);
        }

        [Fact]
        public void Shapes()
        {
            var sprite = Box(0, 0, 20, 10);
            // With no shape yet the count is 0, and the centre of mass comes out at the middle of
            // the 20 x 10 box.
            Assert.Equal(0, sprite.NumShapes);
            sprite.CalculatePhysicsCOM();
            VectorTests.Near(10, 5, sprite.PhysicsCOM);
            // The box has four vertices, the third being its corner (4, 2); the circle has none,
            // and the polygon reads its three points as x, y float pairs from unmanaged memory.
            sprite.SetShapeBox(0, 0, 4, 2);
            sprite.AddShapeCircle(1, 1, 3);
            var points = Marshal.AllocHGlobal(6 * sizeof(float));
            try
            {
                Marshal.Copy(new[] { 0f, 0f, 6f, 0f, 0f, 6f }, 0, points, 6);
                sprite.AddShapePolygon(3, points);
            }
            finally
            {
                Marshal.FreeHGlobal(points);
            }
            Assert.Equal(3, sprite.GetNumShapes());
            Assert.Equal(new[] { 4, 0, 3 }, new[] { sprite.GetShapeNumVertices(0), sprite.GetShapeNumVertices(1), sprite.GetShapeNumVertices(2) });
            Assert.Equal(new[] { 4f, 2f }, new[] { sprite.GetShapeVertexX(0, 2), sprite.GetShapeVertexY(0, 2) });
            Assert.Equal(6f, sprite.GetShapeVertexY(2, 2));
            sprite.CalculatePhysicsCOM();
            VectorTests.Near(2, 10f / 7, sprite.PhysicsCOM);
            sprite.ClearAdditionalShapes();
            Assert.Equal(1, sprite.NumShapes);
            // SetShapePolygon builds a 3-point polygon one vertex at a time, taking the index
            // second and the point after it.
            sprite.SetShapePolygon(3, 0, 1, 1);
            sprite.SetShapePolygon(3, 1, 5, 1);
            sprite.SetShapePolygon(3, 2, 3, 4);
            Assert.Equal(3, sprite.GetShapeNumVertices(0));
            Assert.Equal(4f, sprite.GetShapeVertexY(0, 2));
            sprite.SetShapeChain(2, 1, 0, 8, 9, -1);
            Assert.Equal(2, sprite.GetShapeNumVertices(0));
            Assert.Equal(0f, sprite.GetShapeVertexX(0, 5));
            sprite.SetPhysicsCOM(1, 2);
            VectorTests.Near(1, 2, new AGKVector2(sprite.PhysicsCOMX, sprite.GetPhysicsCOMY()));
        }

        [Fact]
        public void CollisionFilter()
        {
            var a = new AgkSprite();
            var b = new AgkSprite();
            Assert.True(a.GetShouldCollide(b));
            // Clearing a collide bit on a stops the default pairing, and moving b into category 2
            // brings it back; the check runs both ways, so b accepting nothing also stops it.
            a.SetCollideBit(1, 0);
            Assert.False(a.GetShouldCollide(b));
            b.SetCategoryBits(2);
            Assert.True(a.GetShouldCollide(b));
            b.SetCollideBits(0);
            Assert.False(a.GetShouldCollide(b));
            a.Group = -3;
            b.SetGroup(-3);
            // A shared negative group never collides and a shared positive group does, whatever
            // b's mask says; different groups fall back to the bits.
            Assert.False(a.GetShouldCollide(b));
            a.Group = 3;
            b.SetGroup(3);
            Assert.True(b.GetShouldCollide(a));
            Assert.Equal(3, a.GetGroup());
            b.SetGroup(4);
            a.SetCategoryBit(2, 1);
            b.SetCollideBits(2);
            Assert.True(a.GetShouldCollide(b));
        }

        [Fact]
        public void PhysicsMotion()
        {
            var sprite = Box(0, 0);
            sprite.SetPhysicsOn(ESpritePhysicsMode.Dynamic);
            sprite.PhysicsMass = 2;
            Assert.Equal(2f, sprite.GetPhysicsMass());
            sprite.PhysicsVelocity = new AGKVector2(60, 0);
            // An impulse of 120 on mass 2 adds 60 to Y; a force of 240 over one 1/60 s step adds
            // 240 / 2 / 60 = 2 to X, giving 62.
            sprite.SetPhysicsLinearImpulse(new AGKVector2(0, 0), new AGKVector2(0, 120));
            VectorTests.Near(60, 60, sprite.PhysicsVelocity);
            sprite.SetPhysicsForce(0, 0, 240, 0);
            Assert.Equal(62f, sprite.GetPhysicsVelocityX(), 4);
            sprite.SetPhysicsAngularVelocity(1);
            sprite.SetPhysicsAngularImpulse(2);
            sprite.SetPhysicsTorque(120);
            Assert.Equal(3f, sprite.GetPhysicsAngularVelocity(), 4);
            // One step of 1/60 s moves the sprite by (62, 60) / 60 and turns it by 3 rad/s / 60,
            // which the angle shows in degrees.
            sprite.UpdatePhysics();
            VectorTests.Near(62f / 60, 1, sprite.Position);
            Assert.Equal(3f / 60 * 57.29578f, sprite.Angle, 3);
            sprite.SetPhysicsFriction(0.5f);
            sprite.SetPhysicsRestitution(0.5f);
            sprite.SetPhysicsDensity(2);
            sprite.SetPhysicsIsSensor(true);

            var still = Box(0, 0);
            still.SetPhysicsOn(ESpritePhysicsMode.Static);
            still.PhysicsVelocity = new AGKVector2(60, 0);
            still.UpdatePhysics();
            Assert.Equal(0f, still.X);
            sprite.SetPhysicsOff();
            sprite.UpdatePhysics();
            VectorTests.Near(62f / 60, 1, sprite.Position);
        }

        [Fact]
        public void PhysicsCollisionAndContacts()
        {
            var a = Box(5000, 5000);
            var b = Box(5008, 5004);
            var far = Box(5100, 5000);
            // The boxes overlap but count as colliding only once physics is on; (9, 7) is local to
            // a, and adding a's position gives world (5009, 5007).
            Assert.False(a.GetPhysicsCollision(b));
            foreach (var s in new[] { a, b, far })
            {
                s.SetPhysicsOn(ESpritePhysicsMode.Dynamic);
            }
            Assert.True(a.GetPhysicsCollision(b));
            VectorTests.Near(9, 7, a.PhysicsCollision);
            VectorTests.Near(5009, 5007, a.PhysicsCollisionWorld);
            Assert.False(a.GetPhysicsCollision(far));

            Assert.Equal(1, a.GetFirstContact());
            Assert.Equal(b.SpriteID, a.GetContactSprite2().SpriteID);
            // Finalizing the wrapper returned by GetContactSprite2 leaves b in place.
            ImageTests.Collected(() => a.GetContactSprite2());
            Assert.Equal(1u, b.Created);
            VectorTests.Near(5009, 5007, a.ContactWorld);
            // After the only contact, GetNextContact returns 0 and the contact values read 0 until
            // GetFirstContact starts again.
            Assert.Equal(0, a.GetNextContact());
            Assert.Equal(0f, a.GetContactWorldX());
            Assert.Equal(1, a.GetFirstContact());
            a.PrepareToClearPhysicsContacts();
            // After PrepareToClearPhysicsContacts the contact's second sprite is a zero pointer,
            // and once b is deleted from physics, a has no contact left.
            Assert.Equal(IntPtr.Zero, a.GetContactSprite2().Sprite);
            b.SetPhysicsDelete();
            Assert.Equal(0, a.GetFirstContact());
        }
    }
}
