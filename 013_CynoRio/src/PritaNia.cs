/*
 * Provides a Dynamics NAV Windows client control add-in that hosts a bold text box whose
 * foreground and background colours the application can set. The background is one of three
 * colours chosen by state: disabled wins over non-editable, which wins over normal. Each instance
 * takes a distinct number from a shared counter. It sends that number with the site caption
 * through the add-in event whenever the value is assigned. The enabled and editable flags are
 * tracked by the state callbacks and read by ApplyChange, so a state colour set later still lands
 * on the right background.
 */
using System;
using Microsoft.Dynamics.Framework.UI.Extensibility;
using Microsoft.Dynamics.Framework.UI.Extensibility.WinForms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;


namespace CynoRio
{
    /// <summary>
    /// Control add-ins are exposed as .NET user controls with an additional
    /// attribute which informs Dynamics NAV Windows Client of the public name
    /// of the control add-in. This name will be used to declare the control add-in
    /// on the client. The C/SIDE
    /// development environment will use the base class of the user control as
    /// the .NET type for the C/AL variable exposed by the control add-in.
    /// </summary>
    [ControlAddInExport("CynoRio.PritaNia")]
    [Description("Textbox with variable foreground and background colors")]
    public class PritaNia : StringControlAddInBase, IEventControlAddInDefinition, IStringControlAddInDefinition
    {
        private TextBox control;
        /// <summary>
        /// Shared by all instances and incremented under thisLock, so two add-ins created at once
        /// never get the same index; the first instance gets 1.
        /// </summary>
        private static int globalIndex = 0;
        private static object thisLock = new object();
        /// <summary>
        /// Sent as the event index in the Value setter so the host can tell which instance raised
        /// it.
        /// </summary>
        private int myIndex;
        /// <summary>
        /// The colour currently shown; the three fields below are the candidates that ApplyChange
        /// and the state callbacks copy into it.
        /// </summary>
        private Color achtergrondkleur;
        private Color achtergrondkleurNormal;
        private Color achtergrondkleurNotEnabled;
        private Color achtergrondkleurNotEditable;

        private Color voorgrondkleur;
        /// <summary>
        /// Both flags start true and are changed only by OnEnabledChanged and OnEditableChanged;
        /// ApplyChange reads them to pick the background.
        /// </summary>
        private bool currEnabled = true;
        private bool currEditable = true;

        /// <summary>
        /// The control add-in must have a public constructor with no parameters.
        /// The constructor should not have any visible side-effects. User interface operations are not allowed.
        /// </summary>
        public PritaNia()
        {
            lock(PritaNia.thisLock) {
                PritaNia.globalIndex++;
                this.myIndex = PritaNia.globalIndex;
            }
            // Only the current colours are set here; the Normal, NotEnabled and NotEditable fields
            // keep their default values until assigned through their properties.
            achtergrondkleur = Color.LightBlue;
            voorgrondkleur = Color.Black;
        }

        /// <summary>
        /// Starts with the normal background showing; the two state colours are held until a state
        /// change or ApplyChange selects them.
        /// </summary>
        public PritaNia(Color voorgrond, Color achtergrond, Color achtergrondNotEnabled, Color achtergrondNotEditable)
        {
            lock (PritaNia.thisLock)
            {
                PritaNia.globalIndex++;
                this.myIndex = PritaNia.globalIndex;
            }
            achtergrondkleur = achtergrond;
            achtergrondkleurNormal = achtergrond;
            achtergrondkleurNotEditable = achtergrondNotEditable;
            achtergrondkleurNotEnabled = achtergrondNotEnabled;
            voorgrondkleur = voorgrond;
        }
        /// <summary>
        /// Called by the base class to build the hosted control; the colours in effect at that
        /// moment, from the constructor or earlier property sets, are copied in. Size is bounded to
        /// at least 50 by 50 and at most 500 wide, with unlimited height.
        /// </summary>
        protected override Control CreateControl()
        {
            control = new System.Windows.Forms.TextBox();
            control.MinimumSize = new System.Drawing.Size(50, 50);
            control.MaximumSize = new System.Drawing.Size(500, int.MaxValue);
            control.BackColor = achtergrondkleur;
            control.ForeColor = voorgrondkleur;
            control.Font = new System.Drawing.Font("Tahoma",
                9.0f,                       // size
                System.Drawing.FontStyle.Bold);
            control.DoubleClick += new System.EventHandler(control_DoubleClick);

            return control;
        }

