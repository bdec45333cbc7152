/*
 * Checks the image wrapper against the native engine: images built from sizes, colors and pixel
 * arrays, PNG save and load, pixel edits, atlases and sub-images, alpha maps, QR codes and texture
 * settings. The field initializer gives each instance its own temporary folder, and Dispose
 * deletes it with its contents; xUnit makes a new instance for each test. Most results are
 * compared through Raw, which gives the image's bytes as R, G, B, A per pixel, row after row.
 * Collected is also used by the sprite tests.
 */
using System;
using System.IO;
using AgkSharp;
using Xunit;

namespace AgkSharp.Tests
{
    public class ImageTests : IDisposable
    {
        readonly string dir = Directory.CreateTempSubdirectory("agkimage").FullName;

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// One pixel as an int whose bytes in memory are R, G, B, A.
        /// </summary>
        internal static int Pixel(byte r, byte g, byte b, byte a = 255)
        {
            // ToInt32 reads the bytes in machine order, so the int, stored back to memory, holds
            // them in the same R, G, B, A order on any platform.
            return BitConverter.ToInt32(new[] { r, g, b, a });
        }

        internal static byte[] Raw(AgkImage image)
        {
            image.GetRawData(out byte[] data);
            return data;
        }

        /// <summary>
        /// Runs read, then lets the collector finalize the wrappers it left behind.
        /// </summary>
        internal static void Collected(Action read)
        {
            read();
            // The wrappers are made inside the delegate, so no local of the caller refers to them;
            // once WaitForPendingFinalizers returns, their finalizers have run and the caller can
            // check the native object.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// A 2 x 2 image: red, green / blue, transparent black.
        /// </summary>
        static AgkImage Quad()
        {
            return new AgkImage(2, 2, new[] { Pixel(255, 0, 0), Pixel(0, 255, 0), Pixel(0, 0, 255), 0 });
        }

        [Fact]
        public void MakeImages()
        {
            var blank = new AgkImage(3, 2);
            Assert.Equal(new[] { 3, 2 }, new[] { blank.Width, blank.Height });
            // 3 x 2 pixels at four bytes each is 24 bytes, all zero for a blank image.
            Assert.Equal(new byte[24], Raw(blank));
            Assert.Equal(new byte[] { 10, 20, 30, 40 }, Raw(new AgkImage(10, 20, 30, 40)));
            var quad = Quad();
            Assert.Equal(new byte[] { 255, 0, 0, 255, 0, 255, 0, 255, 0, 0, 255, 255, 0, 0, 0, 0 }, Raw(quad));
            var loaded = new AgkImage();
            // Width 1 and height 2 make two pixels, and Pixel(4, 5, 6, 7) keeps its alpha of 7
            // instead of the default 255.
            loaded.LoadFromData(1, 2, new[] { Pixel(1, 2, 3), Pixel(4, 5, 6, 7) });
            Assert.Equal(new byte[] { 1, 2, 3, 255, 4, 5, 6, 7 }, Raw(loaded));
            Assert.Null(quad.Path);
            Assert.Equal(1u, quad.Created);
            Assert.NotEqual(quad.ImageID, loaded.ImageID);
        }

        [Fact]
        public void SaveAndLoadPng()
        {
            var file = Path.Combine(dir, "quad.png");
            Quad().Save(file);
            var fromFile = new AgkImage(file);
            Assert.Equal(file, fromFile.GetPath());
            Assert.Equal(Raw(Quad()), Raw(fromFile));
            var image = new AgkImage();
            Assert.True(image.Load(file, true));
            Assert.Equal(file, image.Path);
            // Byte 15 is the alpha of the fourth pixel, the transparent black one, and it is still
            // 0 after loading with black turned transparent.
            Assert.Equal(0, Raw(image)[11 + 4]);
            // A failed Load returns false and keeps the 2 x 2 image already loaded, while the path
            // constructor gives width 0 for a missing file without throwing.
            Assert.False(image.Load(Path.Combine(dir, "missing.png")));
            Assert.Equal(2, image.Width);
            Assert.Equal(0, new AgkImage(Path.Combine(dir, "missing.png")).Width);
        }

        [Fact]
        public void BlackToAlphaClearsOnlyBlack()
        {
            var file = Path.Combine(dir, "black.png");
            new AgkImage(2, 1, new[] { Pixel(0, 0, 0), Pixel(0, 0, 1) }).Save(file);
            var image = new AgkImage();
            image.Load(file, true);
            // Only an exact (0, 0, 0) turns into (0, 0, 0, 0); (0, 0, 1), one blue step away,
            // keeps alpha 255.
            Assert.Equal(new byte[] { 0, 0, 0, 0, 0, 0, 1, 255 }, Raw(image));
        }

        [Fact]
        public void LoadPngFromMemory()
        {
            var file = Path.Combine(dir, "mem.png");
            Quad().Save(file);
            var bytes = File.ReadAllBytes(file);
            // padding after IEND is not part of the PNG
            var ints = new int[bytes.Length / 4 + 3];
            Buffer.BlockCopy(bytes, 0, ints, 0, bytes.Length);
            ints[ints.Length - 1] = -1;
            var image = new AgkImage();
            Assert.True(image.LoadPNGFromMemory(ints, new[] { 5 }, 1));
            Assert.Equal(Raw(Quad()), Raw(image));
            Assert.False(new AgkImage().LoadPNGFromMemory(new int[8], new int[0], 0));
        }

        [Fact]
        public void ChangePixels()
        {
            var image = new AgkImage(3, 3);
            // The 2 x 1 block starts at pixel (2, 1), at bytes (1 * 3 + 2) * 4 = 20 to 24; its
            // second pixel would lie past the right edge, and it is not wrapped into row 2, which
            // stays zero.
            image.LoadSubRegionFromData(2, 1, 2, 1, new byte[] { 9, 8, 7, 6, 5, 4, 3, 2 });
            var raw = Raw(image);
            Assert.Equal(new byte[] { 9, 8, 7, 6 }, raw[20..24]);
            Assert.Equal(new byte[12], raw[24..36]);
            var copy = new AgkImage();
            // Copies the 1 x 2 column at x 1 of Quad: green, then transparent black.
            copy.Image_CopyFrom(Quad().Image, 1, 0, 1, 2);
            Assert.Equal(new byte[] { 0, 255, 0, 255, 0, 0, 0, 0 }, Raw(copy));
            var resized = Quad();
            resized.Resize(4, 6);
            Assert.Equal(new[] { 4, 6 }, new[] { resized.Width, resized.Height });
            // The top-left pixel stays mostly red, with room for resampling to blend it with its
            // neighbors.
            Assert.True(Raw(resized)[0] > 200 && Raw(resized)[1] < 50);
        }

        [Fact]
        public void LoadResized()
        {
            var file = Path.Combine(dir, "big.png");
            new AgkImage(8u, 4u).Save(file);
            var image = new AgkImage();
            // Half of 8 x 4 is 4 x 2, and ScaledAmount records the 0.5; an image made in memory
            // reports 1.
            Assert.True(image.LoadResized(file, 0.5f, 0.5f, 0));
            Assert.Equal(new[] { 4, 2 }, new[] { image.Width, image.Height });
            Assert.Equal(0.5f, image.ScaledAmount);
            Assert.Equal(1f, Quad().GetScaledAmount());
            Assert.False(image.LoadResized(Path.Combine(dir, "none.png"), 2, 2, 0));
        }

        [Fact]
        public void MaskAndTransparency()
        {
            var image = new AgkImage(2, 2, new[] { Pixel(1, 1, 1), Pixel(2, 2, 2), Pixel(3, 3, 3), Pixel(4, 4, 4) });
            Assert.False(image.IsTransparent());
            var mask = new AgkImage(1, 1, new[] { Pixel(77, 0, 0) });
            // red of the mask into alpha at (1, 1)
            image.SetMask(mask, 4, 1, 1, 1);
            // Pixel (1, 1) of a 2-wide image starts at byte (1 * 2 + 1) * 4 = 12; its color stays
            // 4, 4, 4, and only alpha takes the mask's 77, which makes the image count as
            // transparent.
            Assert.Equal(new byte[] { 4, 4, 4, 77 }, Raw(image)[12..16]);
            Assert.True(image.Transparent);
            var keyed = new AgkImage(2, 1, new[] { Pixel(255, 0, 255), Pixel(255, 0, 254) });
            keyed.SetTransparentColor(255, 0, 255);
            Assert.Equal(new byte[] { 255, 0, 255, 0, 255, 0, 254, 255 }, Raw(keyed));
        }

        [Fact]
        public void FindImageById()
        {
            var image = Quad();
            // The ID constructor wraps the same native image pointer; an ID with no image gives a
            // zero pointer and width 0.
            var found = new AgkImage(image.ImageID);
            Assert.Equal(image.Image, found.Image);
            Assert.Equal(Raw(image), Raw(found));
            var none = new AgkImage(uint.MaxValue);
            Assert.Equal(IntPtr.Zero, none.Image);
            Assert.Equal(0, none.Width);
        }

        [Fact]
        public void Atlases()
        {
            var atlas = new AgkImage(8, 4, new int[32]);
            atlas.LoadSubRegionFromData(2, 1, 1, 1, new byte[] { 1, 2, 3, 4 });
            var sub = new AgkImage();
            // A 4 x 2 region at (2, 1) of the 8 x 4 atlas: U runs from 2/8 to 6/8 and V from 1/4
            // to 3/4, and the region's first pixel is the one written at (2, 1).
            sub.ManualSubImage(atlas, 2, 1, 4, 2);
            Assert.Equal(new[] { 4, 2 }, new[] { sub.Width, sub.Height });
            Assert.Equal(new[] { 0.25f, 0.25f, 0.75f, 0.75f }, new[] { sub.U1, sub.V1, sub.U2, sub.V2 });
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, Raw(sub)[0..4]);
            Assert.True(sub.HasParent());
            Assert.True(sub.HasUVBounds());
            Assert.Equal(atlas.Image, sub.GetParent().Image);
            Assert.True(atlas.IsAtlas());
            // A sub-image reports its parent's total size, 8 x 4, not its own 4 x 2.
            Assert.Equal(new[] { 8, 4 }, new[] { sub.TotalWidth, sub.TotalHeight });
            Assert.False(atlas.HasParent());
            Assert.Equal(new[] { 0f, 0f, 1f, 1f }, new[] { atlas.U1, atlas.V1, atlas.U2, atlas.V2 });
            Assert.Equal(IntPtr.Zero, atlas.Parent.Image);
            // wrappers around the parent or around its id leave the image to its owner
            Collected(() => { sub.GetParent(); _ = sub.Parent; _ = new AgkImage(atlas.ImageID); });
            // Finalizing those three wrappers did not start deleting the atlas.
            Assert.False(atlas.IsDeleting());

            var odd = new AgkImage(5, 3);
            // TotalWidth2 and TotalHeight2 round 5 x 3 up to the powers of two 8 x 4.
            Assert.Equal(new[] { 5, 3, 8, 4 }, new[] { odd.TotalWidth, odd.TotalHeight, odd.TotalWidth2, odd.TotalHeight2 });

            var over = new AgkImage();
            over.OverrideSubImage(atlas, 2, 2, 0.5f, 0.5f, 0.75f, 1f);
            Assert.Equal(new[] { 0.5f, 0.5f, 0.75f, 1f }, new[] { over.U1, over.V1, over.U2, over.V2 });
            Assert.Equal(2, over.Width);

            var child = new AgkImage();
            var other = new AgkImage(1, 1);
            // Adding a child makes the image an atlas, and removing its only child clears that
            // again.
            other.AddChild(child);
            Assert.True(other.Atlas);
            other.RemoveChild(child);
            Assert.False(other.Atlas);
        }

