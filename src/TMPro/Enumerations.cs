/*
 * Option enums for text layout and rendering: overflow handling, masking offsets and types, tag
 * units, texture mapping and render modes.
 */
namespace TMPro
{
    public enum MaskingOffsetMode { Percentage, Pixel }

    /// <summary>
    /// Six overflow modes; Overflow is zero, so it is the default.
    /// </summary>
    public enum TextOverflowModes { Overflow, Ellipsis, Masking, Truncate, ScrollRect, Page }
    
    #region Text Container Enumerations 

    public enum TagUnits { Pixels, FontUnits, Percentage }    

    #endregion

    #region SDF RELATED ENUMERATIONS    

    /// <summary>
    /// Which type of masking is being used when masking is enabled.
    /// </summary>
    public enum MaskingTypes { MaskOff = 0, MaskHard = 1, MaskSoft = 2 }

    #endregion

    #region Texture Generation Enumerations 

    public enum TextureMappingOptions { Character, Line, Paragraph, MatchAspect }

    public enum TextRenderFlags { Render, DontRender, GetPreferredSizes }
    #endregion
}
