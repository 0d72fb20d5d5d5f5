/*
 * Tags a text element as a character (0) or a sprite (1).
 */
using UnityEngine;


namespace TMPro
{
    public enum TMP_CharacterType
    { 
        Character = 0,
        Sprite = 1
    }
}
