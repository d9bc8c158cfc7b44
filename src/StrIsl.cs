/*
 * Holds string helpers: splitting on a literal separator, which the Oracle manager uses to take
 * timestamps apart, and filters that strip delimited spans or scramble a token. SplitByString
 * records separator positions in one pass and then cuts between them. The Filter wrappers and the
 * params overload all route to the single-token ExplicitFilter, which either removes spans between
 * an opener and its closer or replaces other tokens case-insensitively with random symbols.
 * ReplaceIgnoreCase uses the same lowercase-shadow search as that scrambling branch.
 */
using System;
using System.Collections.Generic;

namespace MAESTROportal
{
    public class StrIsl
    {


        /// <summary>
        /// Splits on a literal multi-character separator and keeps empty parts. For example,
        /// 23.01.2010 split on a dot gives 23, 01 and 2010, and a..b gives a, an empty string and
        /// b. An input without the separator, or an empty input, returns a one-element array
        /// holding the input.
        /// </summary>
        public string[] SplitByString(string testString, string split)
        {
            int i = 0, p = 0;
            // There can be at most Length separator occurrences, so Length+1 slots always suffice.
            int[] positions = new int[testString.Length + 1];
            int tpos;
            string[] finalString;

            while (p < testString.Length)
            {
                tpos = testString.IndexOf(split, p);
                if (tpos != -1)
                {
                    positions[i++] = tpos;
                    p = tpos + split.Length;
                }
                else
                {
                    p = testString.Length;
                }
            }

            finalString = new string[i + 1];
            if (i == 0)
            {
                finalString[0] = testString;
            }
            else
            {
                // i becomes the index of the last separator. The loop fills the middle parts, and
                // the last part is everything after that final separator.
                i--;
                finalString[0] = testString.Substring(0, positions[0]);
                for (int k = 0; k < i; k++)
                {
                    finalString[k + 1] = testString.Substring(positions[k] + split.Length,
                                         positions[k + 1] - positions[k] - split.Length);
                }
                finalString[i + 1] = testString.Substring(positions[i] + split.Length);
            }
            return finalString;
        }




        /// <summary>
        /// For bracket-like tokens, removes each span from an opener through its closer, or through
        /// the end if there is no closer. Either token of a pair selects it. Any other token is not
        /// a delimiter: each case-insensitive occurrence is replaced by random symbols of the same
        /// length.
        /// </summary>
        public string ExplicitFilter(bool keepIfError, string mystring, string s)
        {
            string originalMystring;
            string startsWith;
            string endsWith;
            bool SpesAlfabePlus = false;
            originalMystring = mystring;

            switch (s)
            {
                case "<":
                case ">":
                    startsWith = "<"; endsWith = ">";
                    break;

                case "{":
                case "}":
                    startsWith = "{"; endsWith = "}";
                    break;

                case "[":
                case "]":
                    startsWith = "["; endsWith = "]";
                    break;

                case "(":
                case ")":
                    startsWith = "("; endsWith = ")";
                    break;

                case "/*":
                case "*/":
                    startsWith = "/*"; endsWith = "*/";
                    break;
                case "//":
                    startsWith = "//"; endsWith = "\n";
                    break;

                case "///":
                    startsWith = "///"; endsWith = "\n";
                    break;

                default:
                    SpesAlfabePlus = true;
                    startsWith = "nothing";
                    endsWith = "nothing";
                    break;
            }

            if (SpesAlfabePlus)
            {
                string repText, alfabe;
                System.Random rand;
                repText = "";
                alfabe = "!@#$%^&*";
                rand = new Random();
                // One random replacement is built per call and reused for every occurrence; a new
                // Random is created on each call.
                for (int i = 0; i < s.Length; i++)
                {
                    repText += alfabe[rand.Next(alfabe.Length)];
                }

                string firstTarget;
                string cumlateTarget;
                firstTarget = s.ToLower();
                cumlateTarget = mystring.ToLower();

                int yer = cumlateTarget.IndexOf(firstTarget);
                while (yer > -1)
                {
                    // The edit is applied to the original and to its lowercase copy in step, so
                    // positions stay aligned. The search resumes after the inserted text.
                    mystring = mystring.Substring(0, yer) + repText + mystring.Substring(yer + firstTarget.Length);
                    cumlateTarget = cumlateTarget.Substring(0, yer) + repText + cumlateTarget.Substring(yer + firstTarget.Length);
                    yer = cumlateTarget.IndexOf(firstTarget, yer + repText.Length);
                }

                return mystring;
            }

            try
            {
                while (mystring.IndexOf(startsWith) != -1)
                {
                    int open = mystring.IndexOf(startsWith);
                    int close = mystring.IndexOf(endsWith, open);
                    mystring = (close == -1) ? mystring.Remove(open) : mystring.Remove(open, close - open + endsWith.Length);
                    close = mystring.IndexOf(endsWith, open);
                    // After a removal, a leftover closer is also stripped when it comes before the
                    // next opener. For example, x(a(b)c)y(z) first becomes xc)y(z), then xy(z),
                    // and finally xy. A leftover closer with no later opener stays in place.
                    if (close != -1 && close < mystring.IndexOf(startsWith, open))
                    {
                        mystring = mystring.Remove(open, close - open + endsWith.Length);
                    }
                }
            }
            catch
            {
                // Any exception in the removal loop returns the untouched input or an empty
                // string, depending on keepIfError.
                if (keepIfError)
                {
                    return originalMystring;
                }
                else
                {
                    return "";
                }
            }
            return mystring;
        }


