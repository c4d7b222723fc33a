/*
 * Formats typed digits into the US phone form "(ddd) ddd-dddd" by rewriting the input text itself
 * and moving the caret through the ref pos argument. Each digit is appended to the end of the
 * current text, together with whatever separator is due at that length. Any non-digit is rejected
 * by returning the null character.
 */
using UnityEngine;
using TMPro;

namespace TMPro
{
    /// <summary>
    /// Sample validator that restricts input to formats accepted for US Phone number.
    /// </summary>
    [System.Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        // Custom text input validation function
        public override char Validate(ref string text, ref int pos, char ch) 
        {
            Debug.Log("Trying to validate...");
            // Allow digits
            if (ch >= '0' && ch <= '9')
            {
                // The current length picks the one case that edits the text, because only the case
                // whose index equals the length appends; e.g. "(55" (length 3) plus 5 becomes
                // "(555) " with the caret at 6.
                int length = text.Length;

                // Insert special characters in their respective positions.
                for (int i = 0; i < length + 1; i++)
                {
                    // Every case up to the length overwrites pos, so the caret ends at the last
                    // case reached. From length 14 up, no case appends and pos stays at 14 from
                    // case 13.
                    switch (i)
                    {
                        // An empty text starts the number with an opening parenthesis, e.g. 5
                        // gives "(5" with the caret at 2.
                        case 0:
                            if (i == length)
                                text = "(" + ch;
                            pos = 2;
                            break;
                        // A one-character text such as "(" just gets the digit appended.
                        case 1:
                            if (i == length)
                                text = text + ch;
                            pos = 2;
                            break;
                        case 2:
                            if (i == length)
                                text = text + ch;
                            pos = 3;
                            break;
                        case 3:
                            // The third area-code digit closes the parenthesis and adds a space,
                            // so the caret jumps to 6.
                            if (i == length)
                                text = text + ch + ") ";
                            pos = 6;
                            break;
                        // Cases 4, 5 and 9 supply a separator the text lacks at that length, e.g.
                        // "(555" plus 1 gives "(555) 1".
                        case 4:
                            if (i == length)
                                text = text + ") " + ch;
                            pos = 7;
                            break;
                        case 5:
                            if (i == length)
                                text = text + " " + ch;
                            pos = 7;
                            break;                        
                        case 6:
                            if (i == length)
                                text = text + ch;
                            pos = 7;
                            break;
                        case 7:
                            if (i == length)
                                text = text + ch;
                            pos = 8;
                            break;
                        // The exchange's third digit adds the hyphen: "(555) 12" plus 3 gives
                        // "(555) 123-" with the caret at 10.
                        case 8:
                            if (i == length)
                                text = text + ch + "-";
                            pos = 10;
                            break;
                        case 9:
                            if (i == length)
                                text = text + "-" + ch;
                            pos = 11;
                            break;
                        case 10:
                            if (i == length)
                                text = text + ch;
                            pos = 11;
                            break;
                        case 11:
                            if (i == length)
                                text = text + ch;
                            pos = 12;
                            break;
                        case 12:
                            if (i == length)
                                text = text + ch;
                            pos = 13;
                            break;
                        // The last digit completes the 14-character form, e.g. "(555) 123-4567"
                        // with the caret at 14.
                        case 13:
                            if (i == length)
                                text = text + ch;
                            pos = 14;
                            break;
                    }
                }

                // The digit is returned even when the text was already full and nothing was
                // appended.
                return ch;
            }

            // Invalid character 
            return (char)0; 
        }
    }
}