        [Fact]
        public void LoadSubImageFromSubimagesFile()
        {
            var file = Path.Combine(dir, "sheet.png");
            new AgkImage(8, 8).Save(file);
            // The file sits next to the image and is named after it; each line reads
            // name:x:y:width:height, so tree is 4 x 6 at (4, 2), which gives U1 = 4/8 = 0.5 and V1
            // = 2/8 = 0.25 on the 8 x 8 sheet.
            File.WriteAllLines(Path.Combine(dir, "sheet subimages.txt"), new[] { "hero:0:0:4:4", "tree:4:2:4:6" });
            var sheet = new AgkImage(file);
            var tree = new AgkImage();
            Assert.True(tree.LoadSubImage(sheet, "tree"));
            Assert.Equal(new[] { 4, 6 }, new[] { tree.Width, tree.Height });
            Assert.Equal(0.5f, tree.U1);
            Assert.Equal(0.25f, tree.V1);
            Assert.False(new AgkImage().LoadSubImage(sheet, "rock", true));
            Assert.False(new AgkImage().LoadSubImage(Quad(), "tree"));
        }

        [Fact]
        public void AlphaPixels()
        {
            var image = new AgkImage(2, 2, new[] { Pixel(1, 1, 1, 0), Pixel(1, 1, 1, 9), 0, Pixel(1, 1, 1) });
            image.CheckAndBuildAlphaPixels();
            // Alpha 0 maps to 0 and any other alpha, 9 or 255, maps to 1; the int 0 is a pixel
            // with alpha 0.
            Assert.Equal(new[] { 0, 1, 0, 1 }, new[] { image.GetAlphaPixel(0, 0), image.GetAlphaPixel(1, 0), image.GetAlphaPixel(0, 1), image.GetAlphaPixel(1, 1) });
            Assert.Equal(1, image.GetAlphaPixelUV(0.75f, 0.75f));
            image.CreateAlphaPixels(4);
            // SetAlphaPixel takes a flat index, and 2 is y * 2 + x for (0, 1), so the new map is
            // still read two wide; the rest of it reads 0, and (2, 5) lies outside it and reads 0
            // too.
            image.SetAlphaPixel(2, 5);
            Assert.Equal(5, image.GetAlphaPixel(0, 1));
            Assert.Equal(0, image.GetAlphaPixel(1, 1));
            Assert.Equal(0, image.GetAlphaPixel(2, 5));
        }

