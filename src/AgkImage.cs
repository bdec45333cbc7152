/*
 * Wraps one native image handle from AGKWrapper.dll so managed code can create, load, query and
 * configure engine images. Constructors either create a new native image, which the wrapper then
 * owns, or wrap an existing pointer or engine id without taking ownership. Almost every member
 * forwards Image plus its arguments to a matching entry point in the Dll region and returns the
 * native result unchanged. Methods that take pixel arrays copy them into unmanaged buffers for the
 * one call and free those buffers in a finally block. The filter and wrap properties remember the
 * last value set through them in private fields; the matching Set methods do not update those
 * fields.
 */
using System;
using System.Runtime.InteropServices;
namespace AgkSharp
{
    public class AgkImage
    {
        /// <summary>
        /// Native handle set once in a constructor and passed as the first argument of every
        /// instance call; it has no setter, so a wrapper never switches to another image.
        /// </summary>
        public IntPtr Image { get; }
        /// <summary>
        /// Holds only what the WrapU setter last stored; it starts at the enum's zero value and is
        /// never read back from native, so the getter reports that value until WrapU is assigned.
        /// </summary>
        private EWrapUV wrapU;
        /// <summary>
        /// Same as wrapU but for the V axis, updated only by the WrapV setter.
        /// </summary>
        private EWrapUV wrapV;
        /// <summary>
        /// Starts at Linear without any native call, so MinFilter reports Linear before the first
        /// assignment whatever the native image actually uses.
        /// </summary>
        private EMinMagFilter minFilter = EMinMagFilter.Linear;
        /// <summary>
        /// Cache for the MagFilter property, with the same Linear starting value and the same
        /// limits as minFilter.
        /// </summary>
        private EMinMagFilter magFilter = EMinMagFilter.Linear;
        /// <summary>
        /// False for a wrapper around an existing pointer or id: that image belongs to whoever
        /// made it, so only the wrapper that created it releases it.
        /// </summary>
        private readonly bool owned = true;
        

        

        /// <summary>
        /// Wraps an existing native image pointer without creating a new one; the finalizer leaves
        /// it to its owner.
        /// </summary>
        public AgkImage(IntPtr pImage) { 
            Image = pImage;
            owned = false;
        }

        /// <summary>
        /// Looks up the native pointer for an engine image id through Agk rather than allocating a
        /// new image; the engine keeps that image, so the finalizer does not release it.
        /// </summary>
        public AgkImage(uint ImageId)
        {
            Image = Agk.GetImagePtr(ImageId);
            owned = false;
        }

        /// <summary>
        /// Creates and loads in a single native call; owned keeps its default of true, so the
        /// finalizer releases this image.
        /// </summary>
        public AgkImage(string File) {
            Image = Image_CreateImageFromFile(File);
        }

        /// <summary>
        /// Creates an empty native image that this wrapper owns; content has to be supplied later
        /// through Load, LoadFromData, CreateBlankImage or a similar call.
        /// </summary>
        public AgkImage()
        {
            Image = Image_CreateImage();
        }

        /// <summary>
        /// Creates the image first and then fills it with one colour, so the handle exists before
        /// CreateColorImage is called; the byte channels widen to uint, giving each a range of 0 to
        /// 255 here.
        /// </summary>
        public AgkImage(byte Red, byte Green, byte Blue, byte Alpha)
        {
            Image = Image_CreateImage();
            Image_CreateColorImage(Image, Red, Green, Blue, Alpha);
        }

        /// <summary>
        /// The two flags become the uint format and mipmap arguments as 1 or 0; for example (256,
        /// 128) with the defaults calls CreateBlankImage(ptr, 256, 128, 0, 1).
        /// </summary>
        public AgkImage(uint Width, uint Height, Boolean Depth = false, Boolean Mipmap = true)
        {
            Image = Image_CreateImage();
            Image_CreateBlankImage(Image, Width, Height, (uint)(Depth ? 1 : 0), (uint)(Mipmap ? 1 : 0));
        }

        /// <summary>
        /// Creates an owned image and hands the pixels to LoadFromData, where the Depth flag
        /// becomes the format argument (1 or 0); the uint sizes are cast to int before the call.
        /// </summary>
        public AgkImage(uint Width, UInt32 Height, Int32[] bits, Boolean Depth = false)
        {
            Image = Image_CreateImage();
            LoadFromData((int)Width, (int)Height, bits, Depth ? 1 : 0);
        }

        

