/*
 * Displays an image file inside a WinForms PictureBox that is hosted as a NAV control add-in,
 * scaled by a numeric size mode. The bound string value is treated as a file path. Setting it
 * stores the path and, once the control exists, loads the file; CreateControl loads whatever path
 * was stored before the control was built. LoadImage owns the single current Image, replaces it
 * with each new file and reports the file's dimensions to the host through ApplySize. The
 * constructor's marker path makes the first CreateControl show a bitmap embedded in the assembly
 * instead of a file.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Dynamics.Framework.UI.Extensibility;
using Microsoft.Dynamics.Framework.UI.Extensibility.WinForms;
using System.Drawing;
using System.IO;

namespace CynoRio
{
    [ControlAddInExport("CynoRio.RenbeRex")]
    [System.ComponentModel.Description("An add-in to show scaled images")]
    public class RenbeRex : WinFormsControlAddInBase, IStringControlAddInDefinition, IValueControlAddInDefinition<string>, IEventControlAddInDefinition
    {
        /// <summary>
        /// Path last given through Value or the constructor; CreateControl reads it to choose the
        /// first image.
        /// </summary>
        string imageFilename;
        Image theImage;
        /// <summary>
        /// Path of the image now shown, which lets LoadImage skip reloading the same path; a failed
        /// load resets it to empty so the next call tries again.
        /// </summary>
        string sLoadedImage = String.Empty;
        float aspectRatio;
        /// <summary>
        /// Index into the PictureBox size modes, 0 to 4 as mapped in CreateControl and SizeMode;
        /// the default of 4 selects Zoom.
        /// </summary>
        int sizeModeVal;
        DisplaySize dpWidth;
        DisplaySize dpHeight;

        PictureBox myControl;

        public RenbeRex()
        {
            this.imageFilename = "###";
            this.sizeModeVal = 4;
            this.aspectRatio = 1.0f;

            this.theImage = null;
        }

        protected override Control CreateControl()
        {
            myControl = new PictureBox();

            myControl.MinimumSize = new Size(10, 10);
            myControl.MaximumSize = new Size(Int32.MaxValue, Int32.MaxValue);
            myControl.Font = new Font("Tahoma", 9f, FontStyle.Bold);
            myControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

            // Applies a mode stored before the control existed, because the SizeMode setter only
            // touches myControl once it is non-null; a value outside 0 to 4 leaves the PictureBox
            // default in place.
            switch (this.sizeModeVal)
            {
                case 0:
                    myControl.SizeMode = PictureBoxSizeMode.AutoSize;
                    break;
                case 1:
                    myControl.SizeMode = PictureBoxSizeMode.CenterImage;
                    break;
                case 2:
                    myControl.SizeMode = PictureBoxSizeMode.Normal;
                    break;
                case 3:
                    myControl.SizeMode = PictureBoxSizeMode.StretchImage;
                    break;
                case 4:
                    myControl.SizeMode = PictureBoxSizeMode.Zoom;
                    break;

            }
            // The constructor sets the marker, so this runs unless Value was set to an empty
            // string first.
            if (this.imageFilename != String.Empty)
                LoadImage(imageFilename);

            return myControl;
        }

        public void LoadImage(String filename)
        {
            // sLoadedImage starts empty, so a first call with an empty string returns here with
            // nothing loaded.
            if (sLoadedImage == filename)
            {
                return;
            }
            try
            {
                // The previous image is taken off the control and released before any new load,
                // so if the load then fails the field stays null and the control shows none.
                if (theImage != null)
                {
                    myControl.Image = null;
                    theImage.Dispose();
                    theImage = null;
                }
                // The marker loads the embedded bitmap without calling ApplySize, so the host
                // keeps the default size set in OnInitialize.
                if (filename == "###")
                {
                    string resourceName = "AddInSamples.Resources.Loading.bmp";
                    Bitmap bmp = new Bitmap(this.GetType().Assembly.GetManifestResourceStream(resourceName));
                    
                    theImage = bmp;
                    myControl.Image = theImage;
                    sLoadedImage = "###";
                }
                else if (File.Exists(filename))
                {                                     
                    theImage = Image.FromFile(filename);

                    // this creates a deep copy so we can Dispose of the image handle in the first step.
                    Image tImage = new Bitmap(theImage);
                    // Image.FromFile keeps the file open until its image is disposed, so freeing
                    // it here leaves the file unlocked while the copy is shown.
                    theImage.Dispose();
                    theImage = tImage;
                    // For example, an 800 by 600 pixel image gives 800 / 600 = 1.333.
                    aspectRatio = ((float)theImage.Width / (float)theImage.Height);
                    // For an 800 by 600 image these pass (10, 800, Int32.MaxValue) and (10, 600,
                    // Int32.MaxValue) to DisplaySize, tying the requested size to the image's
                    // pixel dimensions.
                    dpWidth = new DisplaySize(10, theImage.Width, Int32.MaxValue);
                    dpHeight = new DisplaySize(10, theImage.Height, Int32.MaxValue);

                    this.ApplySize(dpWidth, dpHeight);

                    myControl.Image = theImage;

                    sLoadedImage = filename;
                }
            }
            catch (Exception e)
            {
                // A load failure is shown in a message box instead of being thrown to the host.
                MessageBox.Show("DOTNET LORROLIO: " + e.Message);
                sLoadedImage = String.Empty;
            }
        }

        // This function will be called once to initialize the size of the control-add-in in NAV UI.
        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.ApplySize(DisplaySize.Default, DisplaySize.Default);
        }


        // Mark value as changed
        public virtual bool HasValueChanged
        {
            get
            {
                return this.hasValueChanged;
            }
        }


        String theValue;
        // The control-add-in value. This value is populated/synchronized with a source table column value defined for ValuesControlAddIn element
        public virtual String Value
        {
            get
            {
                return this.theValue;
            }
            set
            {
                // The path is kept even before the control is built, so CreateControl can pick it
                // up later.
                imageFilename = value;
                theValue = value;
                if (Control != null)
                {
                    // Only files that exist are loaded here, so setting the marker or a missing
                    // path through Value leaves the picture as it is.
                    if (File.Exists(imageFilename))
                        LoadImage(imageFilename);
                }

                // Reset to false on every assignment, so HasValueChanged reports false after each
                // set.
                hasValueChanged = false;
            }
        }

        private static object thisLock = new Object();


        // Always returns false because this control-add-in has no caption section
        public override bool AllowCaptionControl
        {
            get
            {
                return false;
            }
        }


        public event ControlAddInEventHandler ControlAddIn;

        // Raise an event from CLR to NAV (NAV AddinEvent Handler Trigger) - Pass a string back to NAV.
        // The Control add-in wrapper will raise the respective trigger with this value

        protected void RaiseControlAddInEvent(int index, string data)
        {
            // Handlers receive the index and string unchanged; with no subscriber the call does
            // nothing.
            if (ControlAddIn != null)
                ControlAddIn(index, data);
        }


        [ApplicationVisible]
        public int SizeMode
        {
            //NOTE that this is the WinForms SizeMode !
            //The SizeMode based on AspectRatio is not applicable to C/AL solution code

            get
            {
                return this.sizeModeVal;
            }
            set
            {
                // Values outside 0 to 4 leave both the stored mode and the control unchanged,
                // although Update still runs.
                switch (value)
                {
                    case 0:
                        this.sizeModeVal = 0;
                        if (myControl != null)
                            myControl.SizeMode = PictureBoxSizeMode.AutoSize;
                        break;
                    case 1:
                        this.sizeModeVal = 1;
                        if (myControl != null)
                            myControl.SizeMode = PictureBoxSizeMode.CenterImage;
                        break;
                    case 2:
                        this.sizeModeVal = 2;
                        if (myControl != null)
                            myControl.SizeMode = PictureBoxSizeMode.Normal;
                        break;
                    case 3:
                        this.sizeModeVal = 3;
                        if (myControl != null)
                            myControl.SizeMode = PictureBoxSizeMode.StretchImage;
                        break;
                    case 4:
                        this.sizeModeVal = 4;
                        if (myControl != null)
                            myControl.SizeMode = PictureBoxSizeMode.Zoom;
                        break;
                }
                if (myControl != null)
                    myControl.Update();
            }
        }

       
        private bool hasValueChanged;

        protected override void Dispose(bool disposing)
        {
            // The image is released only on an explicit dispose. The PictureBox is disposed in
            // either case and set to null, so the SizeMode setter stops touching it.
            if (disposing && theImage != null)
            {
                theImage.Dispose();
                theImage = null;
            }
            if (myControl != null)
            {
                myControl.Dispose();
                myControl = null;
            }
            base.Dispose(disposing);
        }
    }
}
