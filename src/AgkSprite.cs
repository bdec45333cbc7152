/*
 * Wraps one native sprite from AGKWrapper.dll in a managed object by passing its handle, the
 * Sprite property, as the first argument to Cdecl P/Invoke imports. Four constructors create a
 * native sprite that this object owns and its finalizer releases. A fifth wraps a pointer it was
 * given and never releases it. Most features appear twice, as a Get/Set method and as a property
 * that call the same import, so both routes behave alike. A few properties instead keep the last
 * value assigned in a private field and never read it back. Vector properties build an AGKVector2
 * from two separate scalar calls.
 */
using System;
using System.Runtime.InteropServices;

namespace AgkSharp
{
	/// <summary>
	/// Holds no managed state beyond the handle, the ownership flag and a handful of property
	/// caches, so nearly every member costs one native call, and a property read twice can give two
	/// different answers if the native sprite changed in between.
	/// </summary>
	public class AgkSprite
	{
		/// <summary>
		/// Each EntryPoint names a member symbol exported by AGKWrapper.dll, and Cdecl makes the
		/// caller clean the stack. A wrong symbol name or calling convention shows up only at first
		/// call, as an EntryPointNotFoundException or a corrupted stack, not at load time.
		/// </summary>
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::CreateSprite0", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr Sprite_CreateSprite0();
		/// <summary>
		/// CreateSprite1 and CreateSprite3 have the same IntPtr signature; the managed constructors
		/// decide which one is used, AgkSprite arguments going to 1 and AgkImage arguments to 3, so
		/// swapping them would still compile.
		/// </summary>
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::CreateSprite1", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr Sprite_CreateSprite1(IntPtr pSprite);
		/// <summary>
		/// A string parameter with no CharSet set is marshaled by P/Invoke as an ANSI char* built
		/// for the duration of the call; the same applies to SetName, SetImage0 and SetUserString.
		/// </summary>
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::CreateSprite2", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr Sprite_CreateSprite2(string ImageFile);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::CreateSprite3", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr Sprite_CreateSprite3(IntPtr pSprite);
		/// <summary>
		/// Called only from the finalizer, and only for instances whose owned flag is true.
		/// </summary>
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::ReleaseSprite", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_ReleaseSprite(IntPtr pSprite);
		/// <summary>
		/// Returns a native char*; GetName and the Name getter copy it into a managed string and
		/// leave the native memory to the wrapper.
		/// </summary>
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetName", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr Sprite_GetName(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetCreated", CallingConvention = CallingConvention.Cdecl)]
		private static extern uint Sprite_GetCreated(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetID", CallingConvention = CallingConvention.Cdecl)]
		private static extern uint Sprite_GetID(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetX", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetX(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetY", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetY(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetZ", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetZ(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetXByOffset", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetXByOffset(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetYByOffset", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetYByOffset(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetOffsetX", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetOffsetX(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetOffsetY", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetOffsetY(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetAngle", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetAngle(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetAngleRad", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetAngleRad(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetWidth", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetWidth(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetHeight", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetHeight(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetScaleX", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetScaleX(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetScaleY", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetScaleY(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetDepth", CallingConvention = CallingConvention.Cdecl)]
		private static extern int Sprite_GetDepth(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetFrameCount", CallingConvention = CallingConvention.Cdecl)]
		private static extern int Sprite_GetFrameCount(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetCurrentFrame", CallingConvention = CallingConvention.Cdecl)]
		private static extern int Sprite_GetCurrentFrame(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetTransparencyMode", CallingConvention = CallingConvention.Cdecl)]
		private static extern int Sprite_GetTransparencyMode(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetImagePtr", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr Sprite_GetImagePtr(IntPtr pSprite);
		/// <summary>
		/// A bool return or parameter with no MarshalAs uses the default P/Invoke marshaling as a
		/// four-byte Win32 BOOL, so the native side must use that width for every bool import in
		/// this list.
		/// </summary>
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetDepthChanged", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool Sprite_GetDepthChanged(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::CheckDepthChanged", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool Sprite_CheckDepthChanged(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetTextureChanged", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool Sprite_GetTextureChanged(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::CheckTextureChanged", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool Sprite_CheckTextureChanged(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetTransparencyChanged", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool Sprite_GetTransparencyChanged(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetVisible", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool Sprite_GetVisible(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetInScreen", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool Sprite_GetInScreen(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetActive", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool Sprite_GetActive(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetHitTest", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool Sprite_GetHitTest(IntPtr pSprite, float x, float y);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetShouldCollide", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool Sprite_GetShouldCollide(IntPtr pSprite, IntPtr pSprite2);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetColorRed", CallingConvention = CallingConvention.Cdecl)]
		private static extern uint Sprite_GetColorRed(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetColorGreen", CallingConvention = CallingConvention.Cdecl)]
		private static extern uint Sprite_GetColorGreen(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetColorBlue", CallingConvention = CallingConvention.Cdecl)]
		private static extern uint Sprite_GetColorBlue(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetColorAlpha", CallingConvention = CallingConvention.Cdecl)]
		private static extern uint Sprite_GetColorAlpha(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetScrollMode", CallingConvention = CallingConvention.Cdecl)]
		private static extern int Sprite_GetScrollMode(IntPtr pSprite);
		/// <summary>
		/// GetPlaying comes back as an int rather than bool; the Playing property converts it and
		/// GetPlaying passes it through raw.
		/// </summary>
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetPlaying", CallingConvention = CallingConvention.Cdecl)]
		private static extern int Sprite_GetPlaying(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetScissorOn", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool Sprite_GetScissorOn(IntPtr pSprite);
		/// <summary>
		/// The four out ints are filled in by the native call; GetClipValues passes its own out
		/// parameters straight through.
		/// </summary>
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetClipValues", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_GetClipValues(IntPtr pSprite, out int x, out int y, out int width, out int height);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetGroup", CallingConvention = CallingConvention.Cdecl)]
		private static extern int Sprite_GetGroup(IntPtr pSprite);
		/// <summary>
		/// Returns an int rather than a bool; both HasAdditionalImages and ExistsAdditionalImages
		/// return it unchanged.
		/// </summary>
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::HasAdditionalImages", CallingConvention = CallingConvention.Cdecl)]
		private static extern int Sprite_HasAdditionalImages(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetXFromPixel", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetXFromPixel(IntPtr pSprite, int x);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetYFromPixel", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetYFromPixel(IntPtr pSprite, int y);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetPixelFromX", CallingConvention = CallingConvention.Cdecl)]
		private static extern int Sprite_GetPixelFromX(IntPtr pSprite, float x);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetPixelFromY", CallingConvention = CallingConvention.Cdecl)]
		private static extern int Sprite_GetPixelFromY(IntPtr pSprite, float y);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetWorldXFromPoint", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetWorldXFromPoint(IntPtr pSprite, float x, float y);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetWorldYFromPoint", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetWorldYFromPoint(IntPtr pSprite, float x, float y);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetXFromWorld", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetXFromWorld(IntPtr pSprite, float x, float y);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetYFromWorld", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetYFromWorld(IntPtr pSprite, float x, float y);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetBone", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetBone(IntPtr pSprite, IntPtr bone);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetName", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetName(IntPtr pSprite, string name);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetID", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetID(IntPtr pSprite, uint ID);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetVisible", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetVisible(IntPtr pSprite, bool bVisible);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetActive", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetActive(IntPtr pSprite, bool bActive);
		/// <summary>
		/// Default values on an extern method are filled in by the compiler at each call site, so a
		/// call that omits iAlpha sends 255 across the boundary.
		/// </summary>
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetColor", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetColor(IntPtr pSprite, uint iRed, uint iGreen, uint iBlue, uint iAlpha = 255);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetRed", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetRed(IntPtr pSprite, uint iRed);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetGreen", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetGreen(IntPtr pSprite, uint iGreen);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetBlue", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetBlue(IntPtr pSprite, uint iBlue);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetAlpha", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetAlpha(IntPtr pSprite, uint iAlpha);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetFlip", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetFlip(IntPtr pSprite, bool horz, bool vert);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetSnap", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetSnap(IntPtr pSprite, bool snap);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetPosition", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetPosition(IntPtr pSprite, float fX, float fY);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetPositionByOffset", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetPositionByOffset(IntPtr pSprite, float fX, float fY);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetX", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetX(IntPtr pSprite, float fX);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetY", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetY(IntPtr pSprite, float fY);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetZ", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetZ(IntPtr pSprite, float fZ);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetAngle", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetAngle(IntPtr pSprite, float fAngle);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetAngleRad", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetAngleRad(IntPtr pSprite, float fAngleRad);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetDepth", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetDepth(IntPtr pSprite, int iDepth);
		/// <summary>
		/// The Size setter calls this with two arguments, so it always sends bUpdateShape as true
		/// from these defaults.
		/// </summary>
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetSize", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetSize(IntPtr pSprite, float iWidth = -1, float iHeight = -1, bool bUpdateShape = true);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetScale", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetScale(IntPtr pSprite, float x, float y);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetScaleByOffset", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetScaleByOffset(IntPtr pSprite, float x, float y);
		/// <summary>
		/// SetImage0 and SetImage1 are reached through the two SetImage overloads; the
		/// bUpdateCollisionShape default of false is the value the Image property setter also uses.
		/// </summary>
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetImage0", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetImage0(IntPtr pSprite, string szImage, bool bUpdateCollisionShape = false);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetImage1", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetImage1(IntPtr pSprite, IntPtr pImage, bool bUpdateCollisionShape = false);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetAdditionalImage", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetAdditionalImage(IntPtr pSprite, IntPtr pImage, int stage);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SwitchImage", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SwitchImage(IntPtr pSprite, IntPtr pImage, bool bUpdateCollisionShape = false);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetTransparency", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetTransparency(IntPtr pSprite, int mode);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetOffset", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetOffset(IntPtr pSprite, float x, float y);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetUVBorder", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetUVBorder(IntPtr pSprite, float border);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetUVOffset", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetUVOffset(IntPtr pSprite, float u, float v);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetUVScale", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetUVScale(IntPtr pSprite, float scaleU, float scaleV);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::FixToScreen", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_FixToScreen(IntPtr pSprite, bool mode);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetScissor", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetScissor(IntPtr pSprite, float x, float y, float x2, float y2);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetUV", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetUV(IntPtr pSprite, float u1, float v1, float u2, float v2, float u3, float v3, float u4, float v4);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::ResetUV", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_ResetUV(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetManageImages", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetManageImages(IntPtr pSprite, bool mode);
		/// <summary>
		/// The data pointer is passed through untouched; nothing here pins, copies or frees
		/// whatever it points to.
		/// </summary>
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetUserData", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetUserData(IntPtr pSprite, IntPtr data);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetUserData", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr Sprite_GetUserData(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetUserInt", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetUserInt(IntPtr pSprite, int index, int value);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetUserFloat", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetUserFloat(IntPtr pSprite, int index, float value);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetUserString", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetUserString(IntPtr pSprite, int index, string value);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetUserInt", CallingConvention = CallingConvention.Cdecl)]
		private static extern int Sprite_GetUserInt(IntPtr pSprite, int index);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetUserFloat", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetUserFloat(IntPtr pSprite, int index);
		/// <summary>
		/// Returns a native char* that GetUserString copies with PtrToStringAnsi.
		/// </summary>
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetUserString", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr Sprite_GetUserString(IntPtr pSprite, int index);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetFontImage", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetFontImage(IntPtr pSprite, IntPtr pFontImage, float scale);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetFontImage", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr Sprite_GetFontImage(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetAnimation", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetAnimation(IntPtr pSprite, int iFrameWidth, int iFrameHeight, int iFrameCount);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::AppendAnimation", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_AppendAnimation(IntPtr pSprite, IntPtr pImage, int iFrameWidth, int iFrameHeight, int iFrameCount);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::AddAnimationFrame", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_AddAnimationFrame(IntPtr pSprite, IntPtr pImage);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::ExpandAnimationArray", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_ExpandAnimationArray(IntPtr pSprite, int newTotalFrames);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::ClearAnimationFrames", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_ClearAnimationFrames(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetFrame", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetFrame(IntPtr pSprite, int iFrame);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetSpeed", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetSpeed(IntPtr pSprite, float fFps);
		/// <summary>
		/// The Play method repeats these defaults, so an omitted bLoop, iStart or iEnd reaches
		/// native code as true, -1 and -1.
		/// </summary>
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::Play", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_Play(IntPtr pSprite, float fFps, bool bLoop = true, int iStart = -1, int iEnd = -1);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::Stop", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_Stop(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::Resume", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_Resume(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::CheckImages", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_CheckImages(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::Draw", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_Draw(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::Update", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_Update(IntPtr pSprite, float time);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::UpdateAnimation", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_UpdateAnimation(IntPtr pSprite, float time);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::InBox", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool Sprite_InBox(IntPtr pSprite, float x1, float y1, float x2, float y2);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::InCircle", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool Sprite_InCircle(IntPtr pSprite, float x1, float y1, float radius);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetCollision", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool Sprite_GetCollision(IntPtr pSprite, IntPtr pSprite2);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetDistance", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetDistance(IntPtr pSprite, IntPtr pSprite2);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetDistancePoint1X", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetDistancePoint1X(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetDistancePoint1Y", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetDistancePoint1Y(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetDistancePoint2X", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetDistancePoint2X(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetDistancePoint2Y", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetDistancePoint2Y(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetPhysicsCollision", CallingConvention = CallingConvention.Cdecl)]
		private static extern bool Sprite_GetPhysicsCollision(IntPtr pSprite, IntPtr pSprite2);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetPhysicsCollisionX", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetPhysicsCollisionX(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetPhysicsCollisionY", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetPhysicsCollisionY(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetPhysicsCollisionWorldX", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetPhysicsCollisionWorldX(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetPhysicsCollisionWorldY", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetPhysicsCollisionWorldY(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetPhysicsMass", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetPhysicsMass(IntPtr pSprite);
		/// <summary>
		/// Shape setters here default shapeID to -1; SetShapeChain0 and SetShapeChain1 below have
		/// no default and must always be given one.
		/// </summary>
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetShapeBox", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetShapeBox(IntPtr pSprite, float x, float y, float x2, float y2, float angle = 0, int shapeID = -1);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetShapeCircle", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetShapeCircle(IntPtr pSprite, float x, float y, float raduis, int shapeID = -1);
		/// <summary>
		/// pPoints is an unmanaged pointer handed over unchanged; the managed side neither marshals
		/// nor checks the buffer, so its size must agree with numPoints and it must stay valid for
		/// the call.
		/// </summary>
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetShapePolygon0", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetShapePolygon0(IntPtr pSprite, uint numPoints, IntPtr pPoints, int shapeID = -1);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetShapePolygon1", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetShapePolygon1(IntPtr pSprite, uint numPoints, uint index, float x, float y, int shapeID = -1);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetShapeChain0", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetShapeChain0(IntPtr pSprite, uint numPoints, IntPtr pPoints, int loop, int shapeID);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetShapeChain1", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetShapeChain1(IntPtr pSprite, uint numPoints, uint index, int loop, float x, float y, int shapeID);
		/// <summary>
		/// The AddShape imports take no shapeID at all, unlike the SetShape imports above.
		/// </summary>
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::AddShapeBox", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_AddShapeBox(IntPtr pSprite, float x, float y, float x2, float y2, float angle = 0);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::AddShapeCircle", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_AddShapeCircle(IntPtr pSprite, float x, float y, float raduis);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::AddShapePolygon0", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_AddShapePolygon0(IntPtr pSprite, uint numPoints, IntPtr pPoints);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::AddShapePolygon1", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_AddShapePolygon1(IntPtr pSprite, uint numPoints, uint index, float x, float y);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::AddShapeChain0", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_AddShapeChain0(IntPtr pSprite, uint numPoints, IntPtr pPoints, int loop);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::AddShapeChain1", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_AddShapeChain1(IntPtr pSprite, uint numPoints, uint index, int loop, float x, float y);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::ClearAdditionalShapes", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_ClearAdditionalShapes(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetNumShapes", CallingConvention = CallingConvention.Cdecl)]
		private static extern int Sprite_GetNumShapes(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetShapeNumVertices", CallingConvention = CallingConvention.Cdecl)]
		private static extern int Sprite_GetShapeNumVertices(IntPtr pSprite, int shapeID);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetShapeVertexX", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetShapeVertexX(IntPtr pSprite, int shapeID, int vertex);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetShapeVertexY", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetShapeVertexY(IntPtr pSprite, int shapeID, int vertex);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::CalculatePhysicsCOM", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_CalculatePhysicsCOM(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetPhysicsCOM", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetPhysicsCOM(IntPtr pSprite, float x, float y);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetPhysicsCOMX", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetPhysicsCOMX(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetPhysicsCOMY", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetPhysicsCOMY(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetGroup", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetGroup(IntPtr pSprite, int group, int shapeID = -1);
		/// <summary>
		/// categories and mask are unsigned bit sets, while the single-bit variants take a category
		/// number and an int flag.
		/// </summary>
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetCategoryBits", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetCategoryBits(IntPtr pSprite, uint categories, int shapeID = -1);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetCategoryBit", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetCategoryBit(IntPtr pSprite, uint category, int flag, int shapeID = -1);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetCollideBits", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetCollideBits(IntPtr pSprite, uint mask, int shapeID = -1);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetCollideBit", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetCollideBit(IntPtr pSprite, uint category, int flag, int shapeID = -1);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::PrepareToClearPhysicsContacts", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_PrepareToClearPhysicsContacts(IntPtr pSprite);
		/// <summary>
		/// Receives the enum value minus one from SetPhysicsOn, not the enum value itself.
		/// </summary>
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetPhysicsOn", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetPhysicsOn(IntPtr pSprite, int mode);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetPhysicsOff", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetPhysicsOff(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetPhysicsDelete", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetPhysicsDelete(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetPhysicsFriction", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetPhysicsFriction(IntPtr pSprite, float friction, int shapeID = -1);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetPhysicsRestitution", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetPhysicsRestitution(IntPtr pSprite, float restitution, int shapeID = -1);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetPhysicsDensity", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetPhysicsDensity(IntPtr pSprite, float density, int shapeID = -1);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetPhysicsCanRotate", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetPhysicsCanRotate(IntPtr pSprite, bool rotate);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetPhysicsVelocity", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetPhysicsVelocity(IntPtr pSprite, float vx, float vy);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetPhysicsAngularVelocity", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetPhysicsAngularVelocity(IntPtr pSprite, float va);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetPhysicsDamping", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetPhysicsDamping(IntPtr pSprite, float damp);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetPhysicsAngularDamping", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetPhysicsAngularDamping(IntPtr pSprite, float damp);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetPhysicsIsBullet", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetPhysicsIsBullet(IntPtr pSprite, bool bullet);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetPhysicsMass", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetPhysicsMass(IntPtr pSprite, float mass);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetPhysicsIsSensor", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetPhysicsIsSensor(IntPtr pSprite, bool sensor, int shapeID = -1);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetPhysicsVelocityX", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetPhysicsVelocityX(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetPhysicsVelocityY", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetPhysicsVelocityY(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetPhysicsAngularVelocity", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetPhysicsAngularVelocity(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetPhysicsForce", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetPhysicsForce(IntPtr pSprite, float x, float y, float vx, float vy);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetPhysicsTorque", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetPhysicsTorque(IntPtr pSprite, float a);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetPhysicsLinearImpulse", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetPhysicsLinearImpulse(IntPtr pSprite, float x, float y, float vx, float vy);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::SetPhysicsAngularImpulse", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_SetPhysicsAngularImpulse(IntPtr pSprite, float a);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetFirstContact", CallingConvention = CallingConvention.Cdecl)]
		private static extern int Sprite_GetFirstContact(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetNextContact", CallingConvention = CallingConvention.Cdecl)]
		private static extern int Sprite_GetNextContact(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetContactWorldX", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetContactWorldX(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetContactWorldY", CallingConvention = CallingConvention.Cdecl)]
		private static extern float Sprite_GetContactWorldY(IntPtr pSprite);
		/// <summary>
		/// Returns a raw pointer to another native sprite; GetContactSprite2 wraps it without
		/// taking ownership.
		/// </summary>
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::GetContactSprite2", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr Sprite_GetContactSprite2(IntPtr pSprite);
		[DllImport("AGKWrapper.dll", EntryPoint = "AGKWrapper::CSprite::UpdatePhysics", CallingConvention = CallingConvention.Cdecl)]
		private static extern void Sprite_UpdatePhysics(IntPtr pSprite);

		/// <summary>
		/// Get-only and assigned only in constructors, so a wrapper never changes which native
		/// sprite it addresses; every instance member reads it.
		/// </summary>
		public IntPtr Sprite { get; }
		/// <summary>
		/// False for a wrapper around an existing pointer, whose sprite belongs to whoever made it.
		/// </summary>
		private readonly bool owned = true;
		/// <summary>
		/// Wraps an existing native sprite without creating one. The finalizer leaves this pointer
		/// to its owner.
		/// </summary>
		public AgkSprite(IntPtr pSprite)
		{
			// Stores the caller's pointer as is, with no check for zero.
			Sprite = pSprite;
			// The field initializer has already set owned to true before this body runs; this line
			// is the only place it becomes false.
			owned = false;
		}
		/// <summary>
		/// Creates a fresh native sprite through CreateSprite0; this instance owns it.
		/// </summary>
		public AgkSprite()
		{
			Sprite = Sprite_CreateSprite0();
		}
		/// <summary>
		/// Dereferences Other.Sprite, so a null Other throws NullReferenceException before any
		/// native call. The handle returned by CreateSprite1 is owned by this instance regardless
		/// of whether Other owns its own.
		/// </summary>
		public AgkSprite(AgkSprite Other)
		{
			Sprite = Sprite_CreateSprite1(Other.Sprite);
		}
		/// <summary>
		/// The file path is marshaled as ANSI; the native create call receives it as is.
		/// </summary>
		public AgkSprite(string File)
		{
			Sprite = Sprite_CreateSprite2(File);
		}
		/// <summary>
		/// Passes the image wrapper's handle to CreateSprite3; a null Image throws before the
		/// native call. The new sprite is owned here, but the image wrapper's lifetime is not tied
		/// to this object.
		/// </summary>
		public AgkSprite(AgkImage Image)
		{
			Sprite = Sprite_CreateSprite3(Image.Image);
		}
		/// <summary>
		/// Runs on the finalizer thread whenever the garbage collector reclaims this object, with
		/// no Dispose path. A wrapper from the IntPtr constructor or GetContactSprite2 does not
		/// release the pointer.
		/// </summary>
		~AgkSprite()
		{
			// owned is readonly, so the choice to release is fixed at construction and cannot
			// change later.
			if (owned)
			{
				// Release happens on the finalizer thread, so the native ReleaseSprite must
				// tolerate being called from a thread other than the one that created the sprite.
				Sprite_ReleaseSprite(this.Sprite);
			}
		}

		public string GetName()
		{
			// PtrToStringAnsi copies bytes up to the first NUL; a zero pointer yields null rather
			// than an empty string.
			return Marshal.PtrToStringAnsi(Sprite_GetName(Sprite));
		}
		/// <summary>
		/// Reads the same way as GetName and writes through SetName, so the property and the
		/// methods are interchangeable.
		/// </summary>
		public string Name
		{
			get { return Marshal.PtrToStringAnsi(Sprite_GetName(Sprite)); }
			set { Sprite_SetName(Sprite, value); }
		}
		public uint GetCreated()
		{
			return Sprite_GetCreated(Sprite);
		}
		/// <summary>
		/// Read-only; returns the raw uint from GetCreated.
		/// </summary>
		public uint Created
		{
			get { return Sprite_GetCreated(Sprite); }
		}
		/// <summary>
		/// Maps to the native GetID and SetID entry points.
		/// </summary>
		public uint SpriteID
		{
			get { return Sprite_GetID(Sprite); }
			set { Sprite_SetID(Sprite, value); }
		}
		public float GetX()
		{
			return Sprite_GetX(Sprite);
		}
		/// <summary>
		/// Each access is a native call; the getter matches GetX and the setter matches SetX.
		/// </summary>
		public float X
		{
			get { return Sprite_GetX(Sprite); }
			set { Sprite_SetX(Sprite, value); }
		}
		public float GetY()
		{
			return Sprite_GetY(Sprite);
		}
		public float Y
		{
			get { return Sprite_GetY(Sprite); }
			set { Sprite_SetY(Sprite, value); }
		}
		public float GetZ()
		{
			return Sprite_GetZ(Sprite);
		}
		public float Z
		{
			get { return Sprite_GetZ(Sprite); }
			set { Sprite_SetZ(Sprite, value); }
		}
		/// <summary>
		/// The getter makes two native calls, one for X and one for Y; the setter makes a single
		/// SetPosition call with both values.
		/// </summary>
		public AGKVector2 Position
		{
			get { return new AGKVector2(X, Y); }
			set { Sprite_SetPosition(Sprite, value.X, value.Y); }
		}
		/// <summary>
		/// GetXByOffset and GetYByOffset have no property form and no matching single-axis setter;
		/// SetPositionByOffset is the write side.
		/// </summary>
		public float GetXByOffset()
		{
			return Sprite_GetXByOffset(Sprite);
		}
		public float GetYByOffset()
		{
			return Sprite_GetYByOffset(Sprite);
		}
		public float GetOffsetX()
		{
			return Sprite_GetOffsetX(Sprite);
		}
		/// <summary>
		/// Read-only; the only way to change the offset is SetOffset or the Offset property setter.
		/// </summary>
		public float OffsetX
		{
			get { return Sprite_GetOffsetX(Sprite); }
		}
		public float GetOffsetY()
		{
			return Sprite_GetOffsetY(Sprite);
		}
		public float OffsetY
		{
			get { return Sprite_GetOffsetY(Sprite); }
		}
		/// <summary>
		/// Builds the vector from OffsetX and OffsetY, two native calls, and writes both components
		/// at once through SetOffset.
		/// </summary>
		public AGKVector2 Offset
		{
			get { return new AGKVector2(OffsetX, OffsetY); }
			set { Sprite_SetOffset(Sprite, value.X, value.Y); }
		}
		public float GetAngle()
		{
			return Sprite_GetAngle(Sprite);
		}
		/// <summary>
		/// Angle and AngleRad write through separate entry points; converting between the two units
		/// is left to the native code.
		/// </summary>
		public float Angle
		{
			get { return Sprite_GetAngle(Sprite); }
			set { Sprite_SetAngle(Sprite, value); }
		}
		public float GetAngleRad()
		{
			return Sprite_GetAngleRad(Sprite);
		}
		public float AngleRad
		{
			get { return Sprite_GetAngleRad(Sprite); }
			set { Sprite_SetAngleRad(Sprite, value); }
		}
		public float GetWidth()
		{
			return Sprite_GetWidth(Sprite);
		}
		/// <summary>
		/// Read-only; width changes go through SetSize or the Size property.
		/// </summary>
		public float Width
		{
			get { return Sprite_GetWidth(Sprite); }
		}
		public float GetHeight()
		{
			return Sprite_GetHeight(Sprite);
		}
		public float Height
		{
			get { return Sprite_GetHeight(Sprite); }
		}
		public float GetScaleX()
		{
			return Sprite_GetScaleX(Sprite);
		}
		/// <summary>
		/// ScaleX and ScaleY are read-only; both axes are written together through SetScale or the
		/// Scale property.
		/// </summary>
		public float ScaleX
		{
			get { return Sprite_GetScaleX(Sprite); }
		}
		public float GetScaleY()
		{
			return Sprite_GetScaleY(Sprite);
		}
		public float ScaleY
		{
			get { return Sprite_GetScaleY(Sprite); }
		}
		public int GetDepth()
		{
			return Sprite_GetDepth(Sprite);
		}
		public int Depth
		{
			get { return Sprite_GetDepth(Sprite); }
			set { Sprite_SetDepth(Sprite, value); }
		}
		public int GetFrameCount()
		{
			return Sprite_GetFrameCount(Sprite);
		}
		/// <summary>
		/// Read-only frame count from native animation state.
		/// </summary>
		public int FrameCount
		{
			get { return Sprite_GetFrameCount(Sprite); }
		} 
		public int GetCurrentFrame()
		{
			return Sprite_GetCurrentFrame(Sprite);
		}
		/// <summary>
		/// Reads the current frame with GetCurrentFrame and writes it with SetFrame, so setting and
		/// reading use different entry points.
		/// </summary>
		public int Frame
		{
			get { return Sprite_GetCurrentFrame(Sprite); }
			set { Sprite_SetFrame(Sprite, value); }
		}
		public int GetTransparencyMode()
		{
			return Sprite_GetTransparencyMode(Sprite);
		}
		/// <summary>
		/// The int is cast straight to the enum with no range check, so a native value with no
		/// matching member still comes back as an ETransparencyMode holding that number.
		/// </summary>
		public ETransparencyMode GetTransparencyModeEnum()
		{
			return (ETransparencyMode)Sprite_GetTransparencyMode(Sprite);
		}
		/// <summary>
		/// Getter casts the native int to the enum and setter casts the enum back to int, so any
		/// value round-trips unchanged.
		/// </summary>
		public ETransparencyMode Transparency
		{
			get { return (ETransparencyMode)Sprite_GetTransparencyMode(Sprite); }
			set { Sprite_SetTransparency(Sprite, (int)value); }
		}
		public AgkImage GetImage()
		{
			// Creates a new AgkImage around the returned pointer on every call, so two calls give
			// two distinct wrapper objects even for the same native image.
			return new AgkImage(Sprite_GetImagePtr(Sprite));
		}
		public AgkImage Image
		{
			// Like GetImage, each read allocates a new wrapper.
			get { return new AgkImage(Sprite_GetImagePtr(Sprite)); }
			// Overload resolution on AgkImage picks the SetImage that calls SetImage1, and
			// bUpdateCollisionShape is fixed at false.
			set { SetImage(value, false); }
		}
		public bool GetDepthChanged()
		{
			return Sprite_GetDepthChanged(Sprite);
		}
		/// <summary>
		/// DepthChanged calls GetDepthChanged while IsDepthChanged calls CheckDepthChanged; the two
		/// properties reach different entry points.
		/// </summary>
		public bool DepthChanged
		{
			get { return Sprite_GetDepthChanged(Sprite); }
		} 
		public bool CheckDepthChanged()
		{
			return Sprite_CheckDepthChanged(Sprite);
		}
		public bool IsDepthChanged
		{
			get { return Sprite_CheckDepthChanged(Sprite); }
		}
		public bool GetTextureChanged()
		{
			return Sprite_GetTextureChanged(Sprite);
		}
		/// <summary>
		/// TextureChanged calls GetTextureChanged and IsTextureChanged calls CheckTextureChanged,
		/// mirroring the depth pair above.
		/// </summary>
		public bool TextureChanged
		{
			get { return Sprite_GetTextureChanged(Sprite); }
		}
		public bool CheckTextureChanged()
		{
			return Sprite_CheckTextureChanged(Sprite);
		}
		public bool IsTextureChanged
		{
			get { return Sprite_CheckTextureChanged(Sprite); }
		}
		public bool GetTransparencyChanged()
		{
			return Sprite_GetTransparencyChanged(Sprite);
		}
		/// <summary>
		/// Has only a Get form; there is no Check variant imported for transparency.
		/// </summary>
		public bool TransparencyChanged
		{
			get { return Sprite_GetTransparencyChanged(Sprite); }
		}
		public bool GetVisible()
		{
			return Sprite_GetVisible(Sprite);
		}
		/// <summary>
		/// Reads and writes visibility directly through the native entry points, with no cached
		/// copy.
		/// </summary>
		public bool Visible
		{
			get { return Sprite_GetVisible(Sprite); }
			set { Sprite_SetVisible(Sprite, value); }
		}
		public bool GetInScreen()
		{
			return Sprite_GetInScreen(Sprite);
		}
		public bool InScreen
		{
			get { return Sprite_GetInScreen(Sprite); }
		}
		public bool GetActive()
		{
			return Sprite_GetActive(Sprite);
		}
		/// <summary>
		/// Same entry points as GetActive and SetActive.
		/// </summary>
		public bool Active
		{
			get { return Sprite_GetActive(Sprite); }
			set { Sprite_SetActive(Sprite, value); }
		}
		public bool GetHitTest(float x, float y)
		{
			// this.Sprite is the same handle every other member uses; the point is passed through
			// unchanged.
			return Sprite_GetHitTest(this.Sprite, x, y);
		}
		public bool GetShouldCollide(AgkSprite Sprite2)
		{
			// A null Sprite2 throws NullReferenceException before the native call.
			return Sprite_GetShouldCollide(Sprite, Sprite2.Sprite);
		}
		public uint GetColorRed()
		{
			return Sprite_GetColorRed(Sprite);
		}
		/// <summary>
		/// The setter changes red through SetRed alone, and the three other channel properties
		/// follow the same pattern with their own entry points.
		/// </summary>
		public uint ColorRed
		{
			get { return Sprite_GetColorRed(Sprite); }
			set { Sprite_SetRed(Sprite, value); }
		}
		public uint GetColorGreen()
		{
			return Sprite_GetColorGreen(Sprite);
		}
		public uint ColorGreen
		{
			get { return Sprite_GetColorGreen(Sprite); }
			set { Sprite_SetGreen(Sprite, value); }
		}
		public uint GetColorBlue()
		{
			return Sprite_GetColorBlue(Sprite);
		}
		public uint ColorBlue
		{
			get { return Sprite_GetColorBlue(Sprite); }
			set { Sprite_SetBlue(Sprite, value); }
		}
		public uint GetColorAlpha()
		{
			return Sprite_GetColorAlpha(Sprite);
		}
		public uint ColorAlpha
		{
			// Alpha is written through SetAlpha; the 255 default applies only to SetColor.
			get { return Sprite_GetColorAlpha(Sprite); }
			set { Sprite_SetAlpha(Sprite, value); }
		}
		public int GetScrollMode()
		{
			return Sprite_GetScrollMode(Sprite);
		}
		public int ScrollMode
		{
			// Read-only raw int; no enum is applied to the scroll mode.
			get { return Sprite_GetScrollMode(Sprite); }
		}
		public int GetPlaying()
		{
			return Sprite_GetPlaying(Sprite);
		}
		public bool Playing
		{
			// Convert.ToBoolean maps 0 to false and any other value to true, so a native 1 or -1
			// both read as true here while GetPlaying keeps the raw number.
			get { return Convert.ToBoolean(Sprite_GetPlaying(Sprite)); }
		}
		public bool GetScissorOn()
		{
			return Sprite_GetScissorOn(Sprite);
		}
		/// <summary>
		/// Read-only; scissor changes go through SetScissor.
		/// </summary>
		public bool ScissorOn
		{
			get { return Sprite_GetScissorOn(Sprite); }
		}
		public void GetClipValues(out int x, out int y, out int width, out int height)
		{
			// Passes the caller's out parameters straight to the import, so all four are assigned
			// by native code.
			Sprite_GetClipValues(Sprite, out x, out y, out width, out height);
		}
		public int GetGroup()
		{
			return Sprite_GetGroup(Sprite);
		}
		public int Group
		{
			get { return Sprite_GetGroup(Sprite); }
			// Passes shapeID -1 explicitly, the same value SetGroup uses when its shapeID is
			// omitted.
			set { Sprite_SetGroup(Sprite, value, -1); }
		}
		public int HasAdditionalImages()
		{
			return Sprite_HasAdditionalImages(Sprite);
		}
		/// <summary>
		/// Returns the raw int from HasAdditionalImages with no conversion to bool.
		/// </summary>
		public int ExistsAdditionalImages
		{
			get { return Sprite_HasAdditionalImages(Sprite); }
		}
		/// <summary>
		/// GetXFromPixel and GetYFromPixel take int pixels and return floats; GetPixelFromX and
		/// GetPixelFromY go the other way, so a round trip may not return the starting float.
		/// </summary>
		public float GetXFromPixel(int x)
		{
			return Sprite_GetXFromPixel(Sprite, x);
		}
		public float GetYFromPixel(int y)
		{
			return Sprite_GetYFromPixel(Sprite, y);
		}
		public int GetPixelFromX(float x)
		{
			return Sprite_GetPixelFromX(Sprite, x);
		}
		public int GetPixelFromY(float y)
		{
			return Sprite_GetPixelFromY(Sprite, y);
		}
		/// <summary>
		/// Both world-point methods take the same x and y pair and each makes its own native call,
		/// so getting both coordinates costs two calls.
		/// </summary>
		public float GetWorldXFromPoint(float x, float y)
		{
			return Sprite_GetWorldXFromPoint(Sprite, x, y);
		}
		public float GetWorldYFromPoint(float x, float y)
		{
			return Sprite_GetWorldYFromPoint(Sprite, x, y);
		}
		/// <summary>
		/// GetXFromWorld and GetYFromWorld take world coordinates and each returns one component.
		/// </summary>
		public float GetXFromWorld(float x, float y)
		{
			return Sprite_GetXFromWorld(Sprite, x, y);
		}
		public float GetYFromWorld(float x, float y)
		{
			return Sprite_GetYFromWorld(Sprite, x, y);
		}
		/// <summary>
		/// The bone pointer is forwarded without any managed type or ownership check.
		/// </summary>
		public void SetBone(IntPtr bone)
		{
			Sprite_SetBone(Sprite, bone);
		}
		public void SetName(string name)
		{
			// Same entry point as the Name property setter.
			Sprite_SetName(Sprite, name);
		}
		public void SetID(uint ID)
		{
			Sprite_SetID(Sprite, ID);
		}
		public void SetVisible(bool bVisible)
		{
			Sprite_SetVisible(Sprite, bVisible);
		}
		public void SetActive(bool bActive)
		{
			Sprite_SetActive(Sprite, bActive);
		}
		/// <summary>
		/// Omitting iAlpha sends 255; for example SetColor(10, 20, 30) sends (10, 20, 30, 255).
		/// </summary>
		public void SetColor(uint iRed, uint iGreen, uint iBlue, uint iAlpha = 255)
		{
			Sprite_SetColor(Sprite, iRed, iGreen, iBlue, iAlpha);
		}
		public void SetRed(uint iRed)
		{
			Sprite_SetRed(Sprite, iRed);
		}
		public void SetGreen(uint iGreen)
		{
			Sprite_SetGreen(Sprite, iGreen);
		}
		public void SetBlue(uint iBlue)
		{
			Sprite_SetBlue(Sprite, iBlue);
		}
		public void SetAlpha(uint iAlpha)
		{
			Sprite_SetAlpha(Sprite, iAlpha);
		}
		public void SetFlip(bool horz, bool vert)
		{
			Sprite_SetFlip(Sprite, horz, vert);
		}
		public void SetSnap(bool snap)
		{
			// Calls SetSnap without touching the snap field, so the Snap property does not see
			// values set this way.
			Sprite_SetSnap(Sprite, snap);
		}
		/// <summary>
		/// Cached copy used only by the Snap property; it starts false and changes only when Snap
		/// is assigned.
		/// </summary>
		private bool snap;
		public bool Snap
		{
			// Returns the cached field, not a native read.
			get { return snap; }
			// The assignment expression yields the new value, so the field is updated before the
			// native call receives that same value.
			set { Sprite_SetSnap(Sprite, snap = value); }
		}
		public void SetPosition(float fX, float fY)
		{
			// Same entry point the Position setter uses.
			Sprite_SetPosition(Sprite, fX, fY);
		}
		public void SetPositionByOffset(float fX, float fY)
		{
			Sprite_SetPositionByOffset(Sprite, fX, fY);
		}
		public void SetX(float fX)
		{
			Sprite_SetX(Sprite, fX);
		}
		public void SetY(float fY)
		{
			Sprite_SetY(Sprite, fY);
		}
		public void SetZ(float fZ)
		{
			Sprite_SetZ(Sprite, fZ);
		}
		public void SetAngle(float fAngle)
		{
			Sprite_SetAngle(Sprite, fAngle);
		}
		public void SetAngleRad(float fAngleRad)
		{
			Sprite_SetAngleRad(Sprite, fAngleRad);
		}
		public void SetDepth(int iDepth)
		{
			Sprite_SetDepth(Sprite, iDepth);
		}
		/// <summary>
		/// Both sizes default to -1 and bUpdateShape to true; the -1 values are sent to native code
		/// unchanged.
		/// </summary>
		public void SetSize(float iWidth = -1, float iHeight = -1, bool bUpdateShape = true)
		{
			Sprite_SetSize(Sprite, iWidth, iHeight, bUpdateShape);
		}
		public AGKVector2 Size
		{
			get { return new AGKVector2(Width, Height); }
			// Calls the import with two arguments, so bUpdateShape is true by the import's
			// default.
			set { Sprite_SetSize(Sprite, value.X, value.Y); }
		}
		public void SetScale(float x, float y)
		{
			Sprite_SetScale(Sprite, x, y);
		}
		/// <summary>
		/// Reads ScaleX and ScaleY with two native calls and writes both through one SetScale call.
		/// </summary>
		public AGKVector2 Scale
		{
			get { return new AGKVector2(ScaleX, ScaleY); }
			set { Sprite_SetScale(Sprite, value.X, value.Y); }
		}
		/// <summary>
		/// No property form; SetScaleByOffset is write-only.
		/// </summary>
		public void SetScaleByOffset(float x, float y)
		{
			Sprite_SetScaleByOffset(Sprite, x, y);
		}
		public void SetImage(string ImageFile, bool bUpdateCollisionShape = false)
		{
			// The path is marshaled as ANSI and forwarded to SetImage0.
			Sprite_SetImage0(Sprite, ImageFile, bUpdateCollisionShape);
		}
		public void SetImage(AgkImage Image, bool bUpdateCollisionShape = false)
		{
			// Sends the image wrapper's handle; a null Image throws before the native call.
			Sprite_SetImage1(Sprite, Image.Image, bUpdateCollisionShape);
		}
		public void SetAdditionalImage(AgkImage Image, int stage)
		{
			// The stage number is passed straight through without a range check.
			Sprite_SetAdditionalImage(Sprite, Image.Image, stage);
		}
		public void SwitchImage(AgkImage Image, bool bUpdateCollisionShape = false)
		{
			// Uses a separate SwitchImage entry point rather than SetImage1; bUpdateCollisionShape
			// defaults to false here too.
			Sprite_SwitchImage(Sprite, Image.Image, bUpdateCollisionShape);
		}
		public void SetTransparency(int mode)
		{
			Sprite_SetTransparency(Sprite, mode);
		}
		public void SetTransparency(ETransparencyMode mode)
		{
			// Casts the enum to int, the same value the Transparency setter sends.
			Sprite_SetTransparency(Sprite, (int)mode);
		} 
		public void SetOffset(float x, float y)
		{
			Sprite_SetOffset(Sprite, x, y);
		}
		/// <summary>
		/// Cached copy for the UVBorder property only; SetUVBorder leaves it unchanged and it
		/// starts at 0.
		/// </summary>
		private float uv_border;
		public void SetUVBorder(float border)
		{
			Sprite_SetUVBorder(Sprite, border);
		}
		public float UVBorder
		{
			get { return uv_border; }
			// Stores the value in the cache, then passes that same value to the native call.
			set { Sprite_SetUVBorder(Sprite, uv_border = value); }
		}
		public void SetUVOffset(float u, float v)
		{
			Sprite_SetUVOffset(Sprite, u, v);
		}
		/// <summary>
		/// Write-only property with no getter, so reading UVOffset does not compile.
		/// </summary>
		public AGKVector2 UVOffset
		{
			set { Sprite_SetUVOffset(Sprite, value.X, value.Y); }
		}
		public void SetUVScale(float scaleU, float scaleV)
		{
			Sprite_SetUVScale(Sprite, scaleU, scaleV);
		}
		/// <summary>
		/// Write-only like UVOffset; the scale is sent as one SetUVScale call.
		/// </summary>
		public AGKVector2 UVScale
		{
			set { Sprite_SetUVScale(Sprite, value.X, value.Y); }
		}
		public void FixToScreen(bool mode)
		{
			// Calls FixToScreen without updating is_fixed.
			Sprite_FixToScreen(Sprite, mode);
		}
		/// <summary>
		/// Cached copy read by the Fixed getter; it starts false and only the Fixed setter changes
		/// it.
		/// </summary>
		private bool is_fixed;
		public bool Fixed
		{
			get { return is_fixed; }
			set { Sprite_FixToScreen(Sprite, is_fixed = value); }
		}
		public void SetScissor(float x, float y, float x2, float y2)
		{
			Sprite_SetScissor(Sprite, x, y, x2, y2);
		}
		public void SetScissor(AGKVector2 v1, AGKVector2 v2)
		{
			// v1 supplies x and y and v2 supplies x2 and y2, in that order.
			Sprite_SetScissor(Sprite, v1.X, v1.Y, v2.X, v2.Y);
		}
		public void SetUV(float u1, float v1, float u2, float v2, float u3, float v3, float u4, float v4)
		{
			Sprite_SetUV(Sprite, u1, v1, u2, v2, u3, v3, u4, v4);
		}
		public void SetUV(AGKVector2 v1, AGKVector2 v2, AGKVector2 v3, AGKVector2 v4)
		{
			// Flattens the four vectors into eight floats in the order v1, v2, v3, v4, each X
			// before Y.
			Sprite_SetUV(Sprite, v1.X, v1.Y, v2.X, v2.Y, v3.X, v3.Y, v4.X, v4.Y);
		}
		public void ResetUV()
		{
			// Has no arguments; nothing here records the UVs that were set before.
			Sprite_ResetUV(Sprite);
		}
		public void SetManageImages(bool mode)
		{
			// Forwards the flag only; the managed side keeps no record of image management mode.
			Sprite_SetManageImages(Sprite, mode);
		}
		public void SetUserData(IntPtr data)
		{
			// The managed side neither pins nor keeps alive whatever the pointer refers to; the
			// pointer must stay valid for as long as native code may use it.
			Sprite_SetUserData(Sprite, data);
		}
		public IntPtr GetUserData()
		{
			return Sprite_GetUserData(Sprite);
		}
		public IntPtr UserData
		{
			// Reads and writes the same native slot as GetUserData and SetUserData.
			get { return Sprite_GetUserData(Sprite); }
			set { Sprite_SetUserData(Sprite, value); }
		}
		public void SetUserInt(int index, int value)
		{
			// The index is forwarded with no range check; the float and string setters behave the
			// same way.
			Sprite_SetUserInt(Sprite, index, value);
		}
		public void SetUserFloat(int index, float value)
		{
			Sprite_SetUserFloat(Sprite, index, value);
		}
		public void SetUserString(int index, string value)
		{
			// The string is marshaled to ANSI for this call only.
			Sprite_SetUserString(Sprite, index, value);
		}
		public int GetUserInt(int index)
		{
			return Sprite_GetUserInt(Sprite, index);
		}
		public float GetUserFloat(int index)
		{
			return Sprite_GetUserFloat(Sprite, index);
		}
		public string GetUserString(int index)
		{
			// Copies the native string; a zero pointer gives null.
			return Marshal.PtrToStringAnsi(Sprite_GetUserString(Sprite, index));
		}
		public void SetFontImage(AgkImage pFontImage, float scale)
		{
			// A null pFontImage throws NullReferenceException before the native call.
			Sprite_SetFontImage(Sprite, pFontImage.Image, scale);
		}
		public AgkImage GetFontImage()
		{
			// Builds a new AgkImage wrapper on each call.
			return new AgkImage(Sprite_GetFontImage(Sprite));
		}
		public AgkImage FontImage
		{
			// Delegates to GetFontImage, so each read allocates a new wrapper.
			get { return GetFontImage(); }
			// Always sends a scale of 1.0f; another scale needs SetFontImage.
			set { SetFontImage(value, 1.0f); }
		}
		public void SetAnimation(int iFrameWidth, int iFrameHeight, int iFrameCount)
		{
			// Frame width, height and count are sent unchanged.
			Sprite_SetAnimation(Sprite, iFrameWidth, iFrameHeight, iFrameCount);
		}
		public void AppendAnimation(AgkImage Image, int iFrameWidth, int iFrameHeight, int iFrameCount)
		{
			// Sends the image wrapper's handle with the frame layout.
			Sprite_AppendAnimation(Sprite, Image.Image, iFrameWidth, iFrameHeight, iFrameCount);
		}
		public void AddAnimationFrame(AgkImage Image)
		{
			// Adds the given image's handle as one more frame.
			Sprite_AddAnimationFrame(Sprite, Image.Image);
		}
		public void ExpandAnimationArray(int newTotalFrames)
		{
			// Passes the requested total unchanged.
			Sprite_ExpandAnimationArray(Sprite, newTotalFrames);
		}
		public void ClearAnimationFrames()
		{
			Sprite_ClearAnimationFrames(Sprite);
		}
		public void SetFrame(int iFrame)
		{
			// Same entry point as the Frame setter.
			Sprite_SetFrame(Sprite, iFrame);
		}
		public void SetSpeed(float fFps)
		{
			// Calls SetSpeed without updating the speed field.
			Sprite_SetSpeed(Sprite, fFps);
		}
		/// <summary>
		/// Cached copy read by the Speed getter; it starts at 0 and only the Speed setter changes
		/// it.
		/// </summary>
		private float speed;
		public float Speed
		{
			get { return speed; }
			// Stores the value first, then sends it, so the getter returns exactly what was last
			// assigned here.
			set { Sprite_SetSpeed(Sprite, speed = value); }
		}
		public void Play(float fFps, bool bLoop = true, int iStart = -1, int iEnd = -1)
		{
			// Omitted arguments arrive as loop true, start -1 and end -1.
			Sprite_Play(Sprite, fFps, bLoop, iStart, iEnd);
		}
		public void Stop()
		{
			// Stop and Resume take no arguments and carry no managed state.
			Sprite_Stop(Sprite);
		}
		public void Resume()
		{
			Sprite_Resume(Sprite);
		}

		public void CheckImages()
		{
			// Forwards straight to the native CheckImages call.
			Sprite_CheckImages(Sprite);
		}
		
		public void Draw()
		{
			// Draws this one sprite through its own native call.
			Sprite_Draw(Sprite);
		}
		public void Update(float time)
		{
			// The time value is passed through unchanged.
			Sprite_Update(Sprite, time);
		}
		public void UpdateAnimation(float time)
		{
			// Same time argument as Update but a separate entry point.
			Sprite_UpdateAnimation(Sprite, time);
		}
		public bool InBox(float x1, float y1, float x2, float y2)
		{
			// The two corners are passed in the order x1, y1, x2, y2.
			return Sprite_InBox(Sprite, x1, y1, x2, y2);
		}
		public bool InCircle(float x1, float y1, float radius)
		{
			// Centre and radius are forwarded unchanged.
			return Sprite_InCircle(Sprite, x1, y1, radius);
		}
		public bool GetCollision(AgkSprite Sprite2)
		{
			// A null Sprite2 throws before the native call.
			return Sprite_GetCollision(Sprite, Sprite2.Sprite);
		}
		public float GetDistance(AgkSprite Sprite2)
		{
			// Returns the native distance between the two sprites' handles.
			return Sprite_GetDistance(Sprite, Sprite2.Sprite);
		}
		public float GetDistancePoint1X()
		{
			// Takes no arguments and does not call GetDistance itself; it returns whatever value
			// the native sprite holds.
			return Sprite_GetDistancePoint1X(Sprite);
		}
		public float DistancePoint1X
		{
			get { return Sprite_GetDistancePoint1X(Sprite); }
		}
		public float GetDistancePoint1Y()
		{
			return Sprite_GetDistancePoint1Y(Sprite);
		}
		public float DistancePoint1Y
		{
			get { return Sprite_GetDistancePoint1Y(Sprite); }
		}
		public AGKVector2 DistancePoint1
		{
			// Two native calls, X then Y.
			get { return new AGKVector2(DistancePoint1X, DistancePoint1Y); }
		}
		public float GetDistancePoint2X()
		{
			return Sprite_GetDistancePoint2X(Sprite);
		}
		public float DistancePoint2X
		{
			get { return Sprite_GetDistancePoint2X(Sprite); }
		}
		public float GetDistancePoint2Y()
		{
			return Sprite_GetDistancePoint2Y(Sprite);
		}
		public float DistancePoint2Y
		{
			get { return Sprite_GetDistancePoint2Y(Sprite); }
		}
		public AGKVector2 DistancePoint2
		{
			// Built the same way as DistancePoint1, from two separate native calls.
			get { return new AGKVector2(DistancePoint2X, DistancePoint2Y); }
		}
		public bool GetPhysicsCollision(AgkSprite Sprite2)
		{
			// A null Sprite2 throws before the native call.
			return Sprite_GetPhysicsCollision(Sprite, Sprite2.Sprite);
		}
		public float GetPhysicsCollisionX()
		{
			// The physics collision point getters take no second sprite; they read native state
			// and do not call GetPhysicsCollision.
			return Sprite_GetPhysicsCollisionX(Sprite);
		}
		public float PhysicsCollisionX
		{
			get { return Sprite_GetPhysicsCollisionX(Sprite); }
		}
		public float GetPhysicsCollisionY()
		{
			return Sprite_GetPhysicsCollisionY(Sprite);
		}
		public float PhysicsCollisionY
		{
			get { return Sprite_GetPhysicsCollisionY(Sprite); }
		}
		public AGKVector2 PhysicsCollision
		{
			// Combines the two scalar reads into one vector.
			get { return new AGKVector2(PhysicsCollisionX, PhysicsCollisionY); }
		}
		public float GetPhysicsCollisionWorldX()
		{
			return Sprite_GetPhysicsCollisionWorldX(Sprite);
		}
		public float PhysicsCollisionWorldX
		{
			get { return Sprite_GetPhysicsCollisionWorldX(Sprite); }
		}
		public float GetPhysicsCollisionWorldY()
		{
			return Sprite_GetPhysicsCollisionWorldY(Sprite);
		}
		public float PhysicsCollisionWorldY
		{
			get { return Sprite_GetPhysicsCollisionWorldY(Sprite); }
		}
		public AGKVector2 PhysicsCollisionWorld
		{
			// Combines the two world-space reads into one vector.
			get { return new AGKVector2(PhysicsCollisionWorldX, PhysicsCollisionWorldY); }
		}
		public float GetPhysicsMass()
		{
			return Sprite_GetPhysicsMass(Sprite);
		}
		public float PhysicsMass
		{
			// Unlike the cached physics properties below, both the getter and the setter call
			// native code here.
			get { return Sprite_GetPhysicsMass(Sprite); }
			set { Sprite_SetPhysicsMass(Sprite, value); }
		}
		public void SetShapeBox(float x, float y, float x2, float y2, float angle = 0, int shapeID = -1)
		{
			// angle defaults to 0 and shapeID to -1.
			Sprite_SetShapeBox(Sprite, x, y, x2, y2, angle, shapeID);
		}
		public void SetShapeCircle(float x, float y, float raduis, int shapeID = -1)
		{
			// The parameter name is kept as spelled in the import.
			Sprite_SetShapeCircle(Sprite, x, y, raduis, shapeID);
		}
		public void SetShapePolygon(uint numPoints, IntPtr pPoints, int shapeID = -1)
		{
			// Pointer form: the whole point array is passed at once.
			Sprite_SetShapePolygon0(Sprite, numPoints, pPoints, shapeID);
		}
		public void SetShapePolygon(uint numPoints, uint index, float x, float y, int shapeID = -1)
		{
			// Per-point form: numPoints and index are sent with a single x, y pair on each call.
			Sprite_SetShapePolygon1(Sprite, numPoints, index, x, y, shapeID);
		}
		public void SetShapeChain(uint numPoints, IntPtr pPoints, int loop, int shapeID)
		{
			// shapeID has no default in either chain overload, so callers must always supply it.
			Sprite_SetShapeChain0(Sprite, numPoints, pPoints, loop, shapeID);
		}
		public void SetShapeChain(uint numPoints, uint index, int loop, float x, float y, int shapeID)
		{
			// Per-point form of the chain setter, with loop passed as an int.
			Sprite_SetShapeChain1(Sprite, numPoints, index, loop, x, y, shapeID);
		}
		public void AddShapeBox(float x, float y, float x2, float y2, float angle = 0)
		{
			// Adds a box without any shapeID parameter; angle still defaults to 0.
			Sprite_AddShapeBox(Sprite, x, y, x2, y2, angle);
		}
		public void AddShapeCircle(float x, float y, float raduis)
		{
			Sprite_AddShapeCircle(Sprite, x, y, raduis);
		}
		public void AddShapePolygon(uint numPoints, IntPtr pPoints)
		{
			// Pointer form; the buffer must match numPoints as with SetShapePolygon.
			Sprite_AddShapePolygon0(Sprite, numPoints, pPoints);
		}
		public void AddShapePolygon(uint numPoints, uint index, float x, float y)
		{
			// Per-point form of AddShapePolygon.
			Sprite_AddShapePolygon1(Sprite, numPoints, index, x, y);
		}
		public void AddShapeChain(uint numPoints, IntPtr pPoints, int loop)
		{
			// Pointer form of AddShapeChain, with loop as an int.
			Sprite_AddShapeChain0(Sprite, numPoints, pPoints, loop);
		}
		public void AddShapeChain(uint numPoints, uint index, int loop, float x, float y)
		{
			// Per-point form; argument order is numPoints, index, loop, x, y.
			Sprite_AddShapeChain1(Sprite, numPoints, index, loop, x, y);
		}
		public void ClearAdditionalShapes()
		{
			// Forwards the call with no managed bookkeeping of shapes.
			Sprite_ClearAdditionalShapes(Sprite);
		}
		public int GetNumShapes()
		{
			return Sprite_GetNumShapes(Sprite);
		}
		public int NumShapes
		{
			// Read-only; same call as GetNumShapes.
			get { return Sprite_GetNumShapes(Sprite); }
		}
		public int GetShapeNumVertices(int shapeID)
		{
			// shapeID and vertex are forwarded without range checks here.
			return Sprite_GetShapeNumVertices(Sprite, shapeID);
		}
		public float GetShapeVertexX(int shapeID, int vertex)
		{
			return Sprite_GetShapeVertexX(Sprite, shapeID, vertex);
		}
		public float GetShapeVertexY(int shapeID, int vertex)
		{
			return Sprite_GetShapeVertexY(Sprite, shapeID, vertex);
		}
		public void CalculatePhysicsCOM()
		{
			// Takes no arguments; the result is read back through GetPhysicsCOMX and
			// GetPhysicsCOMY.
			Sprite_CalculatePhysicsCOM(Sprite);
		}
		public void SetPhysicsCOM(float x, float y)
		{
			// The x and y values are sent as given.
			Sprite_SetPhysicsCOM(Sprite, x, y);
		}
		public float GetPhysicsCOMX()
		{
			return Sprite_GetPhysicsCOMX(Sprite);
		}
		public float PhysicsCOMX
		{
			get { return Sprite_GetPhysicsCOMX(Sprite); }
		}
		public float GetPhysicsCOMY()
		{
			return Sprite_GetPhysicsCOMY(Sprite);
		}
		public float PhysicsCOMY
		{
			get { return Sprite_GetPhysicsCOMY(Sprite); }
		}
		public AGKVector2 PhysicsCOM
		{
			// Two native calls, one for each axis.
			get { return new AGKVector2(PhysicsCOMX, PhysicsCOMY); }
		}
		public void SetGroup(int group, int shapeID = -1)
		{
			// shapeID defaults to -1, matching the Group property setter.
			Sprite_SetGroup(Sprite, group, shapeID);
		}
		public void SetCategoryBits(uint categories, int shapeID = -1)
		{
			// The whole category mask is sent as a uint.
			Sprite_SetCategoryBits(Sprite, categories, shapeID);
		}
		public void SetCategoryBit(uint category, int flag, int shapeID = -1)
		{
			// Sends one category number with an int flag rather than a bool.
			Sprite_SetCategoryBit(Sprite, category, flag, shapeID);
		}
		public void SetCollideBits(uint mask, int shapeID = -1)
		{
			// Same shape as SetCategoryBits, for the collide mask.
			Sprite_SetCollideBits(Sprite, mask, shapeID);
		}
		public void SetCollideBit(uint category, int flag, int shapeID = -1)
		{
			// Same shape as SetCategoryBit, for the collide mask.
			Sprite_SetCollideBit(Sprite, category, flag, shapeID);
		}
		public void PrepareToClearPhysicsContacts()
		{
			// Forwards straight to the native call with no arguments.
			Sprite_PrepareToClearPhysicsContacts(this.Sprite);
		}
		public void SetPhysicsOn(ESpritePhysicsMode mode)
		{
			// Subtracts one from the enum's numeric value before sending it, so an enum member
			// with value 2 reaches native code as 1. Reordering or renumbering ESpritePhysicsMode
			// changes what is sent.
			Sprite_SetPhysicsOn(Sprite, (int)mode - 1);
		}
		public void SetPhysicsOff()
		{
			// SetPhysicsOff and SetPhysicsDelete have separate entry points and take no arguments.
			Sprite_SetPhysicsOff(Sprite);
		}
		public void SetPhysicsDelete()
		{
			Sprite_SetPhysicsDelete(Sprite);
		}
		public void SetPhysicsFriction(float friction, int shapeID = -1)
		{
			// shapeID defaults to -1; restitution and density below follow the same pattern.
			Sprite_SetPhysicsFriction(Sprite, friction, shapeID);
		}
		public void SetPhysicsRestitution(float restitution, int shapeID = -1)
		{
			Sprite_SetPhysicsRestitution(Sprite, restitution, shapeID);
		}
		public void SetPhysicsDensity(float density, int shapeID = -1)
		{
			Sprite_SetPhysicsDensity(Sprite, density, shapeID);
		}
		public void SetPhysicsCanRotate(bool rotate)
		{
			// Calls native code without updating physics_can_rotate.
			Sprite_SetPhysicsCanRotate(Sprite, rotate);
		}
		/// <summary>
		/// Cached for PhysicsCanRotate only; it starts false, so the getter reads false until that
		/// property is assigned, whatever native state holds.
		/// </summary>
		private bool physics_can_rotate;
		public bool PhysicsCanRotate
		{
			get { return physics_can_rotate; }
			// Assigns the cache, then sends the assigned value.
			set { Sprite_SetPhysicsCanRotate(Sprite, physics_can_rotate = value); }
		}
		public void SetPhysicsVelocity(float vx, float vy)
		{
			// Scalar form; the vector overload below sends the same two components.
			Sprite_SetPhysicsVelocity(Sprite, vx, vy);
		}
		// Convenience method to avoid double methods for properties.  
		public void SetPhysicsVelocity(AGKVector2 v)
		{
			// Unpacks the vector into the same native call as the scalar overload.
			Sprite_SetPhysicsVelocity(Sprite, v.X, v.Y);
		}
		public AGKVector2 PhysicsVelocity
		{
			// Reads velocity from native code in two calls, unlike the cached physics properties.
			get { return new AGKVector2(PhysicsVelocityX, PhysicsVelocityY); }
			// Routes through the vector overload of SetPhysicsVelocity.
			set { SetPhysicsVelocity(value); }
		}
		public void SetPhysicsAngularVelocity(float va)
		{
			// Does not update physics_angular_velocity.
			Sprite_SetPhysicsAngularVelocity(Sprite, va);
		}
		/// <summary>
		/// Holds only the last value assigned through PhysicsAngularVelocity, starting at 0.
		/// GetPhysicsAngularVelocity reads the native value instead, so the two can differ.
		/// </summary>
		private float physics_angular_velocity;
		public float PhysicsAngularVelocity
		{
			// Returns the cached assignment, not a native read.
			get { return physics_angular_velocity; }
			set { Sprite_SetPhysicsAngularVelocity(Sprite, physics_angular_velocity = value); }
		}
		public void SetPhysicsDamping(float damp)
		{
			Sprite_SetPhysicsDamping(Sprite, damp);
		}
		/// <summary>
		/// Cached for PhysicsDamping only; SetPhysicsDamping bypasses it and it starts at 0.
		/// </summary>
		private float physics_damping;
		public float PhysicsDamping
		{
			get { return physics_damping; }
			set { Sprite_SetPhysicsDamping(Sprite, physics_damping = value); }
		}
		public void SetPhysicsAngularDamping(float damp)
		{
			Sprite_SetPhysicsAngularDamping(Sprite, damp);
		}
		/// <summary>
		/// Cached for PhysicsAngularDamping only, with the same rules as physics_damping.
		/// </summary>
		private float physics_angular_damping;
		public float PhysicsAngularDamping
		{
			get { return physics_angular_damping; }
			set { Sprite_SetPhysicsAngularDamping(Sprite, physics_angular_damping = value); }
		}
		public void SetPhysicsIsBullet(bool bullet)
		{
			Sprite_SetPhysicsIsBullet(Sprite, bullet);
		}
		/// <summary>
		/// Cached for PhysicsIsBullet only; it starts false and SetPhysicsIsBullet does not change
		/// it.
		/// </summary>
		private bool physics_is_bullet;
		public bool PhysicsIsBullet
		{
			get { return physics_is_bullet; }
			set { Sprite_SetPhysicsIsBullet(Sprite, physics_is_bullet = value); }
		}
		public void SetPhysicsMass(float mass)
		{
			// Same entry point as the PhysicsMass setter.
			Sprite_SetPhysicsMass(Sprite, mass);
		}
		public void SetPhysicsIsSensor(bool sensor, int shapeID = -1)
		{
			// shapeID defaults to -1 as with the other per-shape physics setters.
			Sprite_SetPhysicsIsSensor(Sprite, sensor, shapeID);
		}
		public float GetPhysicsVelocityX()
		{
			// Native read; PhysicsVelocityX and PhysicsVelocityY make the same calls.
			return Sprite_GetPhysicsVelocityX(Sprite);
		}
		public float PhysicsVelocityX
		{
			get { return Sprite_GetPhysicsVelocityX(Sprite); }
		}
		public float GetPhysicsVelocityY()
		{
			return Sprite_GetPhysicsVelocityY(Sprite);
		}
		public float PhysicsVelocityY
		{
			get { return Sprite_GetPhysicsVelocityY(Sprite); }
		}
		public float GetPhysicsAngularVelocity()
		{
			// Native read, in contrast with the cached PhysicsAngularVelocity getter.
			return Sprite_GetPhysicsAngularVelocity(Sprite);
		}
		public void SetPhysicsForce(float x, float y, float vx, float vy)
		{
			// Argument order is point x, y then vector vx, vy.
			Sprite_SetPhysicsForce(Sprite, x, y, vx, vy);
		}
		public void SetPhysicsForce(AGKVector2 pos, AGKVector2 dir)
		{
			// pos fills x and y, and dir fills vx and vy.
			Sprite_SetPhysicsForce(Sprite, pos.X, pos.Y, dir.X, dir.Y);
		}
		public void SetPhysicsTorque(float a)
		{
			// Does not update physics_torque.
			Sprite_SetPhysicsTorque(Sprite, a);
		}
		/// <summary>
		/// Cached for PhysicsTorque only, starting at 0; nothing imported here reads torque back
		/// from native code.
		/// </summary>
		private float physics_torque;
		public float PhysicsTorque
		{
			get { return physics_torque; }
			set { Sprite_SetPhysicsTorque(Sprite, physics_torque = value); }
		}
		public void SetPhysicsLinearImpulse(float x, float y, float vx, float vy)
		{
			// Same argument order as SetPhysicsForce.
			Sprite_SetPhysicsLinearImpulse(Sprite, x, y, vx, vy);
		}
		public void SetPhysicsLinearImpulse(AGKVector2 pos, AGKVector2 dir)
		{
			// pos fills x and y, and dir fills vx and vy, as with the force overload.
			Sprite_SetPhysicsLinearImpulse(Sprite, pos.X, pos.Y, dir.X, dir.Y);
		}
		public void SetPhysicsAngularImpulse(float a)
		{
			// The single value is sent unchanged.
			Sprite_SetPhysicsAngularImpulse(Sprite, a);
		}
		public int GetFirstContact()
		{
			// Both contact calls return the raw int unchanged.
			return Sprite_GetFirstContact(Sprite);
		}
		public int GetNextContact()
		{
			return Sprite_GetNextContact(Sprite);
		}
		public float GetContactWorldX()
		{
			// Takes no index; ContactWorldX, ContactWorldY and GetContactSprite2 report whatever
			// contact the native sprite's state refers to.
			return Sprite_GetContactWorldX(Sprite);
		}
		public float ContactWorldX
		{
			get { return Sprite_GetContactWorldX(Sprite); }
		}
		public float GetContactWorldY()
		{
			return Sprite_GetContactWorldY(Sprite);
		}
		public float ContactWorldY
		{
			get { return Sprite_GetContactWorldY(Sprite); }
		}
		public AGKVector2 ContactWorld
		{
			// Two native calls combined into one vector.
			get { return new AGKVector2(ContactWorldX, ContactWorldY); }
		}
		/// <summary>
		/// Wraps the other sprite's pointer in a new AgkSprite, which does not release it.
		/// </summary>
		public AgkSprite GetContactSprite2()
		{
			// The returned pointer is wrapped without a zero check, and each call builds a new
			// wrapper object.
			return new AgkSprite(Sprite_GetContactSprite2(Sprite));
		}

		public void UpdatePhysics()
		{
			// Forwards the call with no arguments and keeps no managed state.
			Sprite_UpdatePhysics(Sprite);
		}
	}
}
