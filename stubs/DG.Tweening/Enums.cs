// Stand-in for DOTween's enums and callback delegates (DG.Tweening): the names the game uses.

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public delegate void TweenCallback<in T>(T value);

    /// <summary>
    /// DOTween's INTERNAL_Zero and INTERNAL_Custom members are absent here.
    /// </summary>
    public enum Ease
    {
        Unset,
        Linear,
        InSine,
        OutSine,
        InOutSine,
        InQuad,
        OutQuad,
        InOutQuad,
        InCubic,
        OutCubic,
        InOutCubic,
        InQuart,
        OutQuart,
        InOutQuart,
        InQuint,
        OutQuint,
        InOutQuint,
        InExpo,
        OutExpo,
        InOutExpo,
        InCirc,
        OutCirc,
        InOutCirc,
        InElastic,
        OutElastic,
        InOutElastic,
        InBack,
        OutBack,
        InOutBack,
        InBounce,
        OutBounce,
        InOutBounce,
        Flash,
        InFlash,
        OutFlash,
        InOutFlash
    }

    public enum LoopType
    {
        Restart,
        Yoyo,
        Incremental
    }

    /// <summary>
    /// Only Linear here, while DOTween also has CatmullRom and CubicBezier.
    /// </summary>
    public enum PathType
    {
        Linear
    }

    public enum PathMode
    {
        Ignore,
        Full3D
    }

    public enum RotateMode
    {
        Fast,
        FastBeyond360,
        WorldAxisAdd,
        LocalAxisAdd
    }
}