        void control_DoubleClick(object sender, System.EventArgs e)
        {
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
                return base.HasValueChanged;
            }
        }
        public override string Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                // Before the control exists, the value is only stored in the base; nothing is
                // shown and no event is raised.
                base.Value = value;
                if (control != null)
                {
                    control.Text = value;
                    string cap = Site.Caption;
                    // Raised on every assignment, even when the new value equals the old one,
                    // carrying this instance's index and the site caption.
                    RaiseControlAddInEvent(myIndex, cap);
                    // Reapplies the current colours after the text update.
                    control.BackColor = achtergrondkleur;
                    control.ForeColor = voorgrondkleur;
                }
            }
        }

        [ApplicationVisible]
        public Color BackgroundColor
        {
            // The Color is marshalled as a 4-byte unsigned integer for the application side.
            [return: MarshalAs(UnmanagedType.U4)]
            get { return this.achtergrondkleur; }
            set
            {
                this.achtergrondkleur = value;
                // Before CreateControl runs only the field is stored; CreateControl copies it into
                // the text box later.
                if (base.Control != null)
                {
                    base.Control.BackColor = this.achtergrondkleur;
                }
            }
        }

[ApplicationVisible]
public Color BackgroundColorNormal
{
    [return: MarshalAs(UnmanagedType.U4)]
    get { return this.achtergrondkleurNormal; }
    set
    {
        this.achtergrondkleurNormal = value;
// Reselects the shown background so a change to the colour for the current state takes effect at
// once.
ApplyChange();
        }
}

[ApplicationVisible]
public Color BackgroundColorNotEnabled
{
    [return: MarshalAs(UnmanagedType.U4)]
    get { return this.achtergrondkleurNotEnabled; }
    set
    {
        this.achtergrondkleurNotEnabled = value;
ApplyChange();
        }
}

[ApplicationVisible]
public Color BackgroundColorNotEditable
{
    [return: MarshalAs(UnmanagedType.U4)]
    get { return this.achtergrondkleurNotEditable; }
    set
    {
        this.achtergrondkleurNotEditable = value;
ApplyChange();
        }
}

        /// <summary>
        /// Priority is disabled first, then not editable, then normal. Example: with currEnabled
        /// false and currEditable false, the NotEnabled colour is shown and the NotEditable check
        /// is never reached. Assigns through BackgroundColor so the hosted control is updated when
        /// it exists.
        /// </summary>
        private void ApplyChange()
        {
            if (!currEnabled)
            {
                BackgroundColor = BackgroundColorNotEnabled;
                return;
            }
            if (!currEditable)
            {
                BackgroundColor = BackgroundColorNotEditable;
                return;
            }
            BackgroundColor = BackgroundColorNormal;
        }
        [ApplicationVisible]
        public Color ForegroundColor
        {
            [return: MarshalAs(UnmanagedType.U4)]
            get { return this.voorgrondkleur; }
            set
            {
                this.voorgrondkleur = value;
                if (base.Control != null)
                {
                    base.Control.ForeColor = this.voorgrondkleur;
                }
            }
        }

        /// <summary>
        /// Records the editable flag before choosing the colour, then passes the change on to the
        /// base.
        /// </summary>
        protected override void OnEditableChanged(bool editable)
        {
            if (!editable)
            {
                currEditable = false;
                // Turning editing off shows the NotEditable colour, unless the control is
                // disabled, which takes priority as in ApplyChange.
                this.BackgroundColor = currEnabled ? this.BackgroundColorNotEditable : this.BackgroundColorNotEnabled;
            }
            else
            {
                currEditable = true;
                if (!currEnabled)
                {
                    this.BackgroundColor = this.BackgroundColorNotEnabled;
                }
                else
                {
                    this.BackgroundColor = this.BackgroundColorNormal;
                }
            }
            base.OnEditableChanged(editable);
        }

        /// <summary>
        /// Disabling always shows the NotEnabled colour; re-enabling falls back to NotEditable or
        /// Normal according to currEditable, the same order ApplyChange uses.
        /// </summary>
        protected override void OnEnabledChanged(bool enabled)
        {
            if (!enabled)
            {
                currEnabled = false;
                this.BackgroundColor = this.BackgroundColorNotEnabled;
            }
            else
            {
                currEnabled = true;
                if (!currEditable)
                {
                    this.BackgroundColor = this.BackgroundColorNotEditable;
                }
                else
                {
                    this.BackgroundColor = this.BackgroundColorNormal;
                }
            }
            base.OnEnabledChanged(enabled);
        }           
    }
}
