// Stand-in for TextMeshPro (not rebuilt): the base class of the game's input validators.
using UnityEngine;

namespace TMPro
{
    /// <summary>
    /// Checks each typed character: returns the character to insert, or (char)0 to refuse it.
    /// </summary>
    public abstract class TMP_InputValidator : ScriptableObject
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }
}
