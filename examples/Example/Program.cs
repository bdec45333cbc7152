/*
 * Builds a 64 x 16 strip of four colored frames in memory and saves it as a PNG in the temp
 * folder. It then uses the strip as a sprite's animation and prints the sprite's place, frame and
 * hit tests, followed by a text label's size. Last, it turns one vector with a quaternion and
 * again with a matrix built from that quaternion, so the two printed results can be compared.
 */
using System;
using System.IO;
using AgkSharp;

namespace Example
{
    /// <summary>
    /// Uses the library as a small game would and prints each result.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // A 64 x 16 strip of four 16 x 16 frames: red, green, blue, white.
            int[] colors = { 0x000000FF, 0x0000FF00, 0x00FF0000, 0x00FFFFFF };
            int[] bits = new int[64 * 16];
            for (int i = 0; i < bits.Length; i++)
            {
                // i % 64 is the column within a row and / 16 picks the frame, so i = 100 gives
                // column 36, frame 2, blue; the OR sets the top byte on every pixel, and unchecked
                // is needed because 0xFF000000 is above int.MaxValue.
                bits[i] = colors[i % 64 / 16] | unchecked((int)0xFF000000);
            }
            AgkImage strip = new AgkImage(64, 16, bits);
            string file = Path.Combine(Path.GetTempPath(), "agksharp-strip.png");
            strip.Save(file);
            Console.WriteLine($"Image {strip.ImageID}: {strip.Width} x {strip.Height}, saved as {file}");

            AgkSprite hero = new AgkSprite(strip);
            hero.Position = new AGKVector2(100, 50);
            hero.Scale = new AGKVector2(2, 2);
            hero.SetAnimation(16, 16, 0);
            hero.SetSize(16, 16);
            Console.WriteLine($"Sprite {hero.SpriteID} at ({hero.X}, {hero.Y}), {hero.Width} x {hero.Height}, {hero.FrameCount} frames");
            // At 4 frames a second, each 0.25 s update below moves one frame on from frame 1.
            hero.Play(4);
            for (int update = 1; update <= 3; update++)
            {
                hero.Update(0.25f);
                Console.WriteLine($"  after update {update}: frame {hero.Frame}");
            }
            Console.WriteLine($"Hit at (110, 60): {hero.GetHitTest(110, 60)}; at (200, 60): {hero.GetHitTest(200, 60)}");

            AgkText label = new AgkText("Score: 100\nLives: 3", 20);
            label.Alignment = EAlignment.Center;
            Console.WriteLine($"Text \"{label.Label.Replace("\n", "\\n")}\": {label.Length} characters, {label.TotalWidth} x {label.TotalHeight}");

            AGKQuaternion turn = AGKQuaternion.CreateFromAngleAxis(90, AGKVector3.Vector3Up);
            AGKVector3 front = new AGKVector3(0, 0, 1);
            AGKVector3 byQuaternion = turn.TransformVector(front);
            AGKMatrix4 matrix = new AGKMatrix4(turn);
            // Sums the first three columns weighted by the vector's components; column 3 is left
            // out, so any translation in the matrix is not added.
            AGKVector4 byMatrix = matrix.Column(0) * front.X + matrix.Column(1) * front.Y + matrix.Column(2) * front.Z;
            Console.WriteLine($"(0, 0, 1) turned 90 degrees about up: by the quaternion ({byQuaternion.X:0.###}, {byQuaternion.Y:0.###}, {byQuaternion.Z:0.###}), by the matrix ({byMatrix.X:0.###}, {byMatrix.Y:0.###}, {byMatrix.Z:0.###})");
        }
    }
}
