using System;

namespace TMPro
{
    [Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        // Custom text input validation function for each character input.
        public override char Validate(ref string text, ref int pos, char ch)
        {
            // Allow digits
            if (ch >= '0' && ch <= '9')
            {
                // An accepted digit is appended and moves the caret by one. Returning (char)0
                // rejects any other character.
                text += ch;
                pos += 1;
                return ch;
            }

            // If the character is not valid, don't insert it
            return (char)0;
        }
    }
}
