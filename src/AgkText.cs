/*
 * Wraps one native text object from AGKWrapper.dll in a managed class. Each instance creates a
 * native handle in its constructor, passes that handle as the first argument to every other
 * imported entry point, and releases it in its finalizer. Most members are thin pass-throughs that
 * come in two forms, a Set or Get method and a property, and both forms call the same import.
 * Eight properties keep a managed copy of the last value assigned through them and read that copy
 * back. The remaining properties query the native object on every read, and the handle must exist
 * before any other call, which is why both constructors create it first.
 */
using System;

namespace AgkSharp
{
    public class AgkText
    {
        /// <summary>
        /// Managed copies of values last assigned through the matching properties. The native
        /// object is never asked for them, so apart from label, which both constructors assign,
        /// they hold their type defaults (null, zero or false) until a property setter runs. The
        /// plain Set methods for the same settings bypass these fields entirely.
        /// </summary>
        private string label;
        private EAlignment alignment;
        private float max_width;
        private bool bold;
        private bool override_scissor;
        private bool is_fixed;
        private AgkImage font_image;
        private AgkImage extended_font_image;

        /// <summary>
        /// Each import binds an exported C++-style entry name with the Cdecl convention and default
        /// P/Invoke marshalling. Under that marshalling, bool parameters and returns travel as
        /// four-byte Win32 BOOL values and String parameters as ANSI character pointers built for
        /// the duration of the call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::Create", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern IntPtr Text_Create(Int32 Length);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::Release", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_Release(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetCreated0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern UInt32 Text_GetCreated0(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::ImageDeleting0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_ImageDeleting0(IntPtr pText, IntPtr pImage);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::ChangedAspect0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_ChangedAspect0(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetString0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetString0(IntPtr pText, String szString);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetPosition0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetPosition0(IntPtr pText, float fX, float fY);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::ReAlignSprites0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_ReAlignSprites0(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::ShiftPosition0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_ShiftPosition0(IntPtr pText, float fDiffX, float fDiffY);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetX0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetX0(IntPtr pText, float fX);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetY0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetY0(IntPtr pText, float fY);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetAngle0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetAngle0(IntPtr pText, float fA);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetAngleRad0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetAngleRad0(IntPtr pText, float fA);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetSize0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetSize0(IntPtr pText, float fSize);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetSpacing0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetSpacing0(IntPtr pText, float fSpacing);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetLineSpacing0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetLineSpacing0(IntPtr pText, float fSpacing);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetAlignment0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetAlignment0(IntPtr pText, int iMode);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetDepth0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetDepth0(IntPtr pText, int iDepth);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetVisible0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetVisible0(IntPtr pText, bool bVisible);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetColor0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetColor0(IntPtr pText, UInt32 iRed, UInt32 iGreen, UInt32 iBlue, UInt32 iAlpha);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetRed0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetRed0(IntPtr pText, UInt32 iRed);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetGreen0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetGreen0(IntPtr pText, UInt32 iGreen);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetBlue0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetBlue0(IntPtr pText, UInt32 iBlue);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetAlpha0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetAlpha0(IntPtr pText, UInt32 iAlpha);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetTransparency0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetTransparency0(IntPtr pText, int iMode);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetMaxWidth0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetMaxWidth0(IntPtr pText, float width);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetBold0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetBold0(IntPtr pText, bool bold);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetOverrideScissor0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetOverrideScissor0(IntPtr pText, bool mode);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetCharPosition0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetCharPosition0(IntPtr pText, UInt32 iIndex, float x, float y);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetCharX0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetCharX0(IntPtr pText, UInt32 iIndex, float x);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetCharY0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetCharY0(IntPtr pText, UInt32 iIndex, float y);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetCharAngle0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetCharAngle0(IntPtr pText, UInt32 iIndex, float angle);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetCharAngleRad0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetCharAngleRad0(IntPtr pText, UInt32 iIndex, float angle);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetCharColor0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetCharColor0(IntPtr pText, UInt32 iIndex, UInt32 red, UInt32 green, UInt32 blue, UInt32 alpha);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetCharRed0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetCharRed0(IntPtr pText, UInt32 iIndex, UInt32 iRed);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetCharGreen0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetCharGreen0(IntPtr pText, UInt32 iIndex, UInt32 iGreen);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetCharBlue0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetCharBlue0(IntPtr pText, UInt32 iIndex, UInt32 iBlue);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetCharAlpha0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetCharAlpha0(IntPtr pText, UInt32 iIndex, UInt32 iAlpha);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetCharBold0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetCharBold0(IntPtr pText, UInt32 index, UInt32 bold);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetCharX0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern float Text_GetCharX0(IntPtr pText, UInt32 iIndex);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetCharY0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern float Text_GetCharY0(IntPtr pText, UInt32 iIndex);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetCharWidth0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern float Text_GetCharWidth0(IntPtr pText, UInt32 iIndex);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetCharAngle0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern float Text_GetCharAngle0(IntPtr pText, UInt32 iIndex);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetCharAngleRad0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern float Text_GetCharAngleRad0(IntPtr pText, UInt32 iIndex);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetCharRed0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern UInt32 Text_GetCharRed0(IntPtr pText, UInt32 iIndex);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetCharGreen0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern UInt32 Text_GetCharGreen0(IntPtr pText, UInt32 iIndex);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetCharBlue0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern UInt32 Text_GetCharBlue0(IntPtr pText, UInt32 iIndex);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetCharAlpha0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern UInt32 Text_GetCharAlpha0(IntPtr pText, UInt32 iIndex);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetHitTest0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern bool Text_GetHitTest0(IntPtr pText, float x, float y);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::FixToScreen0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_FixToScreen0(IntPtr pText, bool mode);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetFontImage0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetFontImage0(IntPtr pText, IntPtr pImage);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetExtendedFontImage0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetExtendedFontImage0(IntPtr pText, IntPtr pImage);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::Refresh0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_Refresh0(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetX0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern float Text_GetX0(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetY0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern float Text_GetY0(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetZ0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern float Text_GetZ0(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetAngle0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern float Text_GetAngle0(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetAngleRad0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern float Text_GetAngleRad0(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetLength0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern UInt32 Text_GetLength0(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetRed0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern UInt32 Text_GetRed0(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetGreen0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern UInt32 Text_GetGreen0(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetBlue0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern UInt32 Text_GetBlue0(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetAlpha0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern UInt32 Text_GetAlpha0(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetTransparency0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int Text_GetTransparency0(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetTotalWidth0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern float Text_GetTotalWidth0(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetTotalHeight0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern float Text_GetTotalHeight0(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetVisible0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern bool Text_GetVisible0(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetDepth0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int Text_GetDepth0(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetSize0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern float Text_GetSize0(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetSpacing0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern float Text_GetSpacing0(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetLineSpacing0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern float Text_GetLineSpacing0(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::CheckDepthChanged0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern bool Text_CheckDepthChanged0(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetDepthChanged0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern bool Text_GetDepthChanged0(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetTextureChanged0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern bool Text_GetTextureChanged0(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::GetTransparencyChanged0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern bool Text_GetTransparencyChanged0(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::IsManaged0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern bool Text_IsManaged0(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::SetScissor0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_SetScissor0(IntPtr pText, float x, float y, float x2, float y2);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::Draw0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_Draw0(IntPtr pText);

