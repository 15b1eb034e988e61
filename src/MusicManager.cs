/*
 * Plays menu and in-game music through MediaPlayer and chooses between peacetime and action
 * tracks. Init loads the menu song. Update, called each frame, starts that song after a delay and
 * restarts it on game over. It also starts a peacetime track on entering the game, picks a new
 * track when one ends, and checks every few seconds how much fighting is going on. When the music
 * type changes it fades the volume to zero over about two seconds, and LoadSong then picks a track
 * of the new type. Init, LoadSong and Update swallow any exception they meet.
 */
using System;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class MusicManager
    {
        Song menuMusic;
        Song backgroundMusic;
        Song actionMusic;

        /// <summary>
        /// Index of the track now playing, in the numbering that LoadSong's switch uses; 15 is the
        /// menu song.
        /// </summary>
        int currentPlaying = 15;
        /// <summary>
        /// 0 for peacetime music, 1 for action music.
        /// </summary>
        int typePlaying = 0;

        public Game1 mGame;
        /// <summary>
        /// Multiplier on the music volume, lowered from 1 toward 0 during a fade-out.
        /// </summary>
        float phaseVolume = 1;
        bool phasingOut = false;
        /// <summary>
        /// Seconds left until the next combat check; updateTimeMax is the normal interval.
        /// </summary>
        float updateTime = 0;
        float updateTimeMax = 5;

        /// <summary>
        /// Seconds to wait after start-up before the menu song first plays.
        /// </summary>
        public float timeToStartMenuSong = 4;
        public bool hasStartedMenuSong = false;

        public string lastInterface = "";
        public string currentInterface = "";

        /// <summary>
        /// Loads the menu song and sets the volume but does not start playback; Update does that
        /// once timeToStartMenuSong runs out.
        /// </summary>
        public void Init(Game1 game)
        {
            this.mGame = game;
            try
            {
                //Songs
                menuMusic = game.Content.Load<Song>("Sounds\\Music\\Vengeance");
                MediaPlayer.IsRepeating = true;
                MediaPlayer.Volume = mGame.masterVolume * mGame.musicVolume;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Picks a random track of the given type, steering away from an immediate repeat of
        /// inSound, then loads and plays it and resets the fade state.
        /// </summary>
        public void LoadSong(int inSound, int inType)
        {
            try
            {
                Random r = new Random(mGame.RandomSeed());
                int songNum = 0;
                if (inType == 0)
                {
                    //peacetime
                    songNum = r.Next(0, 10);
                }
                else
                {
                    //Action
                    songNum = r.Next(11, 15);
                }
                // A repeat moves one step down, or up from 0: peacetime 4 becomes 3, 0 becomes 1,
                // and action 11 becomes 10; passing -1 never matches, so nothing is avoided.
                if (songNum == inSound)
                {
                    if (songNum > 0 && songNum < 10)
                    {
                        songNum--;
                    }
                    else if (songNum == 0)
                    {
                        songNum++;
                    }
                    else if (songNum > 10 && songNum < 15)
                    {
                        songNum--;
                    }
                    else if (songNum == 10)
                    {
                        songNum++;
                    }
                }

                currentPlaying = songNum;
                MediaPlayer.Stop();
                switch (songNum)
                {
                    case 0:
                        backgroundMusic = mGame.Content.Load<Song>("Sounds\\Music\\Collision");
                        MediaPlayer.Play(backgroundMusic);
                        break;
                    case 1:
                        backgroundMusic = mGame.Content.Load<Song>("Sounds\\Music\\02_Event_Horizon");
                        MediaPlayer.Play(backgroundMusic);
                        break;
                    case 2:
                        backgroundMusic = mGame.Content.Load<Song>("Sounds\\Music\\03_The_Magnetic_Fields_of_Saturn");
                        MediaPlayer.Play(backgroundMusic);
                        break;
                    case 3:
                        backgroundMusic = mGame.Content.Load<Song>("Sounds\\Music\\Breaker");
                        MediaPlayer.Play(backgroundMusic);
                        break;
                    case 4:
                        backgroundMusic = mGame.Content.Load<Song>("Sounds\\Music\\05_The_Lambda_Variant");
                        MediaPlayer.Play(backgroundMusic);
                        break;
                    case 5:
                        backgroundMusic = mGame.Content.Load<Song>("Sounds\\Music\\06_Supernova");
                        MediaPlayer.Play(backgroundMusic);
                        break;
                    case 6:
                        backgroundMusic = mGame.Content.Load<Song>("Sounds\\Music\\07_Space-Time_Vortex");
                        MediaPlayer.Play(backgroundMusic);
                        break;
                    case 7:
                        backgroundMusic = mGame.Content.Load<Song>("Sounds\\Music\\08_Battlestations");
                        MediaPlayer.Play(backgroundMusic);
                        break;
                    case 8:
                        backgroundMusic = mGame.Content.Load<Song>("Sounds\\Music\\Vengeance");
                        MediaPlayer.Play(backgroundMusic);
                        break;
                    case 9:
                        backgroundMusic = mGame.Content.Load<Song>("Sounds\\Music\\08_Battlestations");
                        MediaPlayer.Play(backgroundMusic);
                        break;
                    case 10:
                        backgroundMusic = mGame.Content.Load<Song>("Sounds\\Music\\Breaker");
                        MediaPlayer.Play(backgroundMusic);
                        break;
                    case 11:
                        backgroundMusic = mGame.Content.Load<Song>("Sounds\\Music\\Bullet_Rain");
                        MediaPlayer.Play(backgroundMusic);
                        break;
                    case 12:
                        backgroundMusic = mGame.Content.Load<Song>("Sounds\\Music\\Collision");
                        MediaPlayer.Play(backgroundMusic);
                        break;
                    case 13:
                        backgroundMusic = mGame.Content.Load<Song>("Sounds\\Music\\Convinced");
                        MediaPlayer.Play(backgroundMusic);
                        break;
                    case 14:
                        backgroundMusic = mGame.Content.Load<Song>("Sounds\\Music\\Fire_Eyes");
                        MediaPlayer.Play(backgroundMusic);
                        break;
                    case 15:
                        backgroundMusic = mGame.Content.Load<Song>("Sounds\\Music\\Vengeance");
                        MediaPlayer.Play(backgroundMusic);
                        break;
                    default:
                        break;
                }
                // Tracks do not loop, so MediaPlayer stops when one ends and Update then loads
                // another.
                MediaPlayer.IsRepeating = false;
                phasingOut = false;
                phaseVolume = 1;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Counts objects with a running attacked or neighbor-attacked timer that are either owned
        /// by "player" or visible. More than 7 such objects returns 1 (action), so 8 switches to
        /// action and 7 stays peaceful.
        /// </summary>
        public int ChooseMusicType()
        {
            int actionCounter = 0;
            for (int i = 0; i < mGame.ActiveObjects.Count; i++)
            {
                if (mGame.ActiveObjects[i].attackedTimer > 0 || mGame.ActiveObjects[i].neighborAttackedTimer > 0)
                {
                    if (mGame.ActiveObjects[i].owner == "player" || mGame.ActiveObjects[i].visible == true)
                    {
                        actionCounter++;
                    }
                }
            }
            if (actionCounter > 7)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        public void Update(int songNum)
        {
            try
            {
                // Shifting the interface names each frame lets the checks below react only on the
                // frame in which the interface changes.
                lastInterface = currentInterface;
                currentInterface = mGame.mainInterface.name;

                if (timeToStartMenuSong > 0)
                {
                    // This countdown uses originalTime, while the check and fade timers below use
                    // mGame.time.
                    timeToStartMenuSong -= (float)(mGame.originalTime.ElapsedGameTime.TotalMilliseconds / 1000);
                }

                if (timeToStartMenuSong <= 0 && !hasStartedMenuSong)
                {
                    MediaPlayer.Stop();
                    menuMusic = mGame.Content.Load<Song>("Sounds\\Music\\Vengeance");
                    MediaPlayer.IsRepeating = true;
                    MediaPlayer.Volume = mGame.masterVolume * mGame.musicVolume;
                    MediaPlayer.Play(menuMusic);
                    hasStartedMenuSong = true;
                }

                // Going from the game to the game-over screen switches back to the looping menu
                // song and records it as track 15 of type action.
                if (currentInterface == "GameOver" && lastInterface == "Game")
                {
                    MediaPlayer.Stop();
                    menuMusic = mGame.Content.Load<Song>("Sounds\\Music\\Vengeance");
                    MediaPlayer.IsRepeating = true;
                    MediaPlayer.Play(menuMusic);
                    currentPlaying = 15;
                    typePlaying = 1;
                }

                // Returning from Pause or GameControls keeps the current track; any other entry to
                // Game starts a peacetime track.
                if (currentInterface == "Game" && currentInterface != lastInterface && lastInterface != "Pause" && lastInterface != "GameControls")
                {
                    LoadSong(-1, 0);
                    typePlaying = 0;
                }

                if (currentInterface == "Game" || currentInterface == "Pause" || currentInterface == "GameControls")
                {
                    // On game screens a stopped player means the last track ended, so the next one
                    // is chosen for the current combat level and never matches currentPlaying.
                    if (MediaPlayer.State == MediaState.Stopped)
                    {
                        int tempTypePlaying = ChooseMusicType();
                        LoadSong(currentPlaying, tempTypePlaying);
                    }
                }

                if (updateTime <= 0)
                {
                    updateTime = updateTimeMax;
                    // Checks run every 5 seconds, or every 10 while action is detected, so action
                    // music is held longer.
                    int tempTypePlaying = ChooseMusicType();
                    if (tempTypePlaying == 1)
                    {
                        updateTime = updateTimeMax * 2;
                    }
                    // A change of type starts a fade instead of switching tracks at once.
                    if (tempTypePlaying != typePlaying)
                    {
                        phasingOut = true;
                        typePlaying = tempTypePlaying;
                    }
                }
                else
                {
                    updateTime -= (float)(mGame.time.ElapsedGameTime.TotalMilliseconds / 1000);
                }
                if (phasingOut)
                {
                    // Lowering by elapsed milliseconds / 2000 takes phaseVolume from 1 to 0 in 2
                    // seconds.
                    phaseVolume -= (float)(mGame.time.ElapsedGameTime.TotalMilliseconds / 2000);
                }
                if (phaseVolume <= 0)
                {
                    // typePlaying already holds the new type here; LoadSong then sets phaseVolume
                    // back to 1 and clears phasingOut.
                    LoadSong(currentPlaying, typePlaying);
                }

                MediaPlayer.Volume = mGame.masterVolume * mGame.musicVolume * phaseVolume;
            }
            catch (Exception)
            {

            }
        }
    }
}
