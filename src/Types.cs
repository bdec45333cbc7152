/*
 * Declares integer-backed option and status enums. Members without explicit values count up from
 * zero or from the previous member, so inserting or reordering members changes the numbers they
 * carry.
 */
namespace AgkSharp
{
    public enum E3DTransparencyMode {
      Opaque,
      Alpha,
      Additive,
      Custom
    };

    public enum EAlignment
    {
      Left,
      Center,
      Right
    };

    /// <summary>
    /// Unknown is -1, so Stopped is 0, Paused is 1 and Tracking is 2.
    /// </summary>
    public enum EAnchorStatus {
      Unknown = -1,
      Stopped,
      Paused,
      Tracking
    };

    public enum ECullMode
    {
      Both,
      Front,
      Back
    };

    public enum EErrorMode
    {
      Ignore,
      Report,
      Stop
    };

    public enum EExpansionFileState
    {
      NotUsed,
      Exist,
      Download,
      Completed
    };

    public enum EFolderMode
    {
      ReadFolder,
      WriteFolder,
      Both
    };

    public enum EHitTestType {
      Unknown = -1,
      Point,
      Plane
    };

    public enum EMinMagFilter
    {
      Nearest,
      Linear
    };

    /// <summary>
    /// NotDetermined is listed last but is -1, while Mobile is 0 and Wifi is 1.
    /// </summary>
    public enum ENetworkType {
      Mobile,
      Wifi,
      NotDetermined = -1
    };

    /// <summary>
    /// Numbering starts at 1, so Portrait2 is 2, Landscape is 3 and Landscape2 is 4. No member is
    /// 0.
    /// </summary>
    public enum EOrientation {
      Portrait = 1,
      Portrait2,
      Landscape,
      Landscape2
    };

    public enum EQRErrorMode
    {
      Level0,
      Level1,
      Level2,
      Level3
    };

    public enum EResolutionMode
    {
      LowRes,
      HiRes
    };

    public enum EShadowMode
    {
      Off,
      Uniform,
      LiPSM,
      Cascade
    };

    public enum EShadowSmoothMode
    {
      Smooth,
      Multisample,
      RandomMultisample
    };

    /// <summary>
    /// No member is 0, so default(ESpritePhysicsMode) holds an unnamed value.
    /// </summary>
    public enum ESpritePhysicsMode
    {
      Static = 1 ,
      Dynamic = 2,
      Kinematic = 3
    };

    public enum ESpritePhysicsShape
    {
      None,
      Box,
      Circle,
      Polygon,
      Manual
    };

    /// <summary>
    /// Counts up from -2: NotAvailable is -1, NotCalled is 0, InProgress is 1 and Sucessfull is 2.
    /// </summary>
    public enum EStatusAR {
      InstallRejected = -2,
      NotAvailable,
      NotCalled,
      InProgress,
      Sucessfull
    };

    public enum ETouchType
    {
      Unknown,
      Touch,
      Hold,
      Drag
    };

    public enum ETransparencyMode {
      Off,
      Alpha,
      Additive
    };

    /// <summary>
    /// Init, Connected and Successful are 0 to 2, and every failure state has its own negative
    /// value.
    /// </summary>
    public enum EWatchState
    {
      Init,
      Connected,
      Successful,
      WatchNotSupport = -1,
      ConnectionFaild = -2,
      NotPaired = -3,
      NotInstalled = -4
    };

    public enum EWrapUV {
      Clamp,
      Repeat
    };
}
