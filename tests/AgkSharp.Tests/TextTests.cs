/*
 * Exercises AgkText through xUnit facts that each build fresh texts and check what their
 * properties and Get/Set methods report back. Expected sizes follow from the fixed-width rule
 * stated on the class. The layout checks trace character offsets through spacing, alignment and
 * wrapping. Other facts cover colour, per-character state, out-of-range indices, hit testing and
 * change flags. Several asserts show where a Set method leaves the matching property unchanged.
 */
using System;
using AgkSharp;
using Xunit;

namespace AgkSharp.Tests
{
    /// <summary>
    /// The engine stand-in's font is fixed-width: a character is half the size wide and a line is
    /// the size high.
    /// </summary>
    public class TextTests
    {
        [Fact]
        public void MakeTexts()
        {
            // Bold is the third constructor argument, and Length counts the five characters of the
            // label.
            var text = new AgkText("Hello", 10, true);
            Assert.Equal("Hello", text.Label);
            Assert.True(text.Bold);
            Assert.Equal(10f, text.Size);
            Assert.Equal(5u, text.Length);
            Assert.Equal(1u, text.Created);
            // The number-only constructor starts with an empty label, so length and width are
            // zero. The later 47-character label shows that the 32 does not cap the length.
            var empty = new AgkText(32);
            Assert.Equal("", empty.Label);
            Assert.Equal(0u, empty.GetLength());
            Assert.Equal(0f, empty.TotalWidth);
            empty.Label = "a much longer string than thirty-two characters";
            Assert.Equal(47u, empty.Length);
            // SetString skips the cached Label
            empty.SetString("abc");
            Assert.Equal(3u, empty.Length);
            // Label and Length now disagree: Label keeps the earlier string while Length follows
            // the three characters.
            Assert.Equal("a much longer string than thirty-two characters", empty.Label);
        }

        [Fact]
        public void Place()
        {
            var text = new AgkText("x");
            text.X = 3;
            text.Y = 4;
            Assert.Equal(new[] { 3f, 4f }, new[] { text.Position.X, text.Position.Y });
            text.Position = new AGKVector2(10, 20);
            // ShiftPosition adds to the current position: (10, 20) moved by (1, -1) gives (11,
            // 19).
            text.ShiftPosition(1, -1);
            Assert.Equal(new[] { 11f, 19f }, new[] { text.GetX(), text.GetY() });
            text.SetPosition(0, 0);
            text.SetX(5);
            text.SetY(6);
            Assert.Equal(new[] { 5f, 6f }, new[] { text.X, text.Y });
            // Angle is in degrees and AngleRad in radians over the same rotation, checked to four
            // and three decimal places.
            text.Angle = 90;
            Assert.Equal((float)Math.PI / 2, text.AngleRad, 4);
            text.SetAngleRad((float)Math.PI);
            Assert.Equal(180f, text.GetAngle(), 3);
            Assert.Equal(0f, text.Z);
            // Z is derived from Depth: depth 5000 reads back as 0.5, and the default depth gives
            // 0.
            text.Depth = 5000;
            Assert.Equal(0.5f, text.GetZ());
        }

