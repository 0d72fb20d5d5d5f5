using UnityEngine;

namespace TMPro
{
    /// <summary>
    /// Structure containing information about the Page layout of the text object.
    /// </summary>
    public struct TMP_PageInfo
    {
        /// <summary>
        /// Character range and vertical metrics for one page of the text layout.
        /// </summary>
        public int firstCharacterIndex;
        public int lastCharacterIndex;
        public float ascender;
        public float baseLine;
        public float descender;
    }
}
