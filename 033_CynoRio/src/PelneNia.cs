/*
 * String helpers: a wildcard matcher in which '*' covers any run of characters, an ordinal
 * substring search from a given index, a lookup of where the mask text after its first '*' ends in
 * a string, and removal of a substring. The methods share no state and can be called in any order.
 */
using System;
using System.Text;

namespace CynoRio
{
    public interface IACAFin
    {
        bool Todo();
    }

    public class PelneNia : IACAFin
    {
        public bool Todo()
        {
            return true;
        }

        public bool MatchString(String strString, String strMask)
        {
            // '*' stands for any run of characters (also none), every other character for itself.
            int iStr = 0, iMask = 0, iStarMask = -1, iStarStr = 0;
            while (iStr < strString.Length)
            {
                if (iMask < strMask.Length && strMask[iMask] == '*')
                {
                    // Saving the star's position and the current string position lets a later
                    // mismatch backtrack to this point.
                    iStarMask = iMask++;
                    iStarStr = iStr;
                }
                else if (iMask < strMask.Length && strMask[iMask] == strString[iStr])
                {
                    iMask++;
                    iStr++;
                }
                else if (iStarMask >= 0)
                {
                    // On a mismatch the last star absorbs one more character and matching restarts
                    // just after it; for "axbd" against "a*bd", 'b' fails at 'x', then the star
                    // takes 'x'.
                    iMask = iStarMask + 1;
                    iStr = ++iStarStr;
                }
                else
                    return false;
            }
            // Stars left at the end of the mask match the empty remainder.
            while (iMask < strMask.Length && strMask[iMask] == '*')
                iMask++;
            return iMask == strMask.Length;
        }

        public int FindNextOccurence(string strString, string strSearch, int startFrom)
        {
            // This range check stops IndexOf from throwing on a bad start index.
            if (startFrom < 0 || startFrom > strString.Length)
                return -1;
            return strString.IndexOf(strSearch, startFrom, StringComparison.Ordinal);
        }

        public int FindEndOfString(string strString, string strMask)
        {
            int iFindEndStr = -1;
            int iFirstMask = strMask.IndexOf('*');
            if (iFirstMask > 0 && iFirstMask < strMask.Length - 1 && iFirstMask + 1 <= strString.Length)
            {
                string strSubmask = strMask.Substring(iFirstMask + 1);
                // The search starts at the star's index plus one, and any later '*' is matched
                // literally; for mask "ab*cd" and "abxcd", "cd" is found at 3, giving end index 4.
                int iFound = strString.IndexOf(strSubmask, iFirstMask + 1);
                if (iFound >= 0)
                {
                    iFindEndStr = iFound + strSubmask.Length - 1;
                }
            }
            return iFindEndStr;
        }

        public string ReplacePart(string strString, string strSearch)
        {
            StringBuilder sbBuilder = new StringBuilder(strString);
            // Every occurrence of strSearch is removed.
            sbBuilder.Replace(strSearch, string.Empty);
            return sbBuilder.ToString();
        }



        public PelneNia()
        { }
    }
}