        [Fact]
        public void QrCodes()
        {
            var image = new AgkImage();
            Assert.True(image.EncodeQR("AgkSharp 42", (int)EQRErrorMode.Level2));
            Assert.True(image.Width > 0);
            // DecodeQR returns 1 and the text for the code just made, and returns 0 with an empty
            // string for an image that holds no code; encoding an empty string fails.
            Assert.Equal(1, image.DecodeQR(out string code));
            Assert.Equal("AgkSharp 42", code);
            Assert.Equal(0, Quad().DecodeQR(out code));
            Assert.Equal("", code);
            Assert.False(new AgkImage().EncodeQR("", 0));
        }

        [Fact]
        public void SettingsAndTexture()
        {
            var image = Quad();
            Assert.Equal(EMinMagFilter.Linear, image.MagFilter);
            image.MagFilter = EMinMagFilter.Nearest;
            image.MinFilter = EMinMagFilter.Nearest;
            image.WrapU = EWrapUV.Repeat;
            image.WrapV = EWrapUV.Repeat;
            Assert.Equal(new object[] { EMinMagFilter.Nearest, EMinMagFilter.Nearest, EWrapUV.Repeat, EWrapUV.Repeat },
                new object[] { image.MagFilter, image.MinFilter, image.WrapU, image.WrapV });
            // the setter methods do not touch the cached values
            image.SetMagFilter(EMinMagFilter.Linear);
            image.SetWrapU(0u);
            Assert.Equal(EMinMagFilter.Nearest, image.MagFilter);
            Assert.Equal(EWrapUV.Repeat, image.WrapU);
            // The texture ID equals the image ID until OverrideTexture replaces it and sets the
            // size to 16 x 8.
            Assert.Equal(image.ImageID, image.TextureID);
            image.OverrideTexture(77, 16, 8);
            Assert.Equal(new[] { 77, 16, 8 }, new[] { (int)image.GetTextureID(), image.Width, image.Height });
            Assert.True(AgkImage.MaxTextureSize >= 2048);
        }
    }
}
