/*
 * Adds an ssu: prefix to every opening and closing SessionInfo tag in a text file, read and
 * written as UTF-8. It does this either by rewriting the whole file in memory or by streaming it
 * line by line through a .TEMP copy. Both return false on error and store the exception message.
 */
using System;
using System.Text;
using System.IO;

namespace CynoRio
{
    public class RenmeRen
    {
        /// <summary>
        /// Cleared at the start of each fix and set when one throws.
        /// </summary>
        private string lastErrorMessage = string.Empty;

        public string LastErrorMessage
        {
            get { return lastErrorMessage; }
            set { lastErrorMessage = value; }
        }

        public bool FixNamespaceInMemory(string inFileName)
        {
            lastErrorMessage = string.Empty;
            try
            {
                string fileContents = File.ReadAllText(inFileName, Encoding.UTF8);
                // This is a plain substring replace, so an already prefixed "<ssu:SessionInfo" no
                // longer matches and a rerun changes nothing.
                fileContents = fileContents.Replace(@"<SessionInfo", @"<ssu:SessionInfo");
                fileContents = fileContents.Replace(@"</SessionInfo", @"</ssu:SessionInfo");
                File.WriteAllText(inFileName, fileContents, Encoding.UTF8);
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                return false;
            }
            return true;
        }

        public bool FixNamespaceLoop(string inFileName)
        {
            string strLine;
            string inFileTemp = inFileName + ".TEMP";
            lastErrorMessage = string.Empty;
            try
            {
                using (FileStream inStream = File.OpenRead(inFileName))
                using (StreamWriter outStream = File.CreateText(inFileTemp))
                using (StreamReader inReader = new StreamReader(inStream, System.Text.Encoding.UTF8))
                {
                    // ReadLine strips line endings and WriteLine writes the environment's newline,
                    // so line endings may change.
                    while ((strLine = inReader.ReadLine()) != null)
                    {
                        strLine = strLine.Replace(@"<SessionInfo", @"<ssu:SessionInfo");
                        strLine = strLine.Replace(@"</SessionInfo", @"</ssu:SessionInfo");
                        outStream.WriteLine(strLine);
                    }
                }
                // Runs only once all streams have closed.
                File.Delete(inFileName);
                File.Move(inFileTemp, inFileName);
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                return false;
            }
            return true;
        }

    }//end class RenmeRen
}//end namespace
