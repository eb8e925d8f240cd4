/*
 * Hosts a rich text box as a Dynamics NAV string control add-in for editing multi-line text.
 * Change events on the box set a dirty flag, which HasValueChanged reports. The Value getter and
 * Length copy the box's text into a cached field, so CreateControl must have run first. The setter
 * writes into the box, raises an add-in event with this instance's index, and then clears the
 * flag.
 */
using Microsoft.Dynamics.Framework.UI.Extensibility;
using Microsoft.Dynamics.Framework.UI.Extensibility.WinForms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CynoRio
{
    [ControlAddInExport("CynoRio.NavMultiLineEdit"), Description("LORROLIO Multi-Line edit control")]
    public class NavMultiLineEdit : StringControlAddInBase, IEventControlAddInDefinition, IStringControlAddInDefinition, IValueControlAddInDefinition<string>
    {
        /// <summary>
        /// Shared counter for all instances; the lock keeps concurrent constructors from taking the
        /// same number, so the first instance gets 1 and the second gets 2.
        /// </summary>
        private static int globalIndex = 0;
        private static object thisLock = new object();

        private RichTextBox control;
        private int myIndex;
        private string mText;
        /// <summary>
        /// Set by either change handler and cleared only at the end of the Value setter.
        /// </summary>
        private bool bChanged;

        public NavMultiLineEdit()
        {
            lock (thisLock)
            {
                globalIndex++;
                myIndex = globalIndex;
            }
        }

        [ApplicationVisible]
        public int Length
        {
            get
            {
                // Refreshes the cache from the box so that typed edits are counted.
                GetText();
                return mText.Length;
            }
        }

        [ApplicationVisible]
        public void Update()
        {
            if (this.control != null)
            {
                // Writes the cached text, which is stale if the user typed after the last read or
                // set.
                this.control.Text = this.mText;
                this.control.Update();
            }
        }

        protected override Control CreateControl()
        {
            // Create a new rich text box control and initialize it.
            this.control = new RichTextBox();
            this.control.MinimumSize = new Size(50, 50);
            this.control.MaximumSize = new Size(int.MaxValue, int.MaxValue);
            this.control.BackColor = Color.White;
            this.control.ForeColor = Color.Black;
            this.control.BorderStyle = BorderStyle.FixedSingle;
            this.control.Font = new System.Drawing.Font("Tahoma", 9, FontStyle.Bold);

            this.control.ModifiedChanged += new System.EventHandler(this.control_ModifiedChanged);
            this.control.TextChanged += new System.EventHandler(this.control_TextChanged);

            return this.control;
        }

        internal void GetText()
        {
            this.mText = this.control.Text;
        }

        private void control_TextChanged(object sender, System.EventArgs e)
        {
            bChanged = true;
        }

        private void control_ModifiedChanged(object sender, System.EventArgs e)
        {
            bChanged = true;
        }

        public override bool AllowCaptionControl
        {
            get
            {
                return base.AllowCaptionControl;
            }
        }

        public override bool HasValueChanged
        {
            get
            {
                return this.bChanged;
            }
        }

        public override string Value
        {
            get
            {
                GetText();
                return this.mText;
            }

            set
            {
                base.Value = value;
                this.mText = value;

                if (this.control != null)
                {
                    this.control.Text = value;
                    // Sends this instance's index as the event number and the site caption as
                    // data, so the host can tell which add-in raised it.
                    this.RaiseControlAddInEvent(myIndex, this.Site.Caption);
                }

                // Assigning Text above fires TextChanged, so clearing the flag here keeps a value
                // set from code from reading as a user edit.
                this.bChanged = false;
            }
        }

        protected override void OnCaptionChanged(string caption)
        {
            base.OnCaptionChanged(caption);
        }

        protected override void OnEditableChanged(bool editable)
        {
            base.OnEditableChanged(editable);
        }

        protected override void OnEnabledChanged(bool enabled)
        {
            base.OnEnabledChanged(enabled);
        }

        protected override void OnInitialize()
        {
            // Set default and minimum reserved space for the textbox.
            base.ApplySize(DisplaySize.Default, new DisplaySize(100, 500, 1000));
        }

        protected override void Dispose(bool disposing)
        {
            if (this.control != null)
            {
                // A new delegate for the same method and target compares equal, so this removes
                // the handler added in CreateControl.
                this.control.ModifiedChanged -= new System.EventHandler(this.control_ModifiedChanged);
                this.control.TextChanged -= new System.EventHandler(this.control_TextChanged);
                this.control.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