        /// <summary>
        /// Each wrapper that created its native image releases it when it is collected. Wrappers
        /// built from an existing pointer or id leave it alone.
        /// </summary>
        ~AgkImage() {
            // Only images created by this wrapper are released; pointer and id wrappers skip the
            // call, so dropping them leaves the native image in place.
            if (owned)
            {
                Image_ReleaseImage(Image);
            }
        }

        /// <summary>
        /// Static and recomputed on every read by calling the native GetMaxTextureSize; no value is
        /// cached on the managed side.
        /// </summary>
        public static int MaxTextureSize
        {
            get
            {
                return GetMaxTextureSize();
            }
        }

        /// <summary>
        /// Passes both native handles; a null Child throws NullReferenceException on Child.Image
        /// before any native call is made.
        /// </summary>
        public void AddChild(AgkImage Child)
        {
            Image_AddChild(Image, Child.Image);
        }

        public void RemoveChild(AgkImage Child) {
            Image_RemoveChild(Image, Child.Image);
        }

        /// <summary>
        /// Links this image to the sprite's native handle, read from AgkSprite.Sprite; a null
        /// Sprite fails before reaching native code.
        /// </summary>
        public void AddSprite(AgkSprite Sprite)
        {
            Image_AddSprite(Image, Sprite.Sprite);
        }

        public void RemoveSprite(AgkSprite Sprite)
        {
            Image_RemoveSprite(Image, Sprite.Sprite);
        }

        /// <summary>
        /// Forwards a raw texture id and its size to native code unchanged; nothing here checks
        /// that the id or the dimensions are valid.
        /// </summary>
        public void OverrideTexture(uint texID, int width, int height)
        {
            Image_OverrideTexture(Image, texID, width, height);
        }

        /// <summary>
        /// Allocates bits.Length * sizeof(int) bytes, copies the ints across and passes that
        /// buffer; for example a 2x2 image given 4 ints gets a 16-byte buffer. The buffer exists
        /// only for the duration of the native call and is freed in finally even if the copy
        /// throws. Nothing here compares bits.Length with width * height, and a null array throws
        /// at bits.Length before any allocation.
        /// </summary>
        public void LoadFromData(int width, int height, int[] bits, int format = 0)
        {
            IntPtr ptrToBits = Marshal.AllocHGlobal(bits.Length * sizeof(int));
            try
            {

                Marshal.Copy(bits, 0, ptrToBits, bits.Length);
                Image_LoadFromData(Image, width, height, ptrToBits, format);
            }
            finally {
                Marshal.FreeHGlobal(ptrToBits);
            }
        }

        /// <summary>
        /// Unlike LoadFromData the buffer is sized in bytes, bits.Length with no multiplier; for
        /// example a 4x2 region at four bytes per pixel needs a 32-byte array. The format value is
        /// forwarded as given and the buffer is freed in finally.
        /// </summary>
        public void LoadSubRegionFromData(int x, int y, int width, int height, byte[] bits, int format = 0)
        {

            IntPtr ptrToBits = Marshal.AllocHGlobal(bits.Length);
            try
            {
                Marshal.Copy(bits, 0, ptrToBits, bits.Length);
                Image_LoadSubRegionFromData(Image, x, y, width, height, ptrToBits, format);
            }
            finally
            {
                Marshal.FreeHGlobal(ptrToBits);
            }

        }

        /// <summary>
        /// Sizes the output as width * height * 4 bytes from two native queries, so a 64x32 image
        /// yields 8192 bytes. The native call may replace the pointer, and the copy reads from
        /// whatever ptrToObj points at afterwards. Returns the native call's int result; if
        /// anything throws, the exception propagates after the buffer is freed.
        /// </summary>
        public int GetRawData(out byte[] pData)
        {
            int length = GetWidth() * GetHeight() * 4;
            IntPtr ptrToObj = Marshal.AllocHGlobal(length);
            // Kept apart, because the native call may point ptrToObj at a buffer of its own.
            IntPtr allocated = ptrToObj;
            int result = -1;
            try
            {
                // Passed by ref so the native side can write a different data pointer back into
                // ptrToObj.
                result = Image_GetRawData(Image, ref ptrToObj);

                // pData is assigned only here, after the native call has returned, so a throw from
                // that call leaves no partly filled array for the caller.
                pData = new byte[length];

                // Copies exactly length bytes from the current ptrToObj, regardless of how much
                // data the native side actually wrote.
                Marshal.Copy(ptrToObj, pData, 0, length);
            }
            finally
            {
                // Frees the buffer allocated above, not a native one, in the finally block, so it
                // runs whether or not the copy succeeds.
                Marshal.FreeHGlobal(allocated);
            }
            return result;
        }

