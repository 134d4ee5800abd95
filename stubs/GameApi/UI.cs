// Stand-in of the game server's API (namespace Life.UI), written from what the plugins call: a
// panel with a text, an input, tab lines and buttons.
using System;
using System.Collections.Generic;
using System.Text;

namespace Life.UI
{
    public class UIPanel
    {
        public enum PanelType { Input, Text, Tab }

        public class Line
        {
            public string text;
            public Action<UIPanel> action;
        }

        public string title;
        public PanelType type;
        public string text;
        public string inputPlaceholder;
        public string inputText = "";
        public List<Line> tabLines = new List<Line>();
        public List<Line> buttons = new List<Line>();
        /// <summary>
        /// The highlighted tab line, counted from 0.
        /// </summary>
        public int selectedTab;

        public UIPanel(string title, PanelType type)
        {
            this.title = title;
            this.type = type;
        }

        public UIPanel SetTitle(string title)
        {
            this.title = title;
            return this;
        }

        public UIPanel SetText(string text)
        {
            this.text = text;
            return this;
        }

        public UIPanel SetInputPlaceholder(string placeholder)
        {
            inputPlaceholder = placeholder;
            return this;
        }

        public UIPanel AddButton(string text, Action<UIPanel> action)
        {
            buttons.Add(new Line { text = text, action = action });
            return this;
        }

        public UIPanel AddTabLine(string text, Action<UIPanel> action)
        {
            tabLines.Add(new Line { text = text, action = action });
            return this;
        }

        /// <summary>
        /// Runs the highlighted tab line.
        /// </summary>
        public void SelectTab()
        {
            if (selectedTab >= 0 && selectedTab < tabLines.Count) tabLines[selectedTab].action(this);
        }

        public override string ToString()
        {
            StringBuilder shown = new StringBuilder("  == " + title + " (" + type + ") ==");
            if (text != null) shown.Append(Environment.NewLine + "  " + text);
            if (type == PanelType.Input) shown.Append(Environment.NewLine + "  input: " + inputPlaceholder);
            for (int i = 0; i < tabLines.Count; i++)
                shown.Append(Environment.NewLine + "  " + (i == selectedTab ? "> " : "  ") + (i + 1) + ". " + tabLines[i].text);
            for (int i = 0; i < buttons.Count; i++)
                shown.Append((i == 0 ? Environment.NewLine + " " : "") + " [" + (i + 1) + "] " + buttons[i].text);
            return shown.ToString();
        }
    }

    /// <summary>
    /// The admin whose character is selected in the admin panel.
    /// </summary>
    public class AdminPlayer
    {
        public int characterId;
        public string firstname;
    }
}
