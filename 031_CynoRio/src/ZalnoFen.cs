/*
 * Holds five shared string values, each paired with a flag that gates writing. A set stores its
 * value and returns true only while the flag is "ja", then switches it to "nee", so later sets
 * return false until a caller reads that value with the matching get, which switches the flag
 * back. Each value thus takes one write per read. A false return tells the writer its value was
 * not stored. The flags start at "ja", so the first set of each value succeeds.
 */
namespace CynoRio
{
    public static class ZalnoFen
    {
        // One lock for every flag: the flag strings are reassigned, so they cannot be locked on.
        static readonly object zetLock = new object();

        public static string homeLocation;
        static string magzettenHomeLocation = "ja";

        public static string color;
        static string magzettenColor = "ja";
        public static string ColorGroup;
        static string magzettenColorGroup = "ja";
        public static string size;
        static string magzettenSize = "ja";
        public static string sizeGroup;
        static string magzettenSizeGroup = "ja";




        public static string getHomeLocation()
        {
            // Reading reopens the slot even if nothing was written since the last read, so reading
            // twice is harmless and returns the same value.
            lock (zetLock) { magzettenHomeLocation = "ja"; return homeLocation; }
        }
        public static bool setHomeLocation(string theHomeLocation)
        {
            lock (zetLock)
                if (magzettenHomeLocation == "ja")
                {
                    magzettenHomeLocation = "nee";
                    homeLocation = theHomeLocation;
                    return true;
                }

            // Reached when the flag is "nee": the new value is dropped and homeLocation keeps its
            // earlier value.
            return false;
        }




        public static string getColor()
        {
            lock (zetLock) { magzettenColor = "ja"; return color; }
        }
        public static bool setColor(string theColor)
        {
            lock (zetLock)
                if (magzettenColor == "ja")
                {
                    // Example: setColor("red") returns true, then setColor("blue") returns false
                    // and color stays "red" until getColor runs.
                    magzettenColor = "nee";
                    color = theColor;
                    return true;
                }

            return false;
        }
        public static void clearColor()
        {
            // Empties the value but leaves the flag alone, so a blocked setter stays blocked until
            // a get runs, and that get returns "" rather than the null a never-set value holds.
            color = "";
        }




        
        public static string getColorGroup()
        {
            lock (zetLock) { magzettenColorGroup = "ja"; return ColorGroup; }
        }
        public static bool setColorGroup(string theColorGroup)
        {
            lock (zetLock)
                if (magzettenColorGroup == "ja")
                {
                    magzettenColorGroup = "nee";
                    ColorGroup = theColorGroup;
                    return true;
                }

            return false;
        }
        public static void clearColorGroup()
        {
            ColorGroup = "";
        }





        public static string getSize()
        {
            lock (zetLock) { magzettenSize = "ja"; return size; }
        }
        public static bool setSize(string theSize)
        {
            lock (zetLock)
                if (magzettenSize == "ja")
                {
                    magzettenSize = "nee";
                    size = theSize;
                    return true;
                }

            return false;
        }
        public static void clearSize()
        {
            size = "";
        }





        public static string getSizeGroup()
        {
            lock (zetLock) { magzettenSizeGroup = "ja"; return sizeGroup; }
        }
        public static bool setSizeGroup(string theSizeGroup)
        {
            lock (zetLock)
                if (magzettenSizeGroup == "ja")
                {
                    magzettenSizeGroup = "nee";
                    sizeGroup = theSizeGroup;
                    return true;
                }

            return false;
        }
        /// <summary>
        /// As with clearColor, the flag keeps its state.
        /// </summary>
        public static void clearSizeGroup()
        {
            sizeGroup = "";
        }
    }
}