        int GetRawDataFull(ref IntPtr pData)
        {
            return 0;
        }

        /// <summary>
        /// Forwards to native SaveSubImages for this image; no arguments or results cross the
        /// boundary.
        /// </summary>
        public void SaveSubImages()
        {
            Image_SaveSubImages(Image);
        }

        

        /// <summary>
        /// Forwards the texture stage unchanged; stage 0 is used when the caller gives none.
        /// </summary>
        public void Bind(uint stage = 0)
        {
            Image_Bind(Image, stage);
        }

        public void UnBind()
        {
            Image_UnBind(Image);
        }

        /// <summary>
        /// Fills this image with the given screen rectangle through the native CreateFromScreen;
        /// the coordinates and size are not checked on the managed side.
        /// </summary>
        public void CreateFromScreen(int x, int y, int width, int height)
        {
            Image_CreateFromScreen(Image, x, y, width, height);
        }

        /// <summary>
        /// The body's call to Image_CopyFrom has six arguments, so it resolves to the static extern
        /// rather than to this five-argument instance method. The source is a raw pointer, not an
        /// AgkImage.
        /// </summary>
        public void Image_CopyFrom(IntPtr pFromImage, int srcX, int srcY, int width, int height)
        {
            Image_CopyFrom(Image, pFromImage, srcX, srcY, width, height);
        }

        /// <summary>
        /// Its call passes one IntPtr argument, so it binds to the static extern of the same name
        /// rather than recursing into this parameterless method.
        /// </summary>
        public Boolean Image_ChooseFromSystem()
        {
            return Image_ChooseFromSystem(Image);
        }

        public Boolean CaptureFromCamera()
        {
            return Image_CaptureFromCamera(Image);
        }

        /// <summary>
        /// The decoded text comes back through the interop string marshaler into code; the int
        /// result is the native return value passed through unchanged.
        /// </summary>
        public int DecodeQR(out String code)
        {
            return Image_DecodeQR(Image, out code);
        }

        /// <summary>
        /// The text is marshaled with the default string settings of the extern; errormode is
        /// forwarded as given.
        /// </summary>
        public Boolean EncodeQR(String text, int errormode)
        {
            return Image_EncodeQR(Image, text, errormode);
        }

        public void Print(float size)
        {
            Image_Print(Image, size);
        }

        public void GenerateMipmaps()
        {
            Image_GenerateMipmaps(Image);
        }

        /// <summary>
        /// Same native call as the byte colour constructor, but takes uint channels that are passed
        /// through without any clamping.
        /// </summary>
        public void CreateColorImage(uint red, uint green, uint blue, uint alpha)
        {
            Image_CreateColorImage(Image, red, green, blue, alpha);
        }

        /// <summary>
        /// Unlike the constructor, format and mipmap are raw uint values sent through exactly as
        /// given, not booleans mapped to 1 or 0.
        /// </summary>
        public void CreateBlankImage(uint width, uint height, uint format, uint mipmap)
        {
            Image_CreateBlankImage(Image, width, height, format, mipmap);
        }

        /// <summary>
        /// The method and the Created property beside it make the same native call; neither caches
        /// the result.
        /// </summary>
        public uint GetCreated()
        {
            return Image_GetCreated(Image);
        }

        public uint Created { get { return Image_GetCreated(Image); } }

        /// <summary>
        /// GetID and ImageID both query native code on every call; the value is not stored in the
        /// wrapper.
        /// </summary>
        public uint GetID()
        {
            return Image_GetID(Image);
        }

        public uint ImageID { get { return Image_GetID(Image); } }

        /// <summary>
        /// U1, V1, U2 and V2 each fetch one float from native code on every access, with no caching
        /// or validation here.
        /// </summary>
        public float GetU1()
        {
            return Image_GetU1(Image);
        }

        public float U1 { get { return Image_GetU1(Image); } }

        public float GetV1()
        {
            return Image_GetV1(Image);
        }

        public float V1 { get { return Image_GetV1(Image); } }

        public float GetU2()
        {
            return Image_GetU2(Image);
        }

        public float U2 { get { return Image_GetU2(Image); } }

        public float GetV2()
        {
            return Image_GetV2(Image);
        }

        public float V2
        {
            get
            {
                return Image_GetV2(Image);
            }
        }

