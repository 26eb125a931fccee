using System;

namespace BelreRix
{
    #region Enummerations

    /// <summary>
    /// The four single corners are distinct bits, so every combination is a sum of those bits. For
    /// example, TopLeft_BottomLeft is 1 + 4 = 5.
    /// </summary>
    [Flags]
    public enum CornerCurveMode
    {
        None = 0,
        TopLeft = 0x1,
        TopRight = 0x2,
        TopLeft_TopRight = TopLeft + TopRight,
        BottomLeft = 0x4,
        TopLeft_BottomLeft = TopLeft + BottomLeft,
        TopRight_BottomLeft = TopRight + BottomLeft,
        TopLeft_TopRight_BottomLeft = TopLeft + TopRight + BottomLeft,
        /// <summary>
        /// BottomRight is declared after some of the combinations, but its value 8 still has no bit
        /// in common with 1, 2 and 4.
        /// </summary>
        BottomRight = 0x8,
        BottomRight_TopLeft = BottomRight + TopLeft,
        BottomRight_TopRight = BottomRight + TopRight,
        BottomRight_TopLeft_TopRight = BottomRight + TopLeft + TopRight,
        BottomRight_BottomLeft = BottomRight + BottomLeft,
        BottomRight_TopLeft_BottomLeft = BottomRight + TopLeft + BottomLeft,
        BottomRight_TopRight_BottomLeft = BottomRight + TopRight + BottomLeft,
        /// <summary>
        /// All is 15. Checking for one corner should use a bit test, not equality, because combined
        /// values also contain it.
        /// </summary>
        All = TopLeft + TopRight + BottomLeft + BottomRight,
    }

    public enum LinearGradientMode
    {
        //
        // Summary:
        //     Specifies a gradient from left to right.
        Horizontal = 0,
        //
        // Summary:
        //     Specifies a gradient from top to bottom.
        Vertical = 1,
        //
        // Summary:
        //     Specifies a gradient along a line that is angled upward 45 degrees and
        //     extends to the upper-right and lower-left of the gradient boundary.
        ForwardDiagonal = 2,
        //
        // Summary:
        //     Specifies a gradient along a line that is angled upward 45 degrees and
        //     extends to the upper-left and lower-right of the gradient boundary.
        BackwardDiagonal = 3,
        /// <summary>
        /// None is 4, placed after the diagonal modes. Unlike CornerCurveMode, a value of 0 here
        /// means Horizontal, not None.
        /// </summary>
        None = 4,
    }

    #endregion
}
