// A plain stand-in for TextMesh Pro, which runs only in the Unity engine: only the members that the
// scripts in src/ call.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text;
    }

    public class TMP_Dropdown : Component
    {
        // -1, no selection, only when the dropdown has a placeholder.
        public int value;
    }

    // An input field hands each typed character to its validator, which edits the text and caret
    // itself and returns the character to accept it, or (char)0 to reject it.
    public abstract class TMP_InputValidator
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }
}