        /// <summary>
        /// Width and Height are also read by GetRawData to size its buffer, so both come from
        /// native code at the moment of each call.
        /// </summary>
        public int GetWidth()
        {
            return Image_GetWidth(Image);
        }

        public int Width { get { return Image_GetWidth(Image); } }

        public int GetHeight()
        {
            return Image_GetHeight(Image);
        }

        public int Height { get { return Image_GetHeight(Image); } }

        /// <summary>
        /// Converts the native char pointer with PtrToStringAnsi, which copies the text into a
        /// managed string and returns null when the pointer is zero; the native memory is not freed
        /// here.
        /// </summary>
        public string GetPath()
        {
            return Marshal.PtrToStringAnsi(Image_GetPath(Image));
        }

        public string Path
        {
            get
            {
                return Marshal.PtrToStringAnsi(Image_GetPath(Image));
            }
        }

        /// <summary>
        /// HasParent and ExistsParent make the same native call and return its Boolean result
        /// unchanged.
        /// </summary>
        public Boolean HasParent()
        {
            return Image_HasParent(Image);
        }

        public Boolean ExistsParent { get { return Image_HasParent(Image); } }

        /// <summary>
        /// HasUVBounds and ExistsUVBounds make the same native call and return its Boolean result
        /// unchanged.
        /// </summary>
        public Boolean HasUVBounds()
        {
            return Image_HasUVBounds(Image);
        }

        public Boolean ExistsUVBounds {  get { return Image_HasUVBounds(Image); } }

        public Boolean IsAtlas()
        {
            return Image_IsAtlas(Image);
        }

        public Boolean Atlas
        {
            get { return Image_IsAtlas(Image); }
        }

        bool IsResized()
        {
            return Image_IsResized(Image);
        }

        bool Resized
        {
            get
            {
                return Image_IsResized(Image);
            }
        }

        /// <summary>
        /// ScaledAmount is queried anew on each read; the float comes straight from native code.
        /// </summary>
        public float GetScaledAmount()
        {
            return Image_GetScaledAmount(Image);
        }

        public float ScaledAmount
        {
            get
            {
                return Image_GetScaledAmount(Image);
            }
        }

        public Boolean IsTransparent()
        {
            return Image_IsTransparent(Image);
        }

        public Boolean Transparent { get { return Image_IsTransparent(Image); } }

        public Boolean IsDeleting()
        {
            return Image_IsDeleting(Image);
        }

        public Boolean Deleting { get { return Image_IsDeleting(Image); } }

        /// <summary>
        /// Returns a new non-owning wrapper on every call, so two results for the same parent are
        /// different objects; compare their Image values instead of the references.
        /// </summary>
        public AgkImage GetParent()
        {
            return new AgkImage(Image_GetParent(Image));
        }
        public AgkImage Parent
        {
            get
            {
                // Same as GetParent: each read of the property allocates a fresh wrapper, which
                // does not release the parent.
                return new AgkImage(Image_GetParent(Image));
            }
        }

        /// <summary>
        /// The texture id is read from native code on each call and can be passed to the static
        /// BindTexture.
        /// </summary>
        public uint GetTextureID()
        {
            return Image_GetTextureID(Image);
        }

        public uint TextureID
        {
            get
            {
                return Image_GetTextureID(Image);
            }
        }

        /// <summary>
        /// TotalWidth and TotalHeight, like the TotalWidth2 and TotalHeight2 pair below, are
        /// separate native queries that run on every read.
        /// </summary>
        public int GetTotalWidth()
        {
            return Image_GetTotalWidth(Image);
        }

        public int TotalWidth { get { return Image_GetTotalWidth(Image); } }

        public int GetTotalHeight()
        {
            return Image_GetTotalHeight(Image);
        }

        public int TotalHeight { get { return Image_GetTotalHeight(Image); } }

        public int GetTotalWidth2()
        {
            return Image_GetTotalWidth2(Image);
        }

        public int TotalWidth2 { get { return Image_GetTotalWidth2(Image); } }

        public int GetTotalHeight2()
        {
            return Image_GetTotalHeight2(Image);
        }

        public int TotalHeight2 { get { return Image_GetTotalHeight2(Image); } }

        /// <summary>
        /// Loads into the existing handle and returns the native success flag; bBlackToAlpha
        /// defaults to false here as well as in the extern.
        /// </summary>
        public Boolean Load(String szFile, Boolean bBlackToAlpha = false)
        {
            return Image_Load(Image, szFile, bBlackToAlpha); 
        }