        [Fact]
        public void SizeAndLayout()
        {
            var text = new AgkText("ab\ncde", 10);
            Assert.Equal(15f, text.TotalWidth);
            Assert.Equal(20f, text.TotalHeight);
            Assert.Equal(10f, text.GetCharY(3));
            text.Spacing = 1;
            text.LineSpacing = 2;
            Assert.Equal(new[] { 1f, 2f }, new[] { text.GetSpacing(), text.GetLineSpacing() });
            // Spacing adds between characters and line spacing between lines: 15 + 2 × 1 = 17
            // wide, 20 + 1 × 2 = 22 high, and d sits at 5 + 1 = 6.
            Assert.Equal(17f, text.GetTotalWidth());
            Assert.Equal(22f, text.GetTotalHeight());
            Assert.Equal(6f, text.GetCharX(4));
            text.SetSize(20);
            // Only the character width scales with size and spacing does not: 3 × 10 + 2 × 1 = 32.
            Assert.Equal(32f, text.TotalWidth);

            var aligned = new AgkText("ab\ncdef", 10);
            aligned.Alignment = EAlignment.Right;
            Assert.Equal(EAlignment.Right, aligned.Alignment);
            // Right alignment ends each line at x 0, so ab (10 wide) starts at -10 and cdef (20
            // wide) at -20. Integer 1 then centres, giving -5 for ab.
            Assert.Equal(-10f, aligned.GetCharX(0));
            Assert.Equal(-20f, aligned.GetCharX(3));
            aligned.SetAlignment(1);
            Assert.Equal(-5f, aligned.GetCharX(0));
            aligned.SetAlignment(EAlignment.Left);
            Assert.Equal(0f, aligned.GetCharX(0));

            var wrapped = new AgkText("abcdefg", 10);
            // A 16-wide limit fits three 5-wide characters per line, so abcdefg wraps as abc, def,
            // g: 15 wide and 30 high, with d starting the second line at (0, 10). A limit of 0
            // removes wrapping, giving 7 × 5 = 35.
            wrapped.MaxWidth = 16;
            Assert.Equal(16f, wrapped.MaxWidth);
            Assert.Equal(15f, wrapped.TotalWidth);
            Assert.Equal(30f, wrapped.TotalHeight);
            Assert.Equal(new[] { 0f, 10f }, new[] { wrapped.GetCharX(3), wrapped.GetCharY(3) });
            wrapped.SetMaxWidth(0);
            Assert.Equal(35f, wrapped.TotalWidth);
        }

        [Fact]
        public void Look()
        {
            var text = new AgkText("ab");
            // A new text is opaque white, with every channel at 255.
            Assert.Equal(new[] { 255u, 255u, 255u, 255u }, new[] { text.Red, text.Green, text.Blue, text.Alpha });
            text.SetColor(1, 2, 3, 4);
            Assert.Equal(new[] { 1u, 2u, 3u, 4u }, new[] { text.GetRed(), text.GetGreen(), text.GetBlue(), text.GetAlpha() });
            text.Red = 9;
            text.SetGreen(8);
            text.Blue = 7;
            text.SetAlpha(6);
            Assert.Equal(new[] { 9u, 8u, 7u, 6u }, new[] { text.Red, text.Green, text.Blue, text.Alpha });
            // Transparency has both an integer and an enum form of setter and getter.
            text.SetTransparency(2);
            Assert.Equal(2, text.GetTransparency());
            text.SetTransparency(ETransparencyMode.Alpha);
            Assert.Equal(ETransparencyMode.Alpha, text.GetTransparencyEnum());
            Assert.True(text.Visible);
            text.SetVisible(false);
            Assert.False(text.GetVisible());
            text.SetDepth(3);
            Assert.Equal(3, text.Depth);
            text.OverrideScissor = true;
            text.Fixed = true;
            Assert.True(text.OverrideScissor && text.Fixed);
            // the method setters go to the engine only
            text.SetBold(true);
            text.FixToScreen(false);
            Assert.False(text.Bold);
            Assert.True(text.Fixed);
            text.SetScissor(0, 0, 10, 10);
            var font = new AgkImage(16, 16);
            var extended = new AgkImage(16, 16);
            text.FontImage = font;
            text.ExtendedFontImage = extended;
            Assert.Same(font, text.FontImage);
            Assert.Same(extended, text.ExtendedFontImage);
            // SetFontImage follows the same pattern, so the property still returns the first
            // image.
            text.SetFontImage(extended);
            Assert.Same(font, text.FontImage);
        }

