/*
 * Turns a hand-written phone number into international form with a leading '+' and a country
 * prefix; 49 is used when no prefix, or a non-positive one, is given. Format first cuts the text
 * down to digits and one leading '+' through DeleteUnwishedLetters. It then picks one of four
 * cases by how the result starts. A single shared instance is reached through Current.
 */
using System;
using Dalmemex.Libraries.ObjTools;
namespace Dalmemex.Tools
{
    public class FormatMobilNo
    {
        private static FormatMobilNo instance;

        readonly int defaultPrefex = 49;

		/// <summary>
		/// Created on first read and reused afterwards; the class holds no state besides the fixed
		/// default prefix.
		/// </summary>
		public static FormatMobilNo Current
        {
			get
			{
				if (instance == null)
				{
                    instance = new FormatMobilNo();
				}

				return instance;
			}
		}
        
        public string Format(string mobilNo)
        {
            return Format(mobilNo, defaultPrefex);
        }

        public string Format(string mobilNo, int prefix)
        {
            try
            {
                if (string.IsNullOrEmpty(mobilNo))
                {
                    return string.Empty;
                }

                // Cleaning comes before the length check, so "12 34" becomes "1234" and, at four
                // characters, gives an empty string.
                mobilNo = DeleteUnwishedLetters(mobilNo);

                if (!(mobilNo.Length > 4))
                {
                    return string.Empty;
                }

                if (prefix <= 0)
                {
                    prefix = defaultPrefex;
                }

                // A leading "00" becomes '+'; TrimStart drops every leading zero, so "0049 171
                // 1234567", cleaned to "00491711234567", turns into "+491711234567".
                if (mobilNo.StartsWith("00"))
                {
                    mobilNo = "+" + mobilNo.TrimStart('0');

                }

                // The number already carries the prefix: one '0' right after it is dropped, so
                // "+4901711234567" becomes "+491711234567".
                if (mobilNo.StartsWith("+" + prefix.ToString()))
                {
                    if (mobilNo[prefix.ToString().Length + 1] == '0')
                    {
                        mobilNo = mobilNo.Remove(prefix.ToString().Length + 1, 1);
                    }

                    return mobilNo;
                }
                else if (mobilNo.StartsWith("+"))
                {
                    // Any other '+' number is taken to carry its own country code and is returned
                    // as cleaned.
                    return mobilNo;
                }
                else if (mobilNo.StartsWith(prefix.ToString()) && mobilNo.Length > prefix.ToString().Length + 1)
                {
                    // Prefix written without '+', e.g. "4901711234567": the '0' after it is
                    // removed and '+' is added, giving "+491711234567". The length condition on
                    // this branch keeps at least two characters after the prefix.
                    if (mobilNo[prefix.ToString().Length] == '0')
                    {
                        mobilNo = mobilNo.Remove(prefix.ToString().Length, 1);
                    }

                    return "+" + mobilNo;
                }
                else
                {
                    // Local number: all leading zeros go and the prefix is put in front, so
                    // "01711234567" becomes "+491711234567".
                    mobilNo = mobilNo.TrimStart('0');
                    return "+" + prefix + mobilNo;
                }
            }
            catch (Exception)
            {
                // Any exception gives an empty string, as empty or too-short input does. For
                // example, with prefix 4912 and "+4912", reading the character after the prefix is
                // out of range.
                return string.Empty;
            }

        }

        /// <summary>
        /// Removes every space, one leading '(' and each "(0". It then keeps only digits and a '+'
        /// in the first position. "+49 (0)171-123" becomes "+49)171-123" and then "+49171123".
        /// </summary>
        public string DeleteUnwishedLetters(string mobilNo)
        {
            mobilNo = mobilNo.Replace(" ", string.Empty);

            if (mobilNo.StartsWith("("))
            {
                mobilNo = mobilNo.Remove(0, 1);
            }
            mobilNo = mobilNo.Replace("(0", string.Empty);

            var s = string.Empty;
            for (int i = 0; i < mobilNo.Length; i++)
            {
                if ((i == 0 && mobilNo[i] == '+') || char.IsDigit(mobilNo[i]))
                {
                    s += mobilNo[i];
                }
            }

            return s;
        }

        /// <summary>
        /// True only for a non-empty string whose characters are all Unicode decimal digits; Format
        /// does not call it.
        /// </summary>
        public bool IsNumericString(string data)
        {
            if (string.IsNullOrEmpty(data)) return false;

            for (int i = 0; i < data.Length; i++)
            {
                if (!char.IsDigit(data, i)) return false;
            }

            return true;
        }
    }
}
