// Stand-in for the phone: starts App as the phone does, then takes the screen's frames, taps and
// button presses as commands from standard input, printing the screen after each.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DonkeySilverlight;

namespace Microsoft.Phone.Controls
{
    public static class PhoneHost
    {
        public static void Main()
        {
            PhoneApplicationPage page = (PhoneApplicationPage)new App().RootFrame.Content;
            PrintScreen(page);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 2 && words[0] == "frames" && int.TryParse(words[1], out int count))
                {
                    for (int frame = 0; frame < count; frame++)
                    {
                        CompositionTarget.RaiseRendering();
                    }
                }
                else if (words.Length == 3 && words[0] == "tap" && double.TryParse(words[1], out double x) && double.TryParse(words[2], out double y))
                {
                    page.RaiseTap(x, y);
                }
                else if (words.Length == 2 && words[0] == "press" && page.FindName(words[1]) is Button button)
                {
                    button.RaiseClick();
                }
                else
                {
                    Console.WriteLine("Commands: frames N | tap X Y | press NAME");
                    continue;
                }
                PrintScreen(page);
            }
        }

        // Each visible named element, one a line: its name, its Margin's Left,Top and its Content.
        private static void PrintScreen(PhoneApplicationPage page)
        {
            foreach (FrameworkElement element in page.Descendants().Where(e => e.Name != null && e.Visibility == Visibility.Visible))
            {
                object content = (element as ContentControl)?.Content;
                Console.WriteLine(element.Name + " " + element.Margin.Left + "," + element.Margin.Top + (content == null ? "" : " " + content));
            }
            Console.WriteLine();
        }
    }
}
