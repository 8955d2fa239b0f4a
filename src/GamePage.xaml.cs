/*
 * Runs a lane-dodging game on a phone page: a car climbs the screen one tap at a time while seven
 * donkeys fall down seven lanes. The constructor hooks DonkeyUpdate to every rendered frame. On
 * each frame that handler moves the donkeys, road stripes and crash debris, tests the car against
 * the donkey in its lane, and keeps both scores. ContentPanel_Tap changes DriverLane and pushes
 * the car up, and DonkeyUpdate reads the same lane, scores and image margins, so the two handlers
 * share all game state through the page's fields and controls. A round ends at 25 driver points or
 * 5 donkey points, and buttonPlayAgain_Click resets scores and positions so the next frames resume
 * play.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Windows.Resources;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;



namespace DonkeySilverlight
{    
    public partial class GamePage : PhoneApplicationPage
    {
        /// <summary>
        /// Counts crashes. The round ends against the driver when this reaches 5, a limit checked
        /// in both DonkeyUpdate and the tap handler.
        /// </summary>
        public int DonkeyScore; 
        /// <summary>
        /// Counts the times the car reached the top, and 25 wins the round. Each point also
        /// lengthens every upward step of the car, which is 8 + DriverScore pixels.
        /// </summary>
        public int DriverScore;
        /// <summary>
        /// Sets the car's left margin in ContentPanel_Tap and picks which donkey is tested for a
        /// crash, with lane n paired to imageDonkey(n+1). It stays within 0..6 because the tap
        /// handler only steps it by one inside those bounds.
        /// </summary>
        public int DriverLane; //0 is far left, 3 is middle, 6 is far right.
        public int DonkeyBottom;
        /// <summary>
        /// Copied each frame from the margin of the donkey in DriverLane, then used by the crash
        /// test and to place the donkey halves.
        /// </summary>
        public double CurrentDonkeyTop; //where donkey
        public double CurrentDonkeyLeft; //where donkey
        /// <summary>
        /// Filled by LoadSound on first use and kept for every later play.
        /// </summary>
        private SoundEffect driverchangelanesSound;
        private SoundEffect driverdieSound;
        /// <summary>
        /// Pixels added to each donkey's top margin per frame while it falls. The range is 1 to 5
        /// at start and 2 to 6 after each respawn, since Random.Next excludes its upper bound.
        /// </summary>
        private int Donkey1Speed;
        private int Donkey2Speed;
        private int Donkey3Speed;
        private int Donkey4Speed;
        private int Donkey5Speed;
        private int Donkey6Speed;
        private int Donkey7Speed;

        // Constructor
        public GamePage()
        {
            // This Random only sets the starting speeds; DonkeyUpdate makes its own.
            Random random = new Random();
            // Must run before the lines below, which set content on named buttons that it creates.
            InitializeComponent();
            // From here on, DonkeyUpdate runs once per rendered frame while the page is alive.
            CompositionTarget.Rendering += this.DonkeyUpdate;
            DonkeyScore = 0;
            DriverScore = 0;
            DriverLane = 3;
            buttonDonkeyScore.Content = DonkeyScore.ToString();
            buttonDriverScore.Content = DriverScore.ToString();
            Donkey1Speed = random.Next(1, 6);
            Donkey2Speed = random.Next(1, 6);
            Donkey3Speed = random.Next(1, 6);
            Donkey4Speed = random.Next(1, 6);
            Donkey5Speed = random.Next(1, 6);
            Donkey6Speed = random.Next(1, 6);
            Donkey7Speed = random.Next(1, 6);

        }

        /// <summary>
        /// Sound stays null if loading fails, so callers must still guard the Play call against a
        /// null effect. A sound that is already loaded is kept and played again.
        /// </summary>
        private void LoadSound(string SoundFilePath, ref SoundEffect Sound)
        {
            if (Sound != null)
            {
                return;
            }
            // Only a NullReferenceException is handled, which is what reading Stream throws when
            // GetResourceStream returns null for the relative path. Other exceptions reach the
            // caller.
            try
            {
                StreamResourceInfo Resource =
                Application.GetResourceStream(new Uri(SoundFilePath, UriKind.Relative));
                // The using block disposes the resource stream as soon as FromStream returns.
                using (Stream SoundStream = Resource.Stream)
                {
                    Sound = SoundEffect.FromStream(SoundStream);
                }
            }
            catch (NullReferenceException)
            {
                MessageBox.Show("Couldn't load sound " + SoundFilePath);
            }
        }

        /// <summary>
        /// Per-frame game step. It either shows the end screen, or runs these steps in order:
        /// spread the crash debris, read the lane donkey, test for a crash, move the donkeys and
        /// stripes, then score the car reaching the top. The crash test therefore uses donkey
        /// positions from before this frame's fall.
        /// </summary>
        public void DonkeyUpdate(object sender, EventArgs e)
        {

            // A new Random each frame drives the respawn rolls and new speeds.
            Random random = new Random();

            // Scores only rise by one at a time, so these thresholds mean exactly 25 and 5, which
            // match the equality checks below.
            if (DriverScore > 24 || DonkeyScore > 4)
            {
                if (DriverScore == 25)
                {
                    buttonCongratulations.Visibility = Visibility.Visible;
                    buttonYouBeatDonkey.Visibility = Visibility.Visible;
                }

                if (DonkeyScore == 5)
                {
                    buttonSorry.Visibility = Visibility.Visible;
                    buttonDonkeyBeatYou.Visibility = Visibility.Visible;
                }
                // While the end screen shows, the else branch is skipped and nothing moves. The
                // debris is hidden and Play Again is shown again on every frame until reset.
                imageCarRightHalf.Visibility = Visibility.Collapsed;
                imageCarLeftHalf.Visibility = Visibility.Collapsed;
                imageDonkeyRightHalf.Visibility = Visibility.Collapsed;
                imageDonkeyLeftHalf.Visibility = Visibility.Collapsed;
                buttonPlayAgain.Visibility = Visibility.Visible;
            }
            else
            {

                // Each frame the halves spread 10 pixels sideways, with the car halves drifting
                // down 5 and the donkey halves up 5. Once the right car half passes left 1000, all
                // four are hidden. A crash puts them back on the crash spot, which restarts the
                // spread.
                if (imageCarRightHalf.Margin.Left < 1000)
                {
                    imageCarRightHalf.Margin = new Thickness(imageCarRightHalf.Margin.Left + 10, imageCarRightHalf.Margin.Top + 5, imageCarRightHalf.Margin.Right, imageCarRightHalf.Margin.Bottom);
                    imageCarLeftHalf.Margin = new Thickness(imageCarLeftHalf.Margin.Left - 10, imageCarLeftHalf.Margin.Top + 5, imageCarLeftHalf.Margin.Right, imageCarLeftHalf.Margin.Bottom);
                    imageDonkeyRightHalf.Margin = new Thickness(imageDonkeyRightHalf.Margin.Left + 10, imageDonkeyRightHalf.Margin.Top - 5, imageDonkeyRightHalf.Margin.Right, imageDonkeyRightHalf.Margin.Bottom);
                    imageDonkeyLeftHalf.Margin = new Thickness(imageDonkeyLeftHalf.Margin.Left - 10, imageDonkeyLeftHalf.Margin.Top - 5, imageDonkeyLeftHalf.Margin.Right, imageDonkeyLeftHalf.Margin.Bottom);
                }

                else
                {
                    imageCarRightHalf.Visibility = Visibility.Collapsed;
                    imageCarLeftHalf.Visibility = Visibility.Collapsed;
                    imageDonkeyRightHalf.Visibility = Visibility.Collapsed;
                    imageDonkeyLeftHalf.Visibility = Visibility.Collapsed;
                }


                // Lane 0 reads imageDonkey1 and so on up to lane 6 with imageDonkey7; a lane
                // outside 0..6 would keep the previous frame's values.
                if (DriverLane == 0)
                {
                    CurrentDonkeyTop = imageDonkey1.Margin.Top;
                    CurrentDonkeyLeft = imageDonkey1.Margin.Left;
                }
                else if (DriverLane == 1)
                {
                    CurrentDonkeyTop = imageDonkey2.Margin.Top;
                    CurrentDonkeyLeft = imageDonkey2.Margin.Left;
                }
                else if (DriverLane == 2)
                {
                    CurrentDonkeyTop = imageDonkey3.Margin.Top;
                    CurrentDonkeyLeft = imageDonkey3.Margin.Left;
                }
                else if (DriverLane == 3)
                {
                    CurrentDonkeyTop = imageDonkey4.Margin.Top;
                    CurrentDonkeyLeft = imageDonkey4.Margin.Left;
                }
                else if (DriverLane == 4)
                {
                    CurrentDonkeyTop = imageDonkey5.Margin.Top;
                    CurrentDonkeyLeft = imageDonkey5.Margin.Left;
                }
                else if (DriverLane == 5)
                {
                    CurrentDonkeyTop = imageDonkey6.Margin.Top;
                    CurrentDonkeyLeft = imageDonkey6.Margin.Left;
                }
                else if (DriverLane == 6)
                {
                    CurrentDonkeyTop = imageDonkey7.Margin.Top;
                    CurrentDonkeyLeft = imageDonkey7.Margin.Left;
                }

                // A hit needs the car at or below top 120 and donkeyTop - 70 < carTop <= donkeyTop
                // + 30. For a donkey at top 300, that is a car top above 230 and at most 330.
                // Above 120 the car is in its finishing climb and cannot be hit.
                if (imageCar.Margin.Top >= 120)
                {
                    if (CurrentDonkeyTop + 30 >= imageCar.Margin.Top)
                    {
                        if (CurrentDonkeyTop - 70 < imageCar.Margin.Top)
                        {
                            //collision detection here, and where to go to if lose:

                            try
                            {
                                // Loaded on the first crash and reused afterwards. If loading
                                // failed, Play on the null field throws and the catch below
                                // reports it.
                                LoadSound("driverdie.wav", ref driverdieSound);
                                // XNA sound effects played from a Silverlight page need the XNA
                                // framework dispatcher pumped before Play.
                                FrameworkDispatcher.Update();
                                driverdieSound.Play();
                            }
                            catch (NullReferenceException)
                            {
                                MessageBox.Show("Can't play, Sound is null.");
                            }

                            // Both car halves and both donkey halves start stacked on the crash
                            // spot, and the spread step at the top of this method moves them apart
                            // on later frames.
                            imageCarRightHalf.Margin = new Thickness(imageCar.Margin.Left, imageCar.Margin.Top, imageCar.Margin.Right, imageCar.Margin.Bottom);
                            imageCarLeftHalf.Margin = new Thickness(imageCar.Margin.Left, imageCar.Margin.Top, imageCar.Margin.Right, imageCar.Margin.Bottom);
                            imageDonkeyRightHalf.Margin = new Thickness(CurrentDonkeyLeft, CurrentDonkeyTop, 0, 0);
                            imageDonkeyLeftHalf.Margin = new Thickness(CurrentDonkeyLeft, CurrentDonkeyTop, 0, 0);
                            imageCarLeftHalf.Visibility = Visibility.Visible;
                            imageCarRightHalf.Visibility = Visibility.Visible;
                            imageDonkeyLeftHalf.Visibility = Visibility.Visible;
                            imageDonkeyRightHalf.Visibility = Visibility.Visible;

                            // Knocks the car back 100 pixels unless its top is already 300 or
                            // more. For example, top 250 becomes 350, while top 320 stays.
                            if (imageCar.Margin.Top < 300)
                            {
                                imageCar.Margin = new Thickness(imageCar.Margin.Left, imageCar.Margin.Top + 100, imageCar.Margin.Right, imageCar.Margin.Bottom);
                            }

                            buttonBoom.Visibility = Visibility.Visible;
                            DonkeyScore++;

                            buttonDonkeyScore.Content = DonkeyScore.ToString();

                            // The hit donkey and the donkeys in the lanes on either side go back
                            // to top 0 with their left margins kept, and their right and bottom
                            // margins become 0. This moves the hit donkey out of the crash window,
                            // so the next frame does not count the same hit.
                            if (DriverLane == 0)
                            {
                                imageDonkey1.Margin = new Thickness(CurrentDonkeyLeft, 0, 0, 0);
                                imageDonkey2.Margin = new Thickness(imageDonkey2.Margin.Left, 0, 0, 0);
                            }
                            else if (DriverLane == 1)
                            {
                                imageDonkey1.Margin = new Thickness(imageDonkey1.Margin.Left, 0, 0, 0);
                                imageDonkey2.Margin = new Thickness(CurrentDonkeyLeft, 0, 0, 0);
                                imageDonkey3.Margin = new Thickness(imageDonkey3.Margin.Left, 0, 0, 0);
                            }
                            else if (DriverLane == 2)
                            {
                                imageDonkey2.Margin = new Thickness(imageDonkey2.Margin.Left, 0, 0, 0);
                                imageDonkey3.Margin = new Thickness(CurrentDonkeyLeft, 0, 0, 0);
                                imageDonkey4.Margin = new Thickness(imageDonkey4.Margin.Left, 0, 0, 0);
                            }
                            else if (DriverLane == 3)
                            {
                                imageDonkey3.Margin = new Thickness(imageDonkey3.Margin.Left, 0, 0, 0);
                                imageDonkey4.Margin = new Thickness(CurrentDonkeyLeft, 0, 0, 0);
                                imageDonkey5.Margin = new Thickness(imageDonkey5.Margin.Left, 0, 0, 0);
                            }
                            else if (DriverLane == 4)
                            {
                                imageDonkey4.Margin = new Thickness(imageDonkey4.Margin.Left, 0, 0, 0);
                                imageDonkey5.Margin = new Thickness(CurrentDonkeyLeft, 0, 0, 0);
                                imageDonkey6.Margin = new Thickness(imageDonkey6.Margin.Left, 0, 0, 0);
                            }
                            else if (DriverLane == 5)
                            {
                                imageDonkey5.Margin = new Thickness(imageDonkey5.Margin.Left, 0, 0, 0);
                                imageDonkey6.Margin = new Thickness(CurrentDonkeyLeft, 0, 0, 0);
                                imageDonkey7.Margin = new Thickness(imageDonkey7.Margin.Left, 0, 0, 0);
                            }
                            else if (DriverLane == 6)
                            {
                                imageDonkey6.Margin = new Thickness(imageDonkey6.Margin.Left, 0, 0, 0);
                                imageDonkey7.Margin = new Thickness(CurrentDonkeyLeft, 0, 0, 0);
                            }

                        }
                    }

                }

                // The boom label follows donkey 1 only. It is hidden once that donkey falls past
                // top 100, whatever lane the crash was in.
                if (imageDonkey1.Margin.Top > 100)
                {
                    buttonBoom.Visibility = Visibility.Collapsed;
                }
                // Next(0, 100) gives 0 to 99, so the roll below passes on every draw and donkey 1
                // respawns at left 85, top 0, as soon as it falls past 480. Each such pass also
                // lifts the car 8 + DriverScore pixels, for example 18 with 10 points.
                if (imageDonkey1.Margin.Top > 480)
                {
                    int randResponseTime = random.Next(0, 100);
                    if (randResponseTime < 100)
                    {
                        imageDonkey1.Margin = new Thickness(85, 0, imageDonkey1.Margin.Right, imageDonkey1.Margin.Bottom);
                        Donkey1Speed = random.Next(2, 7);
                    }
                    imageCar.Margin = new Thickness(imageCar.Margin.Left, imageCar.Margin.Top - (8 + DriverScore), imageCar.Margin.Right, imageCar.Margin.Bottom);

                }
                else
                {
                    imageDonkey1.Margin = new Thickness(imageDonkey1.Margin.Left, imageDonkey1.Margin.Top + Donkey1Speed, imageDonkey1.Margin.Right, imageDonkey1.Margin.Bottom);
                }


                // Donkeys 2 to 7 wait below 480 until a per-frame roll out of 1000 succeeds, at
                // chances of 50, 100, 10, 100, 500 and 5. Donkey 7 thus waits about 200 frames on
                // average and donkey 6 about 2. Respawn left margins step by 95 from 85 to 655,
                // and right and bottom margins are copied from imageDonkey1.
                if (imageDonkey2.Margin.Top > 480)
                {
                    int randResponseTime = random.Next(0, 1000);
                    if (randResponseTime < 50)
                    {
                        imageDonkey2.Margin = new Thickness(180, 0, imageDonkey1.Margin.Right, imageDonkey1.Margin.Bottom);
                        Donkey2Speed = random.Next(2, 7);
                    }
                }
                else
                {
                    imageDonkey2.Margin = new Thickness(imageDonkey2.Margin.Left, imageDonkey2.Margin.Top + Donkey2Speed, imageDonkey1.Margin.Right, imageDonkey1.Margin.Bottom);
                }


                if (imageDonkey3.Margin.Top > 480)
                {
                    int randResponseTime = random.Next(0, 1000);
                    if (randResponseTime < 100)
                    {
                        imageDonkey3.Margin = new Thickness(275, 0, imageDonkey1.Margin.Right, imageDonkey1.Margin.Bottom);
                        Donkey3Speed = random.Next(2, 7);
                    }
                }
                else
                {
                    imageDonkey3.Margin = new Thickness(imageDonkey3.Margin.Left, imageDonkey3.Margin.Top + Donkey3Speed, imageDonkey1.Margin.Right, imageDonkey1.Margin.Bottom);
                }

                if (imageDonkey4.Margin.Top > 480)
                {
                    int randResponseTime = random.Next(0, 1000);
                    if (randResponseTime < 10)
                    {
                        imageDonkey4.Margin = new Thickness(370, 0, imageDonkey1.Margin.Right, imageDonkey1.Margin.Bottom);
                        Donkey4Speed = random.Next(2, 7);
                    }
                }
                else
                {
                    imageDonkey4.Margin = new Thickness(imageDonkey4.Margin.Left, imageDonkey4.Margin.Top + Donkey4Speed, imageDonkey1.Margin.Right, imageDonkey1.Margin.Bottom);
                }


                if (imageDonkey5.Margin.Top > 480)
                {
                    int randResponseTime = random.Next(0, 1000);
                    if (randResponseTime < 100)
                    {
                        imageDonkey5.Margin = new Thickness(465, 0, imageDonkey1.Margin.Right, imageDonkey1.Margin.Bottom);
                        Donkey5Speed = random.Next(2, 7);
                    }
                }
                else
                {
                    imageDonkey5.Margin = new Thickness(imageDonkey5.Margin.Left, imageDonkey5.Margin.Top + Donkey5Speed, imageDonkey1.Margin.Right, imageDonkey1.Margin.Bottom);
                }


                if (imageDonkey6.Margin.Top > 480)
                {
                    int randResponseTime = random.Next(0, 1000);
                    if (randResponseTime < 500)
                    {
                        imageDonkey6.Margin = new Thickness(560, 0, imageDonkey1.Margin.Right, imageDonkey1.Margin.Bottom);
                        Donkey6Speed = random.Next(2, 7);
                    }
                }
                else
                {
                    imageDonkey6.Margin = new Thickness(imageDonkey6.Margin.Left, imageDonkey6.Margin.Top + Donkey6Speed, imageDonkey1.Margin.Right, imageDonkey1.Margin.Bottom);
                }

                if (imageDonkey7.Margin.Top > 480)
                {
                    int randResponseTime = random.Next(0, 1000);
                    if (randResponseTime < 5)
                    {
                        imageDonkey7.Margin = new Thickness(655, 0, imageDonkey1.Margin.Right, imageDonkey1.Margin.Bottom);
                        Donkey7Speed = random.Next(2, 7);
                    }
                }
                else
                {
                    imageDonkey7.Margin = new Thickness(imageDonkey7.Margin.Left, imageDonkey7.Margin.Top + Donkey7Speed, imageDonkey1.Margin.Right, imageDonkey1.Margin.Bottom);
                }


                // The six stripes fall 3 to 5 pixels a frame and all snap back to top 0 together
                // once stripe 1 passes 24. Stripe 1 at +4 takes 7 frames from 0 to 28, so that is
                // the reset period for every stripe.
                if (imageStripes1.Margin.Top > 24)
                {
                    imageStripes1.Margin = new Thickness(imageStripes1.Margin.Left, 0, imageStripes1.Margin.Right, imageStripes1.Margin.Bottom);
                    imageStripes2.Margin = new Thickness(imageStripes2.Margin.Left, 0, imageStripes1.Margin.Right, imageStripes1.Margin.Bottom);
                    imageStripes3.Margin = new Thickness(imageStripes3.Margin.Left, 0, imageStripes1.Margin.Right, imageStripes1.Margin.Bottom);
                    imageStripes4.Margin = new Thickness(imageStripes4.Margin.Left, 0, imageStripes1.Margin.Right, imageStripes1.Margin.Bottom);
                    imageStripes5.Margin = new Thickness(imageStripes5.Margin.Left, 0, imageStripes1.Margin.Right, imageStripes1.Margin.Bottom);
                    imageStripes6.Margin = new Thickness(imageStripes6.Margin.Left, 0, imageStripes1.Margin.Right, imageStripes1.Margin.Bottom);


                }
                else
                {
                    imageStripes1.Margin = new Thickness(imageStripes1.Margin.Left, imageStripes1.Margin.Top + 4, imageStripes1.Margin.Right, imageStripes1.Margin.Bottom);
                    imageStripes2.Margin = new Thickness(imageStripes2.Margin.Left, imageStripes2.Margin.Top + 3, imageStripes1.Margin.Right, imageStripes1.Margin.Bottom);
                    imageStripes3.Margin = new Thickness(imageStripes3.Margin.Left, imageStripes3.Margin.Top + 5, imageStripes1.Margin.Right, imageStripes1.Margin.Bottom);
                    imageStripes4.Margin = new Thickness(imageStripes4.Margin.Left, imageStripes4.Margin.Top + 5, imageStripes1.Margin.Right, imageStripes1.Margin.Bottom);
                    imageStripes5.Margin = new Thickness(imageStripes5.Margin.Left, imageStripes5.Margin.Top + 4, imageStripes1.Margin.Right, imageStripes1.Margin.Bottom);
                    imageStripes6.Margin = new Thickness(imageStripes6.Margin.Left, imageStripes6.Margin.Top + 3, imageStripes1.Margin.Right, imageStripes1.Margin.Bottom);
                }


                // In the finishing climb, above top 120, the car rises 4 pixels a frame by itself,
                // donkey 1 is hidden and the donkey-loses label shows.
                if (imageCar.Margin.Top < 120)
                {
                    imageCar.Margin = new Thickness(imageCar.Margin.Left, imageCar.Margin.Top - 4, imageCar.Margin.Right, imageCar.Margin.Bottom);
                    imageDonkey1.Visibility = Visibility.Collapsed;
                    buttonDonkeyLoses.Visibility = Visibility.Visible;
                }

                // The car leaving the top scores one point. Donkey 1 is parked at top 600, past
                // 480, so the next frame respawns it in lane 0 and also lifts the car 8 +
                // DriverScore from its reset top of 400.
                if (imageCar.Margin.Top < 0)
                {
                    DriverScore++;
                    buttonDriverScore.Content = DriverScore.ToString();
                    imageDonkey1.Visibility = Visibility.Visible;
                    buttonDonkeyLoses.Visibility = Visibility.Collapsed;
                    imageDonkey1.Margin = new Thickness(390, 600, imageDonkey1.Margin.Right, imageDonkey1.Margin.Bottom);
                    imageCar.Margin = new Thickness(imageCar.Margin.Left, 400, imageCar.Margin.Right, imageCar.Margin.Bottom);
                }
            }

        }
        /// <summary>
        /// A tap on the left side of LayoutRoot (x up to 400) moves one lane left, and any other
        /// tap moves one lane right. Moves stop at lanes 0 and 6, and once either side has won.
        /// </summary>
        private void ContentPanel_Tap(object sender, GestureEventArgs e)
        {
            if (e.GetPosition(LayoutRoot).X <= 400)
            {
                if (DriverLane > 0 && DriverScore < 25 && DonkeyScore < 5)
                {
                    DriverLane--;
                }
            }
            else if (DriverLane < 6 && DriverScore < 25 && DonkeyScore < 5)
            {
                DriverLane++;
            }

            // The lane sound plays on every tap, even when the lane did not change or the round is
            // over.
            try
            {
                LoadSound("driverchangelanes.wav", ref driverchangelanesSound);
                FrameworkDispatcher.Update();
                driverchangelanesSound.Play();
            }
            catch (NullReferenceException)
            {
                MessageBox.Show("Can't play, Sound is null.");
            }

            // Lane moves and the forward step are ignored once either side has won.
            if (DriverScore < 25 && DonkeyScore < 5)
            {
                // Each lane sets a fixed left margin from 88 to 656 and lifts the car by 8 +
                // DriverScore. Every tap inside a round, including one pushing against the edge
                // lane, also moves the car forward. With 20 points, a tap lifts it 28 pixels.
                if (DriverLane == 0)
                {
                    imageCar.Margin = new Thickness(88, imageCar.Margin.Top - (8 + DriverScore), imageCar.Margin.Right, imageCar.Margin.Bottom);
                    return;

                }

                else if (DriverLane == 1)
                {
                    imageCar.Margin = new Thickness(181, imageCar.Margin.Top - (8 + DriverScore), imageCar.Margin.Right, imageCar.Margin.Bottom);
                    return;

                }

                else if (DriverLane == 2)
                {
                    imageCar.Margin = new Thickness(282, imageCar.Margin.Top - (8 + DriverScore), imageCar.Margin.Right, imageCar.Margin.Bottom);
                    return;

                }

                else if (DriverLane == 3)
                {
                    imageCar.Margin = new Thickness(374, imageCar.Margin.Top - (8 + DriverScore), imageCar.Margin.Right, imageCar.Margin.Bottom);
                    return;

                }

                else if (DriverLane == 4)
                {
                    imageCar.Margin = new Thickness(472, imageCar.Margin.Top - (8 + DriverScore), imageCar.Margin.Right, imageCar.Margin.Bottom);
                    return;

                }

                else if (DriverLane == 5)
                {
                    imageCar.Margin = new Thickness(567, imageCar.Margin.Top - (8 + DriverScore), imageCar.Margin.Right, imageCar.Margin.Bottom);
                    return;

                }

                else if (DriverLane == 6)
                {
                    imageCar.Margin = new Thickness(656, imageCar.Margin.Top - (8 + DriverScore), imageCar.Margin.Right, imageCar.Margin.Bottom);
                    return;

                }
            }
        }

        private void buttonGetTheTShirt_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Resets the scores, moves the car to top 400 and parks donkey 1 at top 600 so that it
        /// respawns on the next frame, and hides every result label. DriverLane, the car's left
        /// margin, the other donkeys and all speeds keep their values. With both scores below their
        /// limits, the next frame resumes play.
        /// </summary>
        private void buttonPlayAgain_Click(object sender, RoutedEventArgs e)
        {
            DonkeyScore = 0;
            DriverScore = 0;
            imageCar.Margin = new Thickness(imageCar.Margin.Left, 400, imageCar.Margin.Right, imageCar.Margin.Bottom);
            imageDonkey1.Margin = new Thickness(390, 600, imageDonkey1.Margin.Right, imageDonkey1.Margin.Bottom);
            buttonDriverScore.Content = DriverScore;
            buttonDonkeyScore.Content = DonkeyScore;
            buttonBoom.Visibility = Visibility.Collapsed;
            buttonDonkeyLoses.Visibility = Visibility.Collapsed;
            buttonCongratulations.Visibility = Visibility.Collapsed;
            buttonYouBeatDonkey.Visibility = Visibility.Collapsed;
            buttonSorry.Visibility = Visibility.Collapsed;
            buttonDonkeyBeatYou.Visibility = Visibility.Collapsed;
            buttonGetTheTShirt.Visibility = Visibility.Collapsed;
            buttonPlayAgain.Visibility = Visibility.Collapsed;
        }

    }
}