        /// <summary>
        /// Copies both int arrays into separately allocated buffers of Length * 4 bytes, for
        /// example 100 ints giving 400 bytes, and frees both in finally. iNumSubImages is forwarded
        /// as given rather than derived from SubImageData.Length. result stays false unless the
        /// native call returns normally.
        /// </summary>
        public Boolean LoadPNGFromMemory(Int32[] InData, Int32[] SubImageData, uint iNumSubImages, Boolean bBlackToAlpha = false)
        {
            bool result = false;
            IntPtr ptrToInObj = Marshal.AllocHGlobal(InData.Length * sizeof(int));
            IntPtr ptrToSubObj = Marshal.AllocHGlobal(SubImageData.Length * sizeof(int));
            try
            {
                 Marshal.Copy(InData, 0, ptrToInObj, InData.Length);
                Marshal.Copy(SubImageData, 0, ptrToSubObj, SubImageData.Length);
                result = Image_LoadPNGFromMemory(Image, ptrToInObj, ptrToSubObj, iNumSubImages, bBlackToAlpha);
            }
            finally
            {
                Marshal.FreeHGlobal(ptrToInObj);
                Marshal.FreeHGlobal(ptrToSubObj);
            }
            return result;
        }

        /// <summary>
        /// Makes this image a sub-image of pParent's native handle; a null pParent throws before
        /// the native call.
        /// </summary>
        public Boolean LoadSubImage(AgkImage pParent, String szSubFile, Boolean bSilent = false)
        {
            return Image_LoadSubImage(Image, pParent.Image, szSubFile, bSilent);
            
        }

        /// <summary>
        /// Defines this image as the given pixel rectangle of the parent, passing the parent's
        /// handle and the four ints through unchanged.
        /// </summary>
        public void ManualSubImage(AgkImage pParent, int x, int y, int width, int height)
        {
            Image_ManualSubImage(Image, pParent.Image, x, y, width, height);
        }

        /// <summary>
        /// Forwards a size and two UV corners, (u1, v1) and (u2, v2), for this image inside the
        /// parent, with no managed checks on their ranges.
        /// </summary>
        public void OverrideSubImage(AgkImage pParent, int width, int height, float u1, float v1, float u2, float v2)
        {
            Image_OverrideSubImage(Image, pParent.Image, width, height, u1, v1, u2, v2);
        }

        /// <summary>
        /// Loads the file scaled by scaleX and scaleY; the cache int is forwarded as given and the
        /// native success flag is returned.
        /// </summary>
        public Boolean LoadResized(String szFile, float scaleX, float scaleY, int cache)
        {
            return Image_LoadResized(Image, szFile, scaleX, scaleY, cache);
        }

        /// <summary>
        /// Forwards the new size directly to native Resize for this image.
        /// </summary>
        public void Resize(int width, int height)
        {
            Image_Resize(Image, width, height);
        }

        /// <summary>
        /// CheckAndBuildAlphaPixels, CreateAlphaPixels and SetAlphaPixel forward straight to native
        /// code; SetAlphaPixel takes a single index while GetAlphaPixel below takes x and y.
        /// </summary>
        public void CheckAndBuildAlphaPixels()
        {
            Image_CheckAndBuildAlphaPixels(Image);
        }

        public void CreateAlphaPixels(int size)
        {
            Image_CreateAlphaPixels(Image, size);
        }

        public void SetAlphaPixel(int index, int value)
        {
            Image_SetAlphaPixel(Image, index, value);
        }

        public int GetAlphaPixel(int x, int y)
        {
            return Image_GetAlphaPixel(Image, x, y);
        }

        /// <summary>
        /// Same lookup as GetAlphaPixel but addressed by float texture coordinates instead of pixel
        /// coordinates.
        /// </summary>
        public int GetAlphaPixelUV(float u, float v)
        {
            return Image_GetAlphaPixelUV(Image, u, v);
        }

        /// <summary>
        /// Sends the raw mode straight to native code and does not update magFilter, so the
        /// MagFilter getter can disagree with the image after this call.
        /// </summary>
        public void SetMagFilter(uint mode)
        {
            Image_SetMagFilter(Image, mode);
        }
        /// <summary>
        /// The enum is cast to uint for the native call; like the uint overload, it leaves the
        /// cached magFilter value unchanged.
        /// </summary>
        public void SetMagFilter(EMinMagFilter mode)
        {
            Image_SetMagFilter(Image, (uint)mode);
        }

