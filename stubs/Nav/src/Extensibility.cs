// Stand-in for NAV's Microsoft.Dynamics.Framework.UI.Extensibility: the attributes, interfaces and
// types that control add-ins declare themselves with. Not NAV itself.
using System;

namespace Microsoft.Dynamics.Framework.UI.Extensibility
{
    /// <summary>Names the add-in as pages declare it.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ControlAddInExportAttribute : Attribute
    {
        public ControlAddInExportAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>Marks a member that C/AL code on the page may call.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class ApplicationVisibleAttribute : Attribute
    {
    }

    /// <summary>An event from the add-in to the page's OnControlAddIn trigger.</summary>
    public delegate void ControlAddInEventHandler(int index, string data);

    public interface IEventControlAddInDefinition
    {
        event ControlAddInEventHandler ControlAddIn;
    }

    public interface IValueControlAddInDefinition<T>
    {
        T Value { get; set; }

        bool HasValueChanged { get; }
    }

    public interface IStringControlAddInDefinition : IValueControlAddInDefinition<string>
    {
    }

    /// <summary>What the page tells the add-in about the field it stands in.</summary>
    public interface IControlAddInSite
    {
        string Caption { get; }

        bool Editable { get; }

        bool Enabled { get; }
    }

    /// <summary>A width or height the add-in asks the page for: minimum, desired, maximum.</summary>
    public class DisplaySize
    {
        public static readonly DisplaySize Default = new DisplaySize(0, 0, int.MaxValue);

        public DisplaySize(int minimum, int desired, int maximum)
        {
            Minimum = minimum;
            Desired = desired;
            Maximum = maximum;
        }

        public int Minimum { get; private set; }

        public int Desired { get; private set; }

        public int Maximum { get; private set; }
    }
}
