using System;

namespace CyraTo
{
    public enum BrushModeEnum
    {
        Brush,
        Erase,
        EraseDodgeNBurn
    }

    /// <summary>
    /// The image orientations in EXIF order, from 1.
    /// </summary>
    public enum ImageOrientationEnum
    {
        TopLeftSide = 1,
        TopRightSide,
        BottomRightSide,
        BottomLeftSide,
        LeftSideTop,
        RightSideTop,
        RightSideBottom,
        LeftSideBottom
    }

    public enum AlmevikGLTextureFormat
    {
        R32F,
        RGB32F
    }

    [Flags]
    public enum ImageOpenFlagWrapper
    {
        NEW_RAW_READ = 1,
        APPLY_RAW_DEVELOP = 2
    }

    /// <summary>
    /// An opened image is Loading until the engine has run its task.
    /// </summary>
    public enum AlmevikImageLoadStateEnum
    {
        Loading,
        Loaded,
        Failed,
        Cancelled
    }

    public enum ImageMappingModes
    {
    }
}