        public EMinMagFilter MagFilter
        {
            set
            {
                // The assignment stores value in magFilter first, and its result is then cast to
                // uint for the native call, so cache and image are set together.
                Image_SetMagFilter(Image, (uint)(magFilter = value));
            }
            get { return magFilter; }
        }

        /// <summary>
        /// Sends the raw mode straight to native code without touching minFilter, so MinFilter may
        /// read back an older value afterwards.
        /// </summary>
        public void SetMinFilter(uint mode)
        {
            Image_SetMinFilter(Image, mode);
        }

        /// <summary>
        /// The enum is cast to uint before the native call; the cached minFilter is left untouched.
        /// </summary>
        public void SetMinFilter(EMinMagFilter mode)
        {
            Image_SetMinFilter(Image, (uint)mode);
        }

        public EMinMagFilter MinFilter
        {
            set
            {
                // Updates minFilter before the native call by way of the assignment expression, in
                // the same way as the MagFilter setter.
                Image_SetMinFilter(Image, (uint)(minFilter = value));
            }
            get { return minFilter; }
        }

        /// <summary>
        /// Neither SetWrapU overload updates wrapU; only the WrapU setter keeps that field and the
        /// native image in step.
        /// </summary>
        public void SetWrapU(uint mode)
        {
            Image_SetWrapU(Image, mode);
        }

        public void SetWrapU(EWrapUV mode)
        {
            Image_SetWrapU(Image, (uint)mode);
        }

        public EWrapUV WrapU
        {
            set
            {
                // Stores into wrapU and passes the stored value, cast to uint, to native code in
                // one expression.
                Image_SetWrapU(Image, (uint)(wrapU = value));
            }
            get { return wrapU; }
        }
        /// <summary>
        /// Like SetWrapU, both SetWrapV overloads bypass wrapV, so the WrapV getter reflects only
        /// what its own setter last stored.
        /// </summary>
        public void SetWrapV(uint mode)
        {
            Image_SetWrapV(Image, mode);
        }

        public void SetWrapV(EWrapUV mode)
        {
            Image_SetWrapV(Image, (uint)mode);
        }

        public EWrapUV WrapV
        {
            set
            {
                // Stores into wrapV and forwards the stored value, cast to uint, to native
                // SetWrapV.
                Image_SetWrapV(Image, (uint)(wrapV = value));
            }
            get
            {
                return wrapV;
            }
        }

        /// <summary>
        /// Forwards the file name with the extern's default string marshaling; there is no return
        /// value to report success or failure.
        /// </summary>
        public void Save(String filename)
        {
            Image_Save(Image, filename);
        }

        /// <summary>
        /// Passes the source image's native handle together with the channel and offset ints,
        /// unchanged.
        /// </summary>
        public void SetMask(AgkImage SrcImage, int dst, int src, int dstx, int dsty)
        {
            Image_SetMask(Image, SrcImage.Image, dst, src, dstx, dsty);
        }

        /// <summary>
        /// Forwards the three colour ints to native code as given, without clamping or range
        /// checks.
        /// </summary>
        public void SetTransparentColor(int red, int green, int blue)
        {
            Image_SetTransparentColor(Image, red, green, blue);
        }

        #region Dll

        /// <summary>
        /// Each extern binds by EntryPoint to a qualified native function name with the Cdecl
        /// convention. The private Image_ externs take the target image pointer first, while the
        /// public static ones act without any image.
        /// </summary>
        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::CreateImageFromFile")]
        static extern IntPtr Image_CreateImageFromFile(string szFile);

