/*
 * Plays the game's background music through one CSCore WASAPI output, choosing between ambient and
 * action tracks by how many units are under attack. Init must run first, since it stores the game
 * and builds the music folder path from the app's base directory. Update runs once per frame. It
 * follows interface changes, starts the menu track after a delay, starts a fresh ambient track on
 * entering play and refills playback when a track ends. Every five or ten seconds it rechecks the
 * music type, fading the current track out before LoadSong picks a new one. StartMusicTrack is the
 * one place that swaps the playing source.
 */
#region using

using System;
using System.IO;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using CSCore.SoundOut;
using CSCore.Streams;
using CSCore.Codecs;
using CSCore;

#endregion

namespace EmpyreanFrontier
{
    public partial class SongManager
    {
        /// <summary>
        /// Index into LoadSong's track switch; it starts at 15 so the first random pick never
        /// matches it.
        /// </summary>
        private int currentPlaying = 15;
        private int typePlaying = 0;
        private bool phasingOut;
        /// <summary>
        /// Fade multiplier applied to the volume in Update: 1 is full volume, and reaching 0
        /// triggers LoadSong.
        /// </summary>
        private float phaseVolume = 1.0f;
        /// <summary>
        /// Seconds between music-type checks; doubled while the action type is chosen.
        /// </summary>
        private float updateTimeMax = 5.0f;
        private float updateTime;

        public float timeToStartMenuSong = 4000.0f / 1000.0f;

        public string lastInterface;
        public string currentInterface;
        public bool hasStartedMenuSong;

        WasapiOut soundOut = new WasapiOut();
        FadeInOut fadeInOut;
        VolumeSource volumeSource1;
        LinearFadeStrategy linearFadeStrategy = new LinearFadeStrategy();

        string projectPath;
        /// <summary>
        /// A single space means no track has been started yet; Update checks for it before
        /// restarting the last track.
        /// </summary>
        string lastMusicPath = " ";

        string menuMusicPath;

        public Game1 mGame;

        #region Initialization

        public void Init(Game1 game)
        {
            mGame = game;

            projectPath = AppContext.BaseDirectory;

            menuMusicPath = Path.Combine(projectPath, "GameContent", "Music", "Vengeance.ogg");
        }

        #endregion

        #region Utility

        public int ChooseMusicType()
        {
            int numAttackedUnits = 0;

            // Counts units whose own or neighbor attack timer is running, keeping only
            // player-owned or visible ones.
            for (int i = 0; i < mGame.ActiveObjects.Count; i++)
            {
                if ((mGame.ActiveObjects[i].attackedTimer > 0.0f) || (mGame.ActiveObjects[i].neighborAttackedTimer > 0.0f))
                {
                    if ((mGame.ActiveObjects[i].owner == "player") || mGame.ActiveObjects[i].visible)
                    {
                        numAttackedUnits++;
                    }
                }
            }

            // More than 7 such units selects action (1): 8 attacked units switch to action, 7 do
            // not.
            if (numAttackedUnits > 7)
            {
                return 1;//special action
            }
            else
            {
                return 0;
            }
        }

        public void LoadSong(int inSound, int inType)
	    {
		    try
		    {
                Random rand = new Random(mGame.RandomSeed());

			    int soundChoice = 0;

                if (inType == 0) //ambient - select random ambient song but not current one
                {
                    // Upper bounds are exclusive: ambient picks 0–9 and action picks 11–14.
                    soundChoice = rand.Next(0, 10);
                }
                else//action - select random action song but not current one
                {
                    soundChoice = rand.Next(11, 15);
                }

                // Steps one away from the current track. For example, ambient 4 matching current 4
                // becomes 3, 0 becomes 1, and action 11 becomes 10. Passing −1 never matches, so
                // no step is taken.
                if (soundChoice == inSound)
                {
                    if ((soundChoice > 0) && (soundChoice < 10))
                    {
                        soundChoice--;
                    }
                    else if (soundChoice == 0)
                    {
                        soundChoice++;
                    }
                    else if ((soundChoice > 10) && (soundChoice < 15))
                    {
                        soundChoice--;
                    }
                    else if (soundChoice == 10)
                    {
                        soundChoice++;
                    }
                }

             currentPlaying = soundChoice;

            string musicPath = " ";

			switch (soundChoice)
			{
				case 0:
				musicPath = "Collision.ogg";
				break;

				case 1:
				musicPath = "02_Event_Horizon.ogg";
				break;

				case 2:
				musicPath = "03_The_Magnetic_Fields_of_Saturn.ogg";
				break;

				case 3:
				musicPath = "Breaker.ogg";
				break;

				case 4:
				musicPath = "05_The_Lambda_Variant.ogg";
				break;

				case 5:
				musicPath = "06_Supernova.ogg";
				break;

				case 6:
				musicPath = "07_Space-Time_Vortex.ogg";
				break;

				case 7:
				musicPath = "08_Battlestations.ogg";
				break;

				case 8:
				musicPath = "Vengeance.ogg";
				break;

                case 9:
				musicPath = "08_Battlestations.ogg";
				break;

                case 10:
				musicPath = "Breaker.ogg";
				break;

                case 11:
				musicPath = "Bullet_Rain.ogg";
				break;

                case 12:
				musicPath = "Collision.ogg";
				break;

                case 13:
				musicPath = "Convinced.ogg";
				break;

                case 14:
				musicPath = "Fire_Eyes.ogg";
				break;

                case 15:
				musicPath = "Vengeance.ogg";
				break;
			}

            if (musicPath != " ")
            {
                this.StartMusicTrack(Path.Combine(projectPath, "GameContent", "Music", musicPath));
            }

            // The fade state is reset only after StartMusicTrack returns inside the try. If
            // starting the track throws, the exception is discarded and the fade state stays as it
            // was.
            phasingOut = false;
            phaseVolume = 1.0f;
			}
			
		catch (Exception)
		{
		}
	    }