        [Fact]
        public void PerCharacter()
        {
            var text = new AgkText("abc", 10);
            // The three-argument SetColor leaves alpha at 255 and reaches each character.
            text.SetColor(10, 20, 30);
            Assert.Equal(new[] { 10u, 20u, 30u, 255u }, new[] { text.GetCharRed(1), text.GetCharGreen(1), text.GetCharBlue(1), text.GetCharAlpha(1) });
            text.SetCharColor(1, 1, 2, 3, 4);
            text.SetCharRed(2, 99);
            text.SetCharGreen(2, 98);
            text.SetCharBlue(2, 97);
            text.SetCharAlpha(2, 96);
            Assert.Equal(new[] { 1u, 2u, 3u, 4u }, new[] { text.GetCharRed(1), text.GetCharGreen(1), text.GetCharBlue(1), text.GetCharAlpha(1) });
            Assert.Equal(new[] { 99u, 98u, 97u, 96u }, new[] { text.GetCharRed(2), text.GetCharGreen(2), text.GetCharBlue(2), text.GetCharAlpha(2) });
            // Character 0 had no character-level call, so it keeps the text colour.
            Assert.Equal(10u, text.GetCharRed(0));
            // a colour of the whole text sets every character again
            text.Blue = 0;
            Assert.Equal(0u, text.GetCharBlue(2));
            // Unmoved character 1 sits one 5-wide character in. SetCharPosition and
            // SetCharX/SetCharY then override the offsets.
            Assert.Equal(new[] { 5f, 0f }, new[] { text.GetCharX(1), text.GetCharY(1) });
            text.SetCharPosition(1, 7, 8);
            text.SetCharX(2, 20);
            text.SetCharY(2, 21);
            Assert.Equal(new[] { 7f, 8f, 20f, 21f }, new[] { text.GetCharX(1), text.GetCharY(1), text.GetCharX(2), text.GetCharY(2) });
            text.SetCharAngle(0, 90);
            Assert.Equal((float)Math.PI / 2, text.GetCharAngleRad(0), 4);
            text.SetCharAngleRad(0, (float)Math.PI);
            Assert.Equal(180f, text.GetCharAngle(0), 3);
            text.SetCharBold(0, 1);
            // Bolding character 0 leaves character 2 at its 5-wide default.
            Assert.Equal(5f, text.GetCharWidth(2));
        }

        [Fact]
        public void CharacterPastTheEnd()
        {
            // Index 2 is one past the last character of ab. Setters there change nothing, getters
            // return 0, and Length stays 2.
            var text = new AgkText("ab", 10);
            text.SetCharX(2, 50);
            text.SetCharColor(7, 1, 1, 1, 1);
            Assert.Equal(0f, text.GetCharX(2));
            Assert.Equal(0f, text.GetCharWidth(2));
            Assert.Equal(0u, text.GetCharRed(7));
            Assert.Equal(2u, text.Length);
        }

        [Fact]
        public void HitTest()
        {
            // The text covers x 100 to 120 (four 5-wide characters) and y 50 to 60, so points just
            // right of it or below it miss.
            var text = new AgkText("abcd", 10);
            text.SetPosition(100, 50);
            Assert.True(text.GetHitTest(119, 59));
            Assert.False(text.GetHitTest(121, 55));
            Assert.False(text.GetHitTest(110, 61));
            // Centring moves the box left by half its width, to x 90 to 110.
            text.Alignment = EAlignment.Center;
            Assert.True(text.GetHitTest(91, 55));
            Assert.False(text.GetHitTest(111, 55));
        }

        [Fact]
        public void ChangedFlagsAndUpkeep()
        {
            var text = new AgkText("ab");
            // Change flags start clear and are set by a depth property change, a new extended font
            // image and a transparency change.
            Assert.False(text.DepthChanged || text.TextureChanged || text.TransparencyChanged);
            text.Depth = 2;
            text.SetExtendedFontImage(new AgkImage(8, 8));
            text.SetTransparency(1);
            Assert.True(text.GetDepthChanged() && text.GetTextureChanged() && text.GetTransparencyChanged());
            // Reading through the Get methods leaves the flags set, while CheckDepthChanged
            // reports true once and then clears the flag.
            Assert.True(text.CheckDepthChanged());
            Assert.False(text.CheckDepthChanged());
            Assert.False(text.DepthChanged);
            Assert.False(text.IsManaged());
            Assert.False(text.Managed);
            var font = new AgkImage(8, 8);
            text.FontImage = font;
            // The upkeep calls run in sequence without throwing and leave the layout intact: two
            // characters at the default size of 12 give a width of 12.
            text.ImageDeleting(font);
            text.ChangedAspect();
            text.ReAlignSprites();
            text.Refresh();
            text.Draw();
            text.Update(0.5f);
            Assert.Equal(12f, text.TotalWidth);
        }
    }
}