        /// <summary>
        /// Called only from the finalizer, and only for owned wrappers.
        /// </summary>
        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "AGKWrapper::CImage::ReleaseImage")]
        static extern void Image_ReleaseImage(IntPtr ImgPtr);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "AGKWrapper::CImage::CreateImage")]
        static extern IntPtr Image_CreateImage();

        /// <summary>
        /// Public and static: binds a raw texture id, such as one from GetTextureID, without
        /// needing an AgkImage instance.
        /// </summary>
        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "AGKWrapper::CImage::BindTexture")]
        public static extern void BindTexture(uint iTex, uint stage=0);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "AGKWrapper::CImage::ReloadAllImages")]
        public static extern void ReloadAllImages();

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "AGKWrapper::CImage::SaveAllImages")]
        public static extern void SaveAllImages();

        /// <summary>
        /// Returns an int rather than a Boolean, so callers receive the native value without any
        /// conversion.
        /// </summary>
        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "AGKWrapper::CImage::GetSupportsNPOT")]
        public static extern int GetSupportsNPOT();

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "AGKWrapper::CImage::GetMaxTextureSize")]
        public static extern int GetMaxTextureSize();

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "AGKWrapper::CImage::AddChild")]
        static extern void Image_AddChild(IntPtr pImage, IntPtr pChild);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "AGKWrapper::CImage::RemoveChild")]
        static extern void Image_RemoveChild(IntPtr pImage, IntPtr pChild);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "AGKWrapper::CImage::AddSprite")]
        static extern void Image_AddSprite(IntPtr pImage, IntPtr pSprite);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "AGKWrapper::CImage::RemoveSprite")]
        static extern void Image_RemoveSprite(IntPtr pImage, IntPtr pSprite);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "AGKWrapper::CImage::OverrideTexture")]
        static extern void Image_OverrideTexture(IntPtr pImage, uint texID, int width, int height);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "AGKWrapper::CImage::LoadFromData")]
        static extern void Image_LoadFromData(IntPtr pImage, int width, int height, IntPtr bits, int format=0);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "AGKWrapper::CImage::LoadSubRegionFromData")]
        static extern void Image_LoadSubRegionFromData(IntPtr pImage, int x, int y, int width, int height, IntPtr bits, int format=0);

        /// <summary>
        /// The ref IntPtr marshals as a pointer to a pointer, which lets native code replace the
        /// address the caller passed in.
        /// </summary>
        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint= "AGKWrapper::CImage::GetRawData")]
        static extern int Image_GetRawData(IntPtr pImage, ref IntPtr pData);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::GetRawDataFull")]
        static extern int Image_GetRawDataFull(IntPtr pImage, ref IntPtr pData);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::SaveSubImages")]
        static extern void Image_SaveSubImages(IntPtr pImage);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::Bind")]
        static extern void Image_Bind(IntPtr pImage, uint stage=0);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::UnBind")]
        static extern void Image_UnBind(IntPtr pImage);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::CreateFromScreen")]
        static extern void Image_CreateFromScreen(IntPtr pImage, int x, int y, int width, int height);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::CopyFrom")]
        static extern void Image_CopyFrom(IntPtr pImage, IntPtr pFromImage, int srcX, int srcY, int width, int height);

        /// <summary>
        /// A Boolean return with no MarshalAs attribute is marshaled as a four-byte Win32 BOOL by
        /// default, as are the other Boolean returns in this region.
        /// </summary>
        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::ChooseFromSystem")]
        static extern Boolean Image_ChooseFromSystem(IntPtr pImage);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::CaptureFromCamera")]
        static extern Boolean Image_CaptureFromCamera(IntPtr pImage);

        /// <summary>
        /// The out String uses the default interop marshaling, which turns the native char pointer
        /// into a managed string.
        /// </summary>
        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::DecodeQR")]
        static extern int Image_DecodeQR(IntPtr pImage, out String code);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::EncodeQR")]
        static extern Boolean Image_EncodeQR(IntPtr pImage, String text, int errormode);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::Print")]
        static extern void Image_Print(IntPtr pImage, float size);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::GenerateMipmaps")]
        static extern void Image_GenerateMipmaps(IntPtr pImage);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::CreateColorImage")]
        static extern void Image_CreateColorImage(IntPtr pImage, UInt32 red, UInt32 green, UInt32 blue, UInt32 alpha);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::CreateBlankImage")]
        static extern void Image_CreateBlankImage(IntPtr pImage, UInt32 width, UInt32 height, UInt32 format, UInt32 mipmap);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::GetCreated")]
        static extern UInt32 Image_GetCreated(IntPtr pImage);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::GetID")]
        static extern UInt32 Image_GetID(IntPtr pImage);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::GetU1")]
        static extern float Image_GetU1(IntPtr pImage);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::GetV1")]
        static extern float Image_GetV1(IntPtr pImage);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::GetU2")]
        static extern float Image_GetU2(IntPtr pImage);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::GetV2")]
        static extern float Image_GetV2(IntPtr pImage);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::GetWidth")]
        static extern int Image_GetWidth(IntPtr pImage);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::GetHeight")]
        static extern int Image_GetHeight(IntPtr pImage);

        /// <summary>
        /// Returns a raw pointer rather than a string, so the conversion happens in GetPath and
        /// Path with PtrToStringAnsi.
        /// </summary>
        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::GetPath")]
        static extern IntPtr Image_GetPath(IntPtr pImage);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::HasParent")]
        static extern Boolean Image_HasParent(IntPtr pImage);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::HasUVBounds")]
        static extern Boolean Image_HasUVBounds(IntPtr pImage);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::IsAtlas")]
        static extern Boolean Image_IsAtlas(IntPtr pImage);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::IsResized")]
        static extern Boolean Image_IsResized(IntPtr pImage);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::GetScaledAmount")]
        static extern float Image_GetScaledAmount(IntPtr pImage);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::IsTransparent")]
        static extern Boolean Image_IsTransparent(IntPtr pImage);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::IsDeleting")]
        static extern Boolean Image_IsDeleting(IntPtr pImage);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::GetParent")]
        static extern IntPtr Image_GetParent(IntPtr pImage);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::GetTextureID")]
        static extern UInt32 Image_GetTextureID(IntPtr pImage);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::GetTotalWidth")]
        static extern int Image_GetTotalWidth(IntPtr pImage);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::GetTotalHeight")]
        static extern int Image_GetTotalHeight(IntPtr pImage);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::GetTotalWidth2")]
        static extern int Image_GetTotalWidth2(IntPtr pImage);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::GetTotalHeight2")]
        static extern int Image_GetTotalHeight2(IntPtr pImage);

        /// <summary>
        /// Default parameter values on externs apply only to C# call sites; the native function
        /// always receives every argument.
        /// </summary>
        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::Load")]
        static extern Boolean Image_Load(IntPtr pImage, String szFile, Boolean bBlackToAlpha = false);

        /// <summary>
        /// Receives two unmanaged buffers filled by LoadPNGFromMemory and the sub-image count as a
        /// separate UInt32.
        /// </summary>
        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::LoadPNGFromMemory")]
        static extern Boolean Image_LoadPNGFromMemory(IntPtr pImage, IntPtr pInData, IntPtr pSubImageData, UInt32 iNumSubImages, Boolean bBlackToAlpha = false);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::LoadSubImage")]
        static extern Boolean Image_LoadSubImage(IntPtr pImage, IntPtr pParent, String szSubFile, Boolean bSilent = false);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::ManualSubImage")]
        static extern void Image_ManualSubImage(IntPtr pImage, IntPtr pParent, int x, int y, int width, int height);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::OverrideSubImage")]
        static extern void Image_OverrideSubImage(IntPtr pImage, IntPtr pParent, int width, int height, float u1, float v1, float u2, float v2);

        /// <summary>
        /// PreCache and GetCachingFinished are static and take no image handle, so they act outside
        /// any single AgkImage.
        /// </summary>
        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::PreCache")]
        public static extern void PreCache(String szFile, float scaleX, float scaleY);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::GetCachingFinished")]
        public static extern int GetCachingFinished();

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::LoadResized")]
        static extern Boolean Image_LoadResized(IntPtr pImage, String szFile, float scaleX, float scaleY, int cache);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::Resize")]
        static extern void Image_Resize(IntPtr pImage, int width, int height);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::CheckAndBuildAlphaPixels")]
        static extern void Image_CheckAndBuildAlphaPixels(IntPtr pImage);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::CreateAlphaPixels")]
        static extern void Image_CreateAlphaPixels(IntPtr pImage, int size);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::SetAlphaPixel")]
        static extern void Image_SetAlphaPixel(IntPtr pImage, int index, int value);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::GetAlphaPixel")]
        static extern int Image_GetAlphaPixel(IntPtr pImage, int x, int y);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::GetAlphaPixelUV")]
        static extern int Image_GetAlphaPixelUV(IntPtr pImage, float u, float v);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::SetMagFilter")]
        static extern void Image_SetMagFilter(IntPtr pImage, uint mode);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::SetMinFilter")]
        static extern void Image_SetMinFilter(IntPtr pImage, uint mode);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::SetWrapU")]
        static extern void Image_SetWrapU(IntPtr pImage, uint mode);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::SetWrapV")]
        static extern void Image_SetWrapV(IntPtr pImage, uint mode);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::Save")]
        static extern void Image_Save(IntPtr pImage, String filename);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::SetMask")]
        static extern void Image_SetMask(IntPtr pImage, IntPtr pSrcImage, int dst, int src, int dstx, int dsty);

        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint="AGKWrapper::CImage::SetTransparentColor")]
        static extern void Image_SetTransparentColor(IntPtr pImage, int red, int green, int blue);

        #endregion
    }
}
