/*
 * Drives the game page as the phone would: each test builds a fresh App, raises frames through
 * CompositionTarget, taps the page and clicks buttons, then checks margins, visibility, button
 * text and the page's score and lane properties. Each new App clears the static Rendering handler
 * before its page is made, so frames reach only the latest page. Place stages crashes and exits
 * directly instead of waiting many frames.
 */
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
    // CompositionTarget.Rendering is static, so the tests stay in one class and xunit runs them
    // one at a time.
    public class GamePageTests
    {
        // Starts the game as the phone does.
        private static GamePage Start()
        {
            // Navigate has already built the page from the XAML's x:Class, so the frame's content
            // is the live page.
            return (GamePage)new App().RootFrame.Content;
        }

        private static FrameworkElement Element(GamePage page, string name)
        {
            return (FrameworkElement)page.FindName(name);
        }

        private static string Output(Action action)
        {
            // The runtime's message boxes print to the console, so a StringWriter captures them.
            // The finally block restores the real writer even when the action throws.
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

        private static void Frame()
        {
            CompositionTarget.RaiseRendering();
        }

        private static void Place(GamePage page, string name, double left, double top)
        {
            // Right and Bottom are set to 0 to match the margins the tests compare as whole
            // Thickness values.
            Element(page, name).Margin = new Thickness(left, top, 0, 0);
        }

        // The fifth crash, in the car's starting lane, and the frame that shows game over.
        private static void AnimalsWin(GamePage page)
        {
            page.DonkeyScore = 4;
            // This is the same overlap as in the crash test: the car at its start of 374,400 and
            // the animal in its lane at 370,380.
            Place(page, "imageDonkey4", 370, 380);
            Frame();
            Frame();
        }

        private static void AssertShown(GamePage page, Visibility visibility, params string[] names)
        {
            Assert.All(names, name => Assert.Equal(visibility, Element(page, name).Visibility));
        }

        [Fact]
        public void StartShowsGamePageWithNoScoresAndEachFrameMovesTheAnimalsDown()
        {
            App app = new App();
            GamePage page = Assert.IsType<GamePage>(app.RootFrame.Content);
            Assert.Same(app.RootFrame, app.RootVisual);
            Assert.Equal("0", ((Button)Element(page, "buttonDriverScore")).Content);
            Assert.Equal("0", ((Button)Element(page, "buttonDonkeyScore")).Content);
            Assert.Equal(3, page.DriverLane);
            Assert.Equal(new Thickness(374, 400, 0, 0), Element(page, "imageCar").Margin);
            AssertShown(page, Visibility.Collapsed, "buttonBoom", "buttonDonkeyLoses", "buttonPlayAgain", "imageCarLeftHalf");
            // There are seven animal lanes and six road stripes. One frame must move each of them
            // straight down, keeping Left and increasing Top.
            string[] moving = Enumerable.Range(1, 7).Select(lane => "imageDonkey" + lane)
                .Concat(Enumerable.Range(1, 6).Select(stripe => "imageStripes" + stripe)).ToArray();
            Thickness[] before = moving.Select(name => Element(page, name).Margin).ToArray();

            Frame();

            for (int i = 0; i < moving.Length; i++)
            {
                Assert.Equal(before[i].Left, Element(page, moving[i]).Margin.Left);
                Assert.True(Element(page, moving[i]).Margin.Top > before[i].Top, moving[i]);
            }
        }

        [Fact]
        public void TapsChangeLaneClampedAtTheEdgeAndStepTheCarForward()
        {
            GamePage page = Start();
            FrameworkElement car = Element(page, "imageCar");

            // Empty output means no message box was shown, so the sound loaded. A tap at x 100
            // moves the car one lane left and lifts it 8, from 400 to 392.
            Assert.Equal("", Output(() => page.RaiseTap(100, 240)));
            Assert.Equal(2, page.DriverLane);
            Assert.Equal(new Thickness(282, 392, 0, 0), car.Margin);

            page.RaiseTap(401, 240);
            Assert.Equal(3, page.DriverLane);
            Assert.Equal(new Thickness(374, 384, 0, 0), car.Margin);

            page.DriverScore = 2;
            // With DriverScore 2 each tap lifts the car 10. Four right taps from lane 3 reach
            // lanes 4, 5 and 6, and the fourth stays at 6. All four still step forward: 384 minus
            // 40 is 344.
            for (int tap = 0; tap < 4; tap++)
            {
                page.RaiseTap(700, 240);
            }
            Assert.Equal(6, page.DriverLane);
            Assert.Equal(new Thickness(656, 344, 0, 0), car.Margin);
        }

        [Fact]
        public void CrashScoresForTheAnimalsAndKnocksTheCarBackOnlyAboveThreeHundred()
        {
            GamePage page = Start();
            // DriverLane counts from 0 and the animal names from 1, so imageDonkey4 is in the
            // car's lane 3. At 370,380 it overlaps the car at 374,400.
            Place(page, "imageDonkey4", 370, 380);

            Assert.Equal("", Output(Frame));

            Assert.Equal(1, page.DonkeyScore);
            Assert.Equal("1", ((Button)Element(page, "buttonDonkeyScore")).Content);
            // With its Top at 400 the car isn't above 300, so the crash leaves it where it is.
            Assert.Equal(400, Element(page, "imageCar").Margin.Top);
            // Both the crashed animal and its neighbour in lane 5 go back to the top, ending the
            // frame within 1 to 5 of it.
            Assert.InRange(Element(page, "imageDonkey4").Margin.Top, 1, 5);
            Assert.InRange(Element(page, "imageDonkey5").Margin.Top, 1, 5);
            AssertShown(page, Visibility.Visible, "buttonBoom", "imageCarLeftHalf", "imageCarRightHalf", "imageDonkeyLeftHalf", "imageDonkeyRightHalf");
            Frame();
            // On the next frame the wreck halves sit 10 either side of the car's Left of 374 and 5
            // below its Top of 400.
            Assert.Equal(new Thickness(364, 405, 0, 0), Element(page, "imageCarLeftHalf").Margin);
            Assert.Equal(new Thickness(384, 405, 0, 0), Element(page, "imageCarRightHalf").Margin);

            // A car at Top 250 is above 300, so this second crash pushes it back 100, to 350.
            Place(page, "imageCar", 374, 250);
            Place(page, "imageDonkey4", 370, 240);
            Frame();
            Assert.Equal(2, page.DonkeyScore);
            Assert.Equal(350, Element(page, "imageCar").Margin.Top);

            // In the far left lane, the neighbour in lane 2 also goes back to the top.
            page.DriverLane = 0;
            Place(page, "imageDonkey1", 85, 380);
            Place(page, "imageDonkey2", 180, 200);
            Frame();
            Assert.InRange(Element(page, "imageDonkey2").Margin.Top, 1, 5);
        }

        [Fact]
        public void CarLeavingTheTopScoresForTheDriver()
        {
            GamePage page = Start();
            // One frame lifts the car from 6 to 2, shows buttonDonkeyLoses and hides imageDonkey1.
            Place(page, "imageCar", 374, 6);

            Frame();
            Assert.Equal(2, Element(page, "imageCar").Margin.Top);
            AssertShown(page, Visibility.Visible, "buttonDonkeyLoses");
            AssertShown(page, Visibility.Collapsed, "imageDonkey1");

            // The point counts one frame later, when the car returns to 400 and the banner and
            // animal reset.
            Frame();
            Assert.Equal(1, page.DriverScore);
            Assert.Equal("1", ((Button)Element(page, "buttonDriverScore")).Content);
            Assert.Equal(400, Element(page, "imageCar").Margin.Top);
            AssertShown(page, Visibility.Collapsed, "buttonDonkeyLoses");
            AssertShown(page, Visibility.Visible, "imageDonkey1");
        }

        [Fact]
        public void FirstAnimalLeavingTheBottomRespawnsAndPullsTheCarUp()
        {
            GamePage page = Start();
            // With DriverScore 3, an animal passing the bottom at 481 respawns at Top 0 of its
            // lane and pulls the car up 11, from 400 to 389.
            page.DriverScore = 3;
            Place(page, "imageDonkey1", 85, 481);

            Frame();

            Assert.Equal(new Thickness(85, 0, 0, 0), Element(page, "imageDonkey1").Margin);
            Assert.Equal(389, Element(page, "imageCar").Margin.Top);
        }

        [Fact]
        public void GameOverShowsTheWinnersBannersAndTapsNoLongerMoveTheCar()
        {
            GamePage page = Start();
            // The driver's point from 24 to 25 ends the game after the same two frames as in the
            // top-exit test.
            page.DriverScore = 24;
            Place(page, "imageCar", 374, 2);
            Frame();
            Frame();
            AssertShown(page, Visibility.Visible, "buttonCongratulations", "buttonYouBeatDonkey", "buttonPlayAgain");
            AssertShown(page, Visibility.Collapsed, "buttonSorry", "buttonDonkeyBeatYou", "buttonGetTheTShirt");
            page.RaiseTap(100, 240);
            Assert.Equal(new Thickness(374, 400, 0, 0), Element(page, "imageCar").Margin);

            // A new App clears the old page's frame handler, so the animals' win plays out on a
            // fresh page.
            page = Start();
            AnimalsWin(page);
            AssertShown(page, Visibility.Visible, "buttonSorry", "buttonDonkeyBeatYou", "buttonPlayAgain");
            AssertShown(page, Visibility.Collapsed, "buttonCongratulations", "buttonYouBeatDonkey", "imageCarLeftHalf");
        }

        [Fact]
        public void PlayAgainResetsScoresCarAndBanners()
        {
            GamePage page = Start();
            AnimalsWin(page);
            Place(page, "imageCar", 374, 200);

            ((Button)Element(page, "buttonPlayAgain")).RaiseClick();

            Assert.Equal("0", ((Button)Element(page, "buttonDonkeyScore")).Content.ToString());
            Assert.Equal("0", ((Button)Element(page, "buttonDriverScore")).Content.ToString());
            Assert.Equal(new Thickness(374, 400, 0, 0), Element(page, "imageCar").Margin);
            AssertShown(page, Visibility.Collapsed, "buttonBoom", "buttonSorry", "buttonDonkeyBeatYou", "buttonPlayAgain");
            Frame();
            // The first frame after the reset puts imageDonkey1 at the top of its lane, at 85,0.
            Assert.Equal(new Thickness(85, 0, 0, 0), Element(page, "imageDonkey1").Margin);
        }

        [Fact]
        public void TapsAfterGameOverKeepTheLaneWhereTheCarShows()
        {
            GamePage page = Start();
            AnimalsWin(page);

            page.RaiseTap(700, 240);
            page.RaiseTap(700, 240);
            Assert.Equal(3, page.DriverLane);
            Assert.Equal(new Thickness(374, 400, 0, 0), Element(page, "imageCar").Margin);

            ((Button)Element(page, "buttonPlayAgain")).RaiseClick();
            // After Play Again, one right tap goes from lane 3 to lane 4, at Left 472. This shows
            // the taps ignored during game over changed nothing.
            page.RaiseTap(700, 240);
            Assert.Equal(4, page.DriverLane);
            Assert.Equal(472, Element(page, "imageCar").Margin.Left);
        }

        [Fact]
        public void MissingSoundShowsMessagesAndTheGameGoesOn()
        {
            GamePage page = Start();
            // GetResourceStream looks for sounds beside the program and returns null when the file
            // is missing.
            string path = Path.Combine(AppContext.BaseDirectory, "driverchangelanes.wav");
            File.Move(path, path + ".away");
            try
            {
                string output = Output(() => page.RaiseTap(100, 240));

                // Both the load failure and the later play attempt show up in the capture, yet the
                // tap still moves the car.
                Assert.Contains("MessageBox: Couldn't load sound driverchangelanes.wav", output);
                Assert.Contains("MessageBox: Can't play, Sound is null.", output);
                Assert.Equal(new Thickness(282, 392, 0, 0), Element(page, "imageCar").Margin);
            }
            finally
            {
                // The file is put back even when an assertion fails, so later tests still find the
                // sound.
                File.Move(path + ".away", path);
            }
        }
    }
}
