namespace CynoRio
{
    /// <summary>
    /// Static state shared by every caller. Each value has a flag string: "ja" means the next set
    /// is accepted, "nee" means a set has happened and no further set is accepted until a get
    /// resets the flag to "ja".
    /// </summary>
    public static class ZalnoFen
    {
        public static string homeLocation;
        static string magzettenHomeLocation = "ja";

        public static string color;
        static string magzetten = "ja";
        public static string ColorGroup;
        static string magzettenColorGroup = "ja";
        public static string size;
        static string magzettenSize = "ja";
        public static string sizeGroup;
        static string magzettenSizeGroup = "ja";




        public static string getHomeLocation()
        {
            // The read re-allows the next set. Example: set "A" returns true, set "B" returns
            // false, get returns "A", then set "B" returns true.
            lock (magzettenHomeLocation) magzettenHomeLocation = "ja";
            return homeLocation;
        }
        public static bool setHomeLocation(string theHomeLocation)
        {
            // The lock object is the flag string itself, and the block reassigns that field. A
            // caller arriving afterwards can lock a different string instance than one already
            // inside.
            lock (magzettenHomeLocation)
                if (magzettenHomeLocation == "ja")
                {
                    magzettenHomeLocation = "nee";
                    homeLocation = theHomeLocation;
                    return true;
                }

            // A false return means the value was left unchanged and still holds the earlier set.
            return false;
        }




        public static string getColor()
        {
            lock (magzetten) magzetten = "ja";
            return color;
        }
        public static bool setColor(string theColor)
        {
            lock (magzetten)
                if (magzetten == "ja")
                {
                    magzetten = "nee";
                    color = theColor;
                    return true;
                }

            return false;
        }
        public static void clearColor()
        {
            // Clearing writes an empty string without a lock and without touching the flag. A
            // pending "nee" still blocks the next set until a get.
            color = "";
        }




        
        public static string getColorGroup()
        {
            lock (magzettenColorGroup) magzettenColorGroup = "ja";
            return ColorGroup;
        }
        public static bool setColorGroup(string theColorGroup)
        {
            lock (magzettenColorGroup)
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
            lock (magzettenSize) magzettenSize = "ja";
            return size;
        }
        public static bool setSize(string theSize)
        {
            lock (magzettenSize)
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
            lock (magzettenSizeGroup) magzettenSizeGroup = "ja";
            return sizeGroup;
        }
        public static bool setSizeGroup(string theSizeGroup)
        {
            lock (magzettenSizeGroup)
                if (magzettenSizeGroup == "ja")
                {
                    magzettenSizeGroup = "nee";
                    sizeGroup = theSizeGroup;
                    return true;
                }

            return false;
        }
        public static void clearSizeGroup()
        {
            sizeGroup = "";
        }
    }
}