        /// <summary>
        /// Applies the tokens in order, so each filter sees the previous one's output.
        /// </summary>
        public string ExplicitFilter(bool keepIfError, string mystring, params string[] s)
        {
            foreach (string sx in s)
            {
                mystring = ExplicitFilter(keepIfError, mystring, sx);
            }
            return mystring;
        }

        public string FilterComments(bool keepIfError, string mystring)
        {
            mystring = ExplicitFilter(keepIfError, mystring, "//", "/*", "///");
            return mystring;
        }

        /// <summary>
        /// Strips &lt;...&gt; spans, then removes all CR, LF, space and tab characters, including
        /// those inside the text. For example, &lt;b&gt;Hi there&lt;/b&gt; becomes Hithere.
        /// </summary>
        public string FilterMarkupTags(bool keepIfError, string mystring)
        {
            mystring = ExplicitFilter(keepIfError, mystring, "<"); mystring = mystring.Replace("\r\n", ""); mystring = mystring.Replace("\n", ""); mystring = mystring.Replace("\r", ""); mystring = mystring.Replace(" ", ""); mystring = mystring.Replace("\t", "");
            return mystring;
        }

        public string FilterBrackets(bool keepIfError, string mystring)
        {
            mystring = ExplicitFilter(keepIfError, mystring, "[");
            return mystring;
        }

        public string FilterBraces(bool keepIfError, string mystring)
        {
            mystring = ExplicitFilter(keepIfError, mystring, "{");
            return mystring;
        }

        public string FilterParentheses(bool keepIfError, string mystring)
        {
            mystring = ExplicitFilter(keepIfError, mystring, "(");
            return mystring;
        }


        /// <summary>
        /// Replaces every case-insensitive match of oldValue with newValue. Searching resumes after
        /// each inserted newValue, so a newValue that contains oldValue is not matched again. For
        /// example, replacing ab with xab in ABab gives xabxab.
        /// </summary>
        public string ReplaceIgnoreCase(string mystring, string oldValue, string newValue)
        {
            string target_1 = oldValue.ToLower();
            string target_2 = mystring.ToLower();

            int yer = target_2.IndexOf(target_1);
            while (yer > -1)
            {
                mystring = mystring.Substring(0, yer) + newValue + mystring.Substring(yer + target_1.Length);
                target_2 = target_2.Substring(0, yer) + newValue + target_2.Substring(yer + target_1.Length);
                yer = target_2.IndexOf(target_1, yer + newValue.Length);
            }

            return mystring;
        }


    }
}
