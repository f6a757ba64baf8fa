/*
 * Digit-only input validator that builds a "(123) 456-7890" style string as the user types.
 * Non-digits are rejected by returning (char)0. For a digit, the current text length picks the one
 * switch case that appends the digit plus any bracket, space or dash that belongs at that spot.
 * The caret ends wherever the case for the largest index reached puts it. Each call also writes a
 * debug log line.
 */
using System;
using UnityEngine;

namespace TMPro
{
    [Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        // Custom text input validation function for each character input.
        public override char Validate(ref string text, ref int pos, char ch)
        {

            Debug.Log("Trying to validate...");

            // Check for valid characters
            if (ch < '0' || ch > '9')
            {
                return (char)0;
            }


            // This counts every character in the text, including "(", ") " and "-", not only
            // digits.
            int digitCount = text.Length;

            // The loop visits every index up to the current length, so pos is overwritten by each
            // case in turn. Only the case whose index equals the length appends. From an empty
            // string the text grows as "(1", "(12", "(123) ", "(123) 4", … "(123) 456-7890" (14
            // chars). At length 14 or more no case appends, but ch is still returned and pos ends
            // at 14.
            for (int i = 0; i < digitCount + 1; i++)
            {
                switch (i)
                {
                    // On empty text, the opening bracket is written together with the first digit,
                    // giving length 2 and caret 2.
                    case (0):
                        if (i == digitCount)
                            text = "(" + ch;

                        pos = 2;

                        break;

                    case (1):
                        if (i == digitCount)
                            text = text + ch;

                        pos = 2;
                        break;

                    case (2):
                        if (i == digitCount)
                            text = text + ch;

                        pos = 3;

                        break;

                    // The third digit closes the area code and adds the space, so the text jumps
                    // from length 3 to 6.
                    case (3):
                        if (i == digitCount)
                            text = text + ch + ") ";

                        pos = 6;

                        break;

                    // Handles text that has reached length 4 without the ") " suffix, inserting it
                    // before the digit.
                    case (4):
                        if (i == digitCount)
                            text = text + ") " + ch;

                        pos = 7;
                        break;

                    case (5):
                        if (i == digitCount)
                            text = text + " " + ch;

                        pos = 7;
                        break;

                    case (6):
                        if (i == digitCount)
                            text = text + ch;

                        pos = 7;
                        break;

                    case (7):
                        if (i == digitCount)
                            text = text + ch;

                        pos = 8;
                        break;

                    // After the sixth digit the dash is appended right away, so the next digit
                    // lands at index 10.
                    case (8):
                        if (i == digitCount)
                            text = text + ch + "-";

                        pos = 10;
                        break;

                    // Handles text of length 9 that is missing the dash.
                    case (9):
                        if (i == digitCount)
                            text = text + "-" + ch;

                        pos = 11;
                        break;

                    case (10):
                        if (i == digitCount)
                            text = text + ch;

                        pos = 11;
                        break;

                    case (11):
                        if (i == digitCount)
                            text = text + ch;

                        pos = 12;
                        break;

                    case (12):
                        if (i == digitCount)
                            text = text + ch;

                        pos = 13;
                        break;

                    case (13):
                        if (i == digitCount)
                            text = text + ch;

                        pos = 14;
                        break;
                }
            }

            // The digit is returned even though the text was already updated here.
            return ch;
        }
    }
}
