// Stand-in for MsBox.Avalonia (not served by any registry here): a standard message box shown as
// a real Avalonia dialog with the title, the text and the buttons asked for.
using Avalonia.Controls;
using Avalonia.Layout;
using MsBox.Avalonia.Enums;

namespace MsBox.Avalonia.Enums
{
    public enum ButtonEnum { Ok, YesNo }

    public enum ButtonResult { None, Ok, Yes, No }

    public enum Icon { None, Info, Warning, Error, Question }
}

namespace MsBox.Avalonia
{
    public static class MessageBoxManager
    {
        public static MessageBoxStandard GetMessageBoxStandard(string title, string text,
            ButtonEnum buttons = ButtonEnum.Ok, Icon icon = Icon.None,
            WindowStartupLocation windowStartupLocation = WindowStartupLocation.CenterOwner) =>
            new(title, text, buttons, icon, windowStartupLocation);
    }

    public sealed class MessageBoxStandard(string title, string text, ButtonEnum buttons, Icon icon,
        WindowStartupLocation windowStartupLocation)
    {
        public Icon Icon { get; } = icon;

        /// <summary>Shows the box as a dialog of the owner; closing it without a button gives None.</summary>
        public async Task<ButtonResult> ShowWindowDialogAsync(Window owner)
        {
            var window = new Window
            {
                Title = title,
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStartupLocation = windowStartupLocation
            };
            var row = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            var results = buttons == ButtonEnum.YesNo ? new[] { ButtonResult.Yes, ButtonResult.No } : new[] { ButtonResult.Ok };
            foreach (var result in results)
            {
                var button = new Button { Content = result.ToString() };
                button.Click += (_, _) => window.Close(result);
                row.Children.Add(button);
            }
            window.Content = new StackPanel { Margin = new(16), Spacing = 12, Children = { new TextBlock { Text = text }, row } };
            return await window.ShowDialog<ButtonResult?>(owner) ?? ButtonResult.None;
        }
    }
}
