// Stand-in for Office's core interop (Microsoft.Office.Core): command bars and the ribbon
// interfaces, held in memory. Only the members that the add-in and the example host call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Core
{
    public enum MsoBarPosition { msoBarTop }

    public enum MsoButtonStyle { msoButtonCaption, msoButtonIconAndCaption }

    public enum MsoControlType { msoControlButton }

    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    public interface IRibbonControl
    {
        string Id { get; }
    }

    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

    public interface _CommandBarButtonEvents_Event
    {
        event _CommandBarButtonEvents_ClickEventHandler Click;
    }

    public interface _CommandBarButton
    {
        void Delete(object Temporary);
    }

    public class CommandBars
    {
        private readonly List<CommandBar> bars = new List<CommandBar>();
        private readonly object application;

        public CommandBars(object application)
        {
            this.application = application;
        }

        /// <summary>Looks a bar up by name; a name that no bar has throws, as in Office.</summary>
        public CommandBar this[object Index]
        {
            get
            {
                CommandBar bar = bars.Find(b => b.Name == (string)Index);
                if (bar == null)
                    throw new ArgumentException("Die Symbolleiste " + Index + " gibt es nicht.");
                return bar;
            }
        }

        public CommandBar Add(object Name, object Position = null, object MenuBar = null, object Temporary = null)
        {
            CommandBar bar = new CommandBar(this, (string)Name, application);
            bars.Add(bar);
            return bar;
        }

        internal void Remove(CommandBar bar)
        {
            bars.Remove(bar);
        }
    }

    public class CommandBar
    {
        private readonly CommandBars parent;

        internal CommandBar(CommandBars parent, string name, object application)
        {
            this.parent = parent;
            Name = name;
            Application = application;
            Controls = new CommandBarControls();
        }

        public string Name { get; private set; }

        public object Application { get; private set; }

        public CommandBarControls Controls { get; private set; }

        public void Delete()
        {
            parent.Remove(this);
        }
    }

    public class CommandBarControls : IEnumerable
    {
        private readonly List<CommandBarButton> controls = new List<CommandBarButton>();

        public CommandBarButton Add(object Type = null, object Id = null, object Parameter = null, object Before = null, object Temporary = null)
        {
            CommandBarButton button = new CommandBarButton(this);
            controls.Add(button);
            return button;
        }

        internal void Remove(CommandBarButton button)
        {
            controls.Remove(button);
        }

        public IEnumerator GetEnumerator()
        {
            return controls.GetEnumerator();
        }
    }

    public class CommandBarButton : _CommandBarButton, _CommandBarButtonEvents_Event
    {
        private readonly CommandBarControls parent;

        internal CommandBarButton(CommandBarControls parent)
        {
            this.parent = parent;
        }

        public event _CommandBarButtonEvents_ClickEventHandler Click;

        public string Caption { get; set; }

        public string Tag { get; set; }

        public string TooltipText { get; set; }

        public bool Visible { get; set; }

        public MsoButtonStyle Style { get; set; }

        public object Picture { get; set; }

        /// <summary>Office pastes the clipboard's picture as the face; this stand-in has no faces.</summary>
        public void PasteFace()
        {
        }

        /// <summary>Runs the button as a click does: every Click handler is called.</summary>
        public void Execute()
        {
            bool cancelDefault = false;
            if (Click != null)
                Click(this, ref cancelDefault);
        }

        public void Delete(object Temporary)
        {
            parent.Remove(this);
        }
    }
}