        /// <summary>
        /// Plays the music file at musicPath from its start on the shared output, in place of the
        /// track that was playing. The new track starts at master * music volume; Update then keeps
        /// it at master * music * fade.
        /// </summary>
        public void StartMusicTrack(string musicPath)
        {
            // Stops the output first so it is not reading the old source when that source is
            // disposed.
            soundOut.Stop();
            if (volumeSource1 != null)
            {
                // Closes the previous track's file.
                volumeSource1.Dispose();
            }

            IWaveSource waveSource = CodecFactory.Instance.GetCodec(musicPath);
            // The decoded file is turned into float samples so VolumeSource can scale them, then
            // back into a wave source for the output.
            volumeSource1 = new VolumeSource(waveSource.ToSampleSource());
            volumeSource1.Volume = mGame.masterVolume * mGame.musicVolume;

            soundOut.Initialize(volumeSource1.ToWaveSource());
            soundOut.Play();

            lastMusicPath = musicPath;
        }

        #endregion

        #region Update

        public void Update(int songNum)
        {
            lastInterface = currentInterface;
            currentInterface = mGame.mainInterface.name;

            if (this.timeToStartMenuSong > 0)
            {
                // This countdown uses originalTime; the rest of Update uses time.
                timeToStartMenuSong -= (float)(mGame.originalTime.ElapsedGameTime.TotalMilliseconds / 1000);
            }

            if ((timeToStartMenuSong <= 0) && (!hasStartedMenuSong))
            {
                this.StartMusicTrack(menuMusicPath);
                hasStartedMenuSong = true;
            }

            // Leaving play for the game-over screen switches to the menu track and marks the
            // action type as playing.
            if ((this.currentInterface == "GameOver") && (this.lastInterface == "Game"))
            {
                this.StartMusicTrack(menuMusicPath);
                this.currentPlaying = 15;
                this.typePlaying = 1;
            }

            // Entering play from anywhere but Pause or GameControls starts a new ambient track; −1
            // excludes no track.
            if ((currentInterface == "Game") && (currentInterface != lastInterface)
                && (lastInterface != "Pause" && (lastInterface != "GameControls")))
            {
                this.LoadSong(-1, 0);
                this.typePlaying = 0;
            }

            if (currentInterface == "Game" || currentInterface == "Pause" || currentInterface == "GameControls")
            {
                // When a track ends during play or its overlays, the next one follows the current
                // music type and avoids repeating currentPlaying.
                if (soundOut.PlaybackState == PlaybackState.Stopped)
                {
                    int typeToPlay = ChooseMusicType();
                    LoadSong(currentPlaying, typeToPlay);
                }
            }

            if (updateTime <= 0)
            {
                updateTime = updateTimeMax;

                int currentType = ChooseMusicType();

                if (currentType == 1)
                {
                    updateTime = updateTimeMax * 2.0f;
                }


                // A type change does not switch tracks at once; it starts the fade handled below.
                if (currentType != typePlaying)
                {
                    phasingOut = true;
                    typePlaying = currentType;
                }  
            }
            else
            {
                updateTime -= (float)(mGame.time.ElapsedGameTime.TotalMilliseconds / 1000);
            }

            if (phasingOut)
            {
                // Falls by elapsed ms / 2000 per frame, so phaseVolume goes from 1 to 0 in about
                // two seconds.
                phaseVolume -= ((float)(mGame.time.ElapsedGameTime.TotalMilliseconds / 2000));
            }

            if (phaseVolume <= 0.0f)
            {
                // LoadSong puts phaseVolume back to 1 and clears phasingOut, ending the fade.
                LoadSong(currentPlaying, typePlaying);
            }

            if (soundOut.PlaybackState != PlaybackState.Stopped)
            {

            TimeSpan length = volumeSource1.GetLength();

            if (length.TotalMilliseconds > 0)
            {
                if (volumeSource1.Volume >= 0)
                {
                        // Applies master × music × fade every frame, so settings changes and the
                        // fade take effect on the live track.
                        volumeSource1.Volume = (mGame.masterVolume * mGame.musicVolume * phaseVolume);
                }
                else
                {
                    // A negative volume restarts lastMusicPath from its start.
                    if (lastMusicPath != " ")
                    {
                        this.StartMusicTrack(lastMusicPath);
                    }
                }
            }
            }
        }

        #endregion

        #region Drawing

        public void UnloadContent()
        {
            // soundOut is disposed here, so Update and StartMusicTrack should not run after this.
            soundOut.Dispose();
        }

        #endregion
    }
}
