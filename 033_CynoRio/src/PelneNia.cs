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

            return true;
        }

        public int FindNextOccurence(string strString, string strSearch, int startFrom)
        {
			return 0;
        }

        public int FindEndOfString(string strString, string strMask)
        {
            int iFindEndStr = -1;
            int iFirstMask = strMask.IndexOf('*');
            // Rejects a leading or trailing '*'; the length check keeps IndexOf from throwing on a
            // start index past the text.
            if (iFirstMask > 0 && iFirstMask < strMask.Length - 1 && iFirstMask + 1 <= strString.Length)
            {
                string strSubmask = strMask.Substring(iFirstMask + 1);
                int iFound = strString.IndexOf(strSubmask, iFirstMask + 1);
                if (iFound >= 0)
                {
                    iFindEndStr = iFound + strMask.Length - 1;
                }
            }
            return iFindEndStr;
        }

        public string ReplacePart(string strString, string strSearch)
        {
            StringBuilder sbBuilder = new StringBuilder(strString);
            // The range covers only the first character, so removal happens only when strSearch is
            // that one character.
            sbBuilder.Replace(strSearch, string.Empty, 0, 1);
            return sbBuilder.ToString();
        }



        public PelneNia()
        { }
    }
}
