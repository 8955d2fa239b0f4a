using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DonkeySilverlight;
using Xunit;

namespace DonkeySilverlight.Tests
{
    // CompositionTarget.Rendering and Application.Current are static, so the tests stay in one
    // class and xunit runs them one at a time.
    public class GamePageTests
    {
        // Starts the game as the phone does.
        private static GamePage Start()
        {
            return (GamePage)new App().RootFrame.Content;
        }

        private static FrameworkElement Element(GamePage page, string name)
        {
            return (FrameworkElement)page.FindName(name);
        }

        private static string Output(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        [Fact]
        public void StartShowsGamePageWithNoScoresAndEachFrameMovesTheAnimalsDown()
        {
            App app = new App();
            GamePage page = Assert.IsType<GamePage>(app.RootFrame.Content);
            Assert.Same(app.RootFrame, app.RootVisual);
            Assert.Equal("0", ((Button)Element(page, "buttonDriverScore")).Content);
            Assert.Equal("0", ((Button)Element(page, "buttonDonkeyScore")).Content);
            string[] animals = Enumerable.Range(1, 7).Select(lane => "imageDonkey" + lane).ToArray();
            double[] tops = animals.Select(name => Element(page, name).Margin.Top).ToArray();

            CompositionTarget.RaiseRendering();

            for (int lane = 0; lane < 7; lane++)
            {
                Assert.True(Element(page, animals[lane]).Margin.Top > tops[lane], animals[lane]);
            }
        }

        [Fact]
        public void MissingSoundShowsMessagesAndTheGameGoesOn()
        {
            GamePage page = Start();
            string path = Path.Combine(AppContext.BaseDirectory, "driverchangelanes.wav");
            File.Move(path, path + ".away");
            try
            {
                string output = Output(() => page.RaiseTap(100, 240));

                Assert.Contains("MessageBox: Couldn't load sound driverchangelanes.wav", output);
                Assert.Contains("MessageBox: Can't play, Sound is null.", output);
                Assert.Equal(2, page.DriverLane);
                Assert.Equal(282, Element(page, "imageCar").Margin.Left);
            }
            finally
            {
                File.Move(path + ".away", path);
            }
        }
    }
}
