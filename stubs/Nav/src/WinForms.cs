// Stand-in for NAV's Microsoft.Dynamics.Framework.UI.Extensibility.WinForms (the add-in base classes)
// and Microsoft.Dynamics.Framework.UI.WinForms.Controls (controls a NAV page holds), with the host
// side that NAV's Windows client plays: AddInPage. Not NAV itself.
using System;
using System.Windows.Forms;

namespace Microsoft.Dynamics.Framework.UI.Extensibility.WinForms
{
    public abstract class WinFormsControlAddInBase : IDisposable
    {
        Control control;

        /// <summary>The add-in's control, null until the host has created it.</summary>
        public Control Control
        {
            get { return control; }
        }

        public IControlAddInSite Site { get; private set; }

        public virtual bool AllowCaptionControl
        {
            get { return true; }
        }

        /// <summary>The size last asked for with ApplySize.</summary>
        internal DisplaySize RequestedWidth { get; private set; }

        internal DisplaySize RequestedHeight { get; private set; }

        protected abstract Control CreateControl();

        protected virtual void OnInitialize()
        {
        }

        protected void ApplySize(DisplaySize width, DisplaySize height)
        {
            RequestedWidth = width;
            RequestedHeight = height;
            if (control != null && width.Desired > 0 && height.Desired > 0)
                control.Size = new System.Drawing.Size(width.Desired, height.Desired);
        }

        protected virtual void OnCaptionChanged(string caption)
        {
        }

        protected virtual void OnEditableChanged(bool editable)
        {
        }

        protected virtual void OnEnabledChanged(bool enabled)
        {
        }

        internal void Initialize(IControlAddInSite site)
        {
            Site = site;
            OnInitialize();
        }

        internal Control Create()
        {
            if (control == null)
            {
                control = CreateControl();
                if (RequestedWidth != null && RequestedWidth.Desired > 0 && RequestedHeight.Desired > 0)
                    control.Size = new System.Drawing.Size(RequestedWidth.Desired, RequestedHeight.Desired);
            }
            return control;
        }

        internal void CaptionChanged(string caption)
        {
            OnCaptionChanged(caption);
        }

        internal void EditableChanged(bool editable)
        {
            OnEditableChanged(editable);
        }

        internal void EnabledChanged(bool enabled)
        {
            OnEnabledChanged(enabled);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public abstract class StringControlAddInBase : WinFormsControlAddInBase, IStringControlAddInDefinition, IEventControlAddInDefinition
    {
        string value;

        public event ControlAddInEventHandler ControlAddIn;

        public virtual string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public virtual bool HasValueChanged
        {
            get { return false; }
        }

        protected void RaiseControlAddInEvent(int index, string data)
        {
            if (ControlAddIn != null)
                ControlAddIn(index, data);
        }
    }

    /// <summary>
    /// The host side (NAV's Windows client): gives the add-in its site, creates its control once,
    /// puts it on a page (a Form) beside the page's other controls, passes record values in, reads
    /// edits back, tells the add-in of caption, editable and enabled changes, and disposes it.
    /// </summary>
    public class AddInPage : IDisposable
    {
        class Site : IControlAddInSite
        {
            public string Caption { get; set; }

            public bool Editable { get; set; }

            public bool Enabled { get; set; }
        }

        readonly Site site;

        public AddInPage(WinFormsControlAddInBase addIn, string caption, string pageName = "Page")
        {
            AddIn = addIn;
            site = new Site { Caption = caption, Editable = true, Enabled = true };
            Form = new Form { Text = caption, Width = 800, Height = 600 };
            Content = new Panel { Name = pageName, Dock = DockStyle.Fill };
            Form.Controls.Add(Content);
            addIn.Initialize(site);
        }

        public WinFormsControlAddInBase AddIn { get; private set; }

        public Form Form { get; private set; }

        /// <summary>The page's content area, where the add-in and the page's fields stand.</summary>
        public Panel Content { get; private set; }

        /// <summary>Creates the add-in's control, puts it on the page and shows the page.</summary>
        public Control Show()
        {
            Control control = AddIn.Create();
            Content.Controls.Add(control);
            Form.Show();
            Form.Activate();
            Pump(50);
            return control;
        }

        /// <summary>A record value for the add-in's field.</summary>
        public void SetValue<T>(T value)
        {
            ((IValueControlAddInDefinition<T>)AddIn).Value = value;
        }

        /// <summary>The field's value if the add-in says it changed, else default.</summary>
        public T ReadBack<T>()
        {
            var definition = (IValueControlAddInDefinition<T>)AddIn;
            return definition.HasValueChanged ? definition.Value : default(T);
        }

        public void SetCaption(string caption)
        {
            site.Caption = caption;
            AddIn.CaptionChanged(caption);
        }

        public void SetEditable(bool editable)
        {
            site.Editable = editable;
            AddIn.EditableChanged(editable);
        }

        public void SetEnabled(bool enabled)
        {
            site.Enabled = enabled;
            AddIn.EnabledChanged(enabled);
        }

        /// <summary>Runs the page's message loop for a while (timers, painting, input).</summary>
        public void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
            while (DateTime.Now < end);
        }

        public void Dispose()
        {
            AddIn.Dispose();
            Form.Dispose();
        }
    }
}

namespace Microsoft.Dynamics.Framework.UI.WinForms.Controls
{
    /// <summary>A page's text field with a look-up button.</summary>
    public class EllipsisTextBox : TextBox
    {
    }

    /// <summary>A page's check box.</summary>
    public class TransparentCheckBox : CheckBox
    {
    }

    /// <summary>A page's list part.</summary>
    public class BusinessGrid : DataGridView
    {
    }
}

namespace Microsoft.Dynamics.Framework.UI.WinForms
{
    public class ActionControlAdapter
    {
        /// <summary>A page's action button.</summary>
        public class ActionButton : Button
        {
        }
    }
}