        [System.Runtime.InteropServices.DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CText::Update0", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void Text_Update0(IntPtr pText, float time);

        /// <summary>
        /// Native handle returned by Text_Create. Being get-only, it can be assigned only in a
        /// constructor and stays the same for the object's lifetime; the finalizer releases it, so
        /// code that copies it elsewhere must not use the copy after this wrapper is collected.
        /// </summary>
        public IntPtr Text { get; }

        /// <summary>
        /// Always creates the native object with a length argument of 0, whatever szText holds,
        /// then pushes the text, size and bold setting through the property setters. Because fSize
        /// defaults to 12 and bBold to false, new AgkText("Hi") sends "Hi", then 12, then false to
        /// the native object.
        /// </summary>
        public AgkText(string szText, float fSize=12, bool bBold=false)
        {
            // Must run before the setters below, because each of them passes Text; without it they
            // would pass IntPtr.Zero to the native side.
            Text = Text_Create(0);

            // Going through Label rather than SetString fills the label cache. Bold likewise fills
            // its cache, while Size has no cache and is read back from the native object.
            Label = szText;
            Size = fSize;
            Bold = bBold;
        }

        /// <summary>
        /// Passes Length straight to Text_Create, then assigns an empty label so the cache and the
        /// native string both start out as "" instead of label being null. Called with no
        /// arguments, Length is 0. Bold, size and alignment are not sent here.
        /// </summary>
        public AgkText(Int32 Length=0)
        {
            Text = Text_Create(Length);

            Label = "";
        }

        /// <summary>
        /// Runs when the garbage collector finalizes this wrapper. The class has no explicit
        /// disposal, so the native object lives until collection, and its lifetime is tied to the
        /// reachability of this managed instance.
        /// </summary>
        ~AgkText()
        {
            Text_Release(Text);
        }

        /// <summary>
        /// GetCreated and Created both read the value from the native object on each call; nothing
        /// here caches it.
        /// </summary>
        public uint GetCreated()
        {
            return Text_GetCreated0(Text);
        }

        public uint Created
        {
            get { return Text_GetCreated0(Text); }
        }

        /// <summary>
        /// Forwards the image's native handle. pImage must not be null, because reading
        /// pImage.Image throws NullReferenceException before the native call is made.
        /// </summary>
        public void ImageDeleting(AgkImage pImage)
        {
            Text_ImageDeleting0(Text, pImage.Image);
        }

        public void ChangedAspect()
        {
            Text_ChangedAspect0(Text);
        }

        /// <summary>
        /// Sends the string straight to the native object without touching the label cache. Label
        /// therefore keeps returning whatever was last assigned through the property or a
        /// constructor.
        /// </summary>
        public void SetString(string szString)
        {
            Text_SetString0(Text, szString);
        }

        public string Label
        {
            get { return label; }
            // The assignment expression stores value in the cache and yields that same reference.
            // As a result, the cache and the native call always receive the same string within one
            // set.
            set { Text_SetString0(Text, label=value); }
        }

        public void SetPosition(float fX, float fY)
        {
            Text_SetPosition0(Text, fX, fY);
        }

        public void ReAlignSprites()
        {
            Text_ReAlignSprites0(Text);
        }

        public void ShiftPosition(float fDiffX, float fDiffY)
        {
            Text_ShiftPosition0(Text, fDiffX, fDiffY);
        }

        public void SetX(float fX)
        {
            Text_SetX0(Text, fX);
        }

        public void SetY(float fY)
        {
            Text_SetY0(Text, fY);
        }

        /// <summary>
        /// Degrees and radians go to separate entry points. Nothing in this class converts between
        /// them, so SetAngle(90) and SetAngleRad(90) send the same number to different imports.
        /// </summary>
        public void SetAngle(float fA)
        {
            Text_SetAngle0(Text, fA);
        }

        public void SetAngleRad(float fA)
        {
            Text_SetAngleRad0(Text, fA);
        }

        public void SetSize(float fSize)
        {
            Text_SetSize0(Text, fSize);
        }

        public void SetSpacing(float fSpacing)
        {
            Text_SetSpacing0(Text, fSpacing);
        }

        public void SetLineSpacing(float fSpacing)
        {
            Text_SetLineSpacing0(Text, fSpacing);
        }

        /// <summary>
        /// Passes iMode through unchecked. Both this overload and the enum overload leave the
        /// alignment cache alone, so Alignment keeps reporting its last property-set value.
        /// </summary>
        public void SetAlignment(Int32 iMode)
        {
            Text_SetAlignment0(Text, iMode);
        }

        /// <summary>
        /// Casts the enum to int, so any value, whether or not it names a member, reaches the
        /// native side as that number.
        /// </summary>
        public void SetAlignment(EAlignment iMode)
        {
            Text_SetAlignment0(Text, (int)iMode);
        }

        public EAlignment Alignment
        {
            get { return alignment; }
            // The cache is written first and then cast: (int)(alignment=value) sends the enum's
            // integer value. Reads never query the native object, so a freshly built instance
            // reports default(EAlignment) until this setter runs.
            set { Text_SetAlignment0(Text, (int)(alignment=value)); }
        }

        public void SetDepth(Int32 iDepth)
        {
            Text_SetDepth0(Text, iDepth);
        }

        public void SetVisible(bool bVisible)
        {
            Text_SetVisible0(Text, bVisible);
        }

        /// <summary>
        /// iAlpha defaults to 255, so SetColor(255, 0, 0) sends 255, 0, 0, 255. Components are
        /// UInt32 and are forwarded without clamping.
        /// </summary>
        public void SetColor(UInt32 iRed, UInt32 iGreen, UInt32 iBlue, UInt32 iAlpha=255)
        {
            Text_SetColor0(Text, iRed, iGreen, iBlue, iAlpha);
        }

        public void SetRed(UInt32 iRed)
        {
            Text_SetRed0(Text, iRed);
        }

        public void SetGreen(UInt32 iGreen)
        {
            Text_SetGreen0(Text, iGreen);
        }

        public void SetBlue(UInt32 iBlue)
        {
            Text_SetBlue0(Text, iBlue);
        }

        public void SetAlpha(UInt32 iAlpha)
        {
            Text_SetAlpha0(Text, iAlpha);
        }

        /// <summary>
        /// The raw integer mode is forwarded as is. The enum overload below casts to int and sends
        /// the same number through the same import.
        /// </summary>
        public void SetTransparency(Int32 iMode)
        {
            Text_SetTransparency0(Text, iMode);
        }

        public void SetTransparency(ETransparencyMode iMode)
        {
            Text_SetTransparency0(Text, (int)iMode);
        }

        /// <summary>
        /// Bypasses the max_width cache, in the same way as the other plain Set methods that have a
        /// cached property.
        /// </summary>
        public void SetMaxWidth(float width)
        {
            Text_SetMaxWidth0(Text, width);
        }

        public float MaxWidth
        {
            get { return max_width; }
            // Stores the width and sends it in one expression. MaxWidth reads 0 until this setter
            // has run, even if SetMaxWidth was called earlier.
            set { Text_SetMaxWidth0(Text, max_width=value); }
        }

        public void SetBold(bool bold)
        {
            // The parameter bold shadows the field of the same name. This call therefore reaches
            // only the native object, and the field stays unchanged.
            Text_SetBold0(Text, bold);
        }

        public bool Bold
        {
            get { return bold; }
            // The string constructor writes this property, so the field matches its bBold
            // argument. The length constructor never sends a bold value and leaves the field
            // false.
            set { Text_SetBold0(Text, bold=value); }
        }

        /// <summary>
        /// Sends the mode to the native object only; the OverrideScissor property keeps its own
        /// cached flag.
        /// </summary>
        public void SetOverrideScissor(bool mode)
        {
            Text_SetOverrideScissor0(Text, mode);
        }

        /// <summary>
        /// Reads return the cached flag, which starts false.
        /// </summary>
        public bool OverrideScissor
        {
            get { return override_scissor; }
            set { Text_SetOverrideScissor0(Text, override_scissor=value); }
        }

        /// <summary>
        /// Character indexes are passed unchecked as UInt32. Nothing here compares them with
        /// Length, so any range rule for this and the other per-character calls belongs to the
        /// native object.
        /// </summary>
        public void SetCharPosition(uint iIndex, float x, float y)
        {
            Text_SetCharPosition0(Text, iIndex, x, y);
        }

        public void SetCharX(UInt32 iIndex, float x)
        {
            Text_SetCharX0(Text, iIndex, x);
        }

        public void SetCharY(UInt32 iIndex, float y)
        {
            Text_SetCharY0(Text, iIndex, y);
        }

        public void SetCharAngle(UInt32 iIndex, float angle)
        {
            Text_SetCharAngle0(Text, iIndex, angle);
        }

        public void SetCharAngleRad(UInt32 iIndex, float angle)
        {
            Text_SetCharAngleRad0(Text, iIndex, angle);
        }

        public void SetCharColor(UInt32 iIndex, UInt32 red, UInt32 green, UInt32 blue, UInt32 alpha)
        {
            Text_SetCharColor0(Text, iIndex, red, green, blue, alpha);
        }

        public void SetCharRed(UInt32 iIndex, UInt32 iRed)
        {
            Text_SetCharRed0(Text, iIndex, iRed);
        }

        public void SetCharGreen(UInt32 iIndex, UInt32 iGreen)
        {
            Text_SetCharGreen0(Text, iIndex, iGreen);
        }

        public void SetCharBlue(UInt32 iIndex, UInt32 iBlue)
        {
            Text_SetCharBlue0(Text, iIndex, iBlue);
        }

        public void SetCharAlpha(UInt32 iIndex, UInt32 iAlpha)
        {
            Text_SetCharAlpha0(Text, iIndex, iAlpha);
        }

        /// <summary>
        /// Unlike Bold, the per-character flag is a UInt32 that is forwarded as is rather than a
        /// bool.
        /// </summary>
        public void SetCharBold(UInt32 index, UInt32 bold)
        {
            Text_SetCharBold0(Text, index, bold);
        }

        /// <summary>
        /// Each per-character getter reads one value from the native object per call. Reading both
        /// x and y of one character takes two separate calls.
        /// </summary>
        public float GetCharX(UInt32 iIndex)
        {
            return Text_GetCharX0(Text, iIndex);
        }

        public float GetCharY(UInt32 iIndex)
        {
            return Text_GetCharY0(Text, iIndex);
        }

        public float GetCharWidth(UInt32 iIndex)
        {
            return Text_GetCharWidth0(Text, iIndex);
        }

        public float GetCharAngle(UInt32 iIndex)
        {
            return Text_GetCharAngle0(Text, iIndex);
        }

        public float GetCharAngleRad(UInt32 iIndex)
        {
            return Text_GetCharAngleRad0(Text, iIndex);
        }

        public UInt32 GetCharRed(UInt32 iIndex)
        {
            return Text_GetCharRed0(Text, iIndex);
        }

        public UInt32 GetCharGreen(UInt32 iIndex)
        {
            return Text_GetCharGreen0(Text, iIndex);
        }

        public UInt32 GetCharBlue(UInt32 iIndex)
        {
            return Text_GetCharBlue0(Text, iIndex);
        }

        public UInt32 GetCharAlpha(UInt32 iIndex)
        {
            return Text_GetCharAlpha0(Text, iIndex);
        }

        /// <summary>
        /// Returns the native answer for the point (x, y). The coordinates are passed unchanged,
        /// and no conversion happens here.
        /// </summary>
        public bool GetHitTest(float x, float y)
        {
            return Text_GetHitTest0(Text, x, y);
        }

        /// <summary>
        /// Calls the native object directly; the is_fixed cache behind Fixed is not updated.
        /// </summary>
        public void FixToScreen(bool mode)
        {
            Text_FixToScreen0(Text, mode);
        }

        public bool Fixed
        {
            get { return is_fixed; }
            // is_fixed takes value first, and then the same value is sent. Fixed therefore
            // reflects only what this setter was given.
            set { Text_FixToScreen0(Text, is_fixed = value); }
        }

        /// <summary>
        /// pImage must not be null, because pImage.Image is read before the call. The font_image
        /// cache is not updated, so FontImage does not reflect this call.
        /// </summary>
        public void SetFontImage(AgkImage pImage)
        {
            Text_SetFontImage0(Text, pImage.Image);
        }

        public AgkImage FontImage
        {
            get { return font_image; }
            // The cache is assigned before .Image is read. Assigning null therefore leaves
            // font_image null and then throws NullReferenceException without reaching the native
            // call. Holding the AgkImage in the field keeps that wrapper reachable for as long as
            // this text is.
            set { Text_SetFontImage0(Text, ( font_image = value).Image); }
        }

        public void SetExtendedFontImage(AgkImage pImage)
        {
            Text_SetExtendedFontImage0(Text, pImage.Image);
        }

        public AgkImage ExtendedFontImage
        {
            get { return extended_font_image; }
            // Uses the same order as FontImage: cache first, then .Image. A null value is cached
            // and then throws, and the stored reference keeps the image wrapper reachable.
            set { Text_SetExtendedFontImage0(Text, (extended_font_image=value).Image); }
        }

        public void Refresh()
        {
            Text_Refresh0(Text);
        }

        public float GetX()
        {
            return Text_GetX0(Text);
        }
        /// <summary>
        /// X, Y, Position and Angle keep no cache: each read queries the native object and each
        /// write goes straight to it.
        /// </summary>
        public float X
        {
            get { return Text_GetX0(Text); }
            set { Text_SetX0(Text, value); }
        }

        public float GetY()
        {
            return Text_GetY0(Text);
        }
        public float Y
        {
            get { return Text_GetY0(Text); }
            set { Text_SetY0(Text, value); }
        }

        public AGKVector2 Position
        {
            // Built from two separate calls, GetX then GetY. Changing the returned AGKVector2
            // afterwards does not move the text.
            get { return new AGKVector2(GetX(), GetY()); }
            // Sends both coordinates in one SetPosition0 call rather than through SetX0 and SetY0.
            // For example, new AGKVector2(10, 20) sets x to 10 and y to 20 together.
            set { Text_SetPosition0(Text, value.X, value.Y); }
        }

        public float GetZ()
        {
            return Text_GetZ0(Text);
        }

        /// <summary>
        /// Read-only: this class imports no setter for Z.
        /// </summary>
        public float Z
        {
            get { return Text_GetZ0(Text); }
        }

        public float GetAngle()
        {
            return Text_GetAngle0(Text);
        }

        public float Angle
        {
            get { return Text_GetAngle0(Text); }
            set { Text_SetAngle0(Text, value); }
        }

        public float GetAngleRad()
        {
            return Text_GetAngleRad0(Text);
        }

        public float AngleRad
        {
            get { return Text_GetAngleRad0(Text); }
            set { Text_SetAngleRad0(Text, value); }
        }

        public UInt32 GetLength()
        {
            return Text_GetLength0(Text);
        }

        /// <summary>
        /// Read-only; taken from the native object on each read rather than from the label cache.
        /// </summary>
        public UInt32 Length
        {
            get { return Text_GetLength0(Text); }
        }

        public UInt32 GetRed()
        {
            return Text_GetRed0(Text);
        }

        public UInt32 Red
        {
            get { return Text_GetRed0(Text); }
            set { Text_SetRed0(Text, value); }
        }

        public UInt32 GetGreen()
        {
            return Text_GetGreen0(Text);
        }

        public UInt32 Green
        {
            get { return Text_GetGreen0(Text); }
            set { Text_SetGreen0(Text, value); }
        }

        public UInt32 GetBlue()
        {
            return Text_GetBlue0(Text);
        }

        public UInt32 Blue
        {
            get { return Text_GetBlue0(Text); }
            set { Text_SetBlue0(Text, value); }
        }

        public UInt32 GetAlpha()
        {
            return Text_GetAlpha0(Text);
        }

        public UInt32 Alpha
        {
            get { return Text_GetAlpha0(Text); }
            set { Text_SetAlpha0(Text, value); }
        }

        public Int32 GetTransparency()
        {
            return Text_GetTransparency0(Text);
        }

        /// <summary>
        /// Casts the raw int without checking. A value with no named ETransparencyMode member comes
        /// back as an unnamed enum value rather than as an error.
        /// </summary>
        public ETransparencyMode GetTransparencyEnum()
        {
            return (ETransparencyMode)Text_GetTransparency0(Text);
        }

        /// <summary>
        /// Private, so outside code uses GetTransparency, GetTransparencyEnum and the two
        /// SetTransparency overloads instead.
        /// </summary>
        private ETransparencyMode Transparency
        {
            get { return (ETransparencyMode)Text_GetTransparency0(Text); }
            set { Text_SetTransparency0(Text, (int)value); }
        }

        public float GetTotalWidth()
        {
            return Text_GetTotalWidth0(Text);
        }

        public float TotalWidth
        {
            get { return Text_GetTotalWidth0(Text); }
        }

        public float GetTotalHeight()
        {
            return Text_GetTotalHeight0(Text);
        }

        public float TotalHeight
        {
            get { return Text_GetTotalHeight0(Text); }
        }

        public bool GetVisible()
        {
            return Text_GetVisible0(Text);
        }

        public bool Visible
        {
            get { return Text_GetVisible0(Text); }
            set { Text_SetVisible0(Text, value); }
        }

        public Int32 GetDepth()
        {
            return Text_GetDepth0(Text);
        }

        public Int32 Depth
        {
            get { return Text_GetDepth0(Text); }
            set { Text_SetDepth0(Text, value); }
        }

        public float GetSize()
        {
            return Text_GetSize0(Text);
        }

        /// <summary>
        /// Has no cache, so the size given to the string constructor is read back from the native
        /// object.
        /// </summary>
        public float Size
        {
            get { return Text_GetSize0(Text); }
            set { Text_SetSize0(Text, value); }
        }

        public float GetSpacing()
        {
            return Text_GetSpacing0(Text);
        }

        public float Spacing
        {
            get { return Text_GetSpacing0(Text); }
            set { Text_SetSpacing0(Text, value); }
        }

        public float GetLineSpacing()
        {
            return Text_GetLineSpacing0(Text);
        }

        public float LineSpacing
        {
            get { return Text_GetLineSpacing0(Text); }
            set { Text_SetLineSpacing0(Text, value); }
        }

        /// <summary>
        /// Calls a different entry point from GetDepthChanged and DepthChanged, so the two are not
        /// aliases of each other here.
        /// </summary>
        public bool CheckDepthChanged()
        {
            return Text_CheckDepthChanged0(Text);
        }

        public bool GetDepthChanged()
        {
            return Text_GetDepthChanged0(Text);
        }

        public bool DepthChanged
        {
            get { return Text_GetDepthChanged0(Text); }
        }

        public bool GetTextureChanged()
        {
            return Text_GetTextureChanged0(Text);
        }

        public bool TextureChanged
        {
            get { return Text_GetTextureChanged0(Text); }
        }

        public bool GetTransparencyChanged()
        {
            return Text_GetTransparencyChanged0(Text);
        }

        public bool TransparencyChanged
        {
            get { return Text_GetTransparencyChanged0(Text); }
        }

        public bool IsManaged()
        {
            return Text_IsManaged0(Text);
        }

        public bool Managed
        {
            get { return Text_IsManaged0(Text); }
        }

        /// <summary>
        /// The four values are forwarded in the order x, y, x2, y2 with no reordering. A second
        /// corner that lies left of or above the first reaches the native object unchanged.
        /// </summary>
        public void SetScissor(float x, float y, float x2, float y2)
        {
            Text_SetScissor0(Text, x, y, x2, y2);
        }

        /// <summary>
        /// Issues the native draw call for this one object. No ordering with Update is enforced by
        /// this class.
        /// </summary>
        public void Draw()
        {
            Text_Draw0(Text);
        }

        /// <summary>
        /// time is forwarded unchanged; this class keeps no clock of its own.
        /// </summary>
        public void Update(float time)
        {
            Text_Update0(Text, time);
        }
    }
}
