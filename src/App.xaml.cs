/*
 * Starts the game: makes a phone frame, shows it as the root visual and navigates it to
 * GamePage.xaml, whose x:Class names the page that becomes the frame's content.
 */
using System;
using System.Windows;
using Microsoft.Phone.Controls;

namespace DonkeySilverlight
{
    public partial class App : Application
    {
        /// <summary>
        /// The frame that holds the game's page.
        /// </summary>
        public PhoneApplicationFrame RootFrame { get; private set; }

        // Constructor
        public App()
        {
            InitializeComponent();
            RootFrame = new PhoneApplicationFrame();
            RootVisual = RootFrame;
            RootFrame.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));
        }
    }
}
