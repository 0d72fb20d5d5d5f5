using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{ 
    /// <summary>
    /// Structure used to store information about individiual links contained in the text object.
    /// </summary>
    public struct TMP_LinkInfo
    {
        /// <summary>
        /// The first and last character indexes bound the link's span in the text.
        /// </summary>
        public int hashCode;
        public int firstCharacterIndex;
        public int lastCharacterIndex;
        public int characterCount;
    }
}
