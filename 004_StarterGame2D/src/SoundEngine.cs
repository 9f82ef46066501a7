/*
 * Wraps the XNA audio engine that loads the game's XACT project, with one sound bank, wave bank
 * and category for music and another set for sound effects. Every public method first calls
 * Update, which applies the volume levels stored in the game data to both categories and then
 * updates the audio engine. The effect methods fire a named cue from the effects bank. The music
 * methods keep a single cue playing: they switch tracks when asked for a different one and restart
 * the same track once it has stopped.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace StarterGame2D
{
    public class SoundEngine
    {
        /// <summary>
        /// The category names "Music" and "SoundEffect" must match the names in the loaded project
        /// file, or the lookups in the constructor fail.
        /// </summary>
        public AudioEngine engine;
        public String CurrentSong = "";
        public SoundBank MSB;
        public WaveBank MWB;
        public AudioCategory MC;

        public SoundBank SFSB;
        public WaveBank SFWB;
        public AudioCategory SFC;

        /// <summary>
        /// Holds the current music cue. It stays null until the first music call, which is why
        /// every Stop call on it is wrapped in a try block.
        /// </summary>
        private Cue cue;

        public SoundEngine()
        {
            engine = new AudioEngine(@"data\sounds\BubbleBuster360.xgs");

            MSB = new SoundBank(engine, @"data\sounds\Music.xsb");
            MWB = new WaveBank(engine, @"data\sounds\Music.xwb");
            MC = engine.GetCategory("Music");

            SFSB = new SoundBank(engine, @"data\sounds\SoundEffects.xsb");
            SFWB = new WaveBank(engine, @"data\sounds\SoundEffects.xwb");
            SFC = engine.GetCategory("SoundEffect");
        }

        /// <summary>
        /// Turns the 0 to 4 volume settings into steps of a quarter, so level 3 gives 0.75. Any
        /// other value leaves that category's volume unchanged.
        /// </summary>
        public void Update()
        {
            switch (Game.Instance.dataGame.SoundVolume)
            {
                case 0:
                    SFC.SetVolume(0);
                    break;
                case 1:
                    SFC.SetVolume(0.25f);
                    break;
                case 2:
                    SFC.SetVolume(0.5f);
                    break;
                case 3:
                    SFC.SetVolume(0.75f);
                    break;
                case 4:
                    SFC.SetVolume(1.0f);
                    break;
            }

            switch (Game.Instance.dataGame.MusicVolume)
            {
                case 0:
                    MC.SetVolume(0);
                    break;
                case 1:
                    MC.SetVolume(0.25f);
                    break;
                case 2:
                    MC.SetVolume(0.5f);
                    break;
                case 3:
                    MC.SetVolume(0.75f);
                    break;
                case 4:
                    MC.SetVolume(1.0f);
                    break;
            }

            // The audio engine is updated here, so each sound call also keeps the engine updated.
            engine.Update();
        }

        /// <summary>
        /// Every effect method refreshes the volumes before playing, so a changed setting takes
        /// effect on the next sound.
        /// </summary>
        public void Error()
        {
            Update();

            SFSB.PlayCue("menuError");
        }

        public void Select()
        {
            Update();

            SFSB.PlayCue("menuSelect");
        }

        public void BubbleCollide()
        {
            Update();

            SFSB.PlayCue("bubbleLand");
        }

        public void Shoot()
        {
            Update();

            SFSB.PlayCue("shoot");
        }

        public void Pop()
        {
            Update();

            SFSB.PlayCue("bubblePop");
        }

        public void Bomb()
        {
            Update();

            SFSB.PlayCue("bomb");
        }

        public void Win()
        {
            Update();

            SFSB.PlayCue("win");
        }

        public void Lose()
        {
            Update();

            SFSB.PlayCue("lose");
        }

        public void LevelSelect()
        {
            Update();

            SFSB.PlayCue("levelSelect");
        }

        /// <summary>
        /// On the first call, CurrentSong is empty, so this branch always runs. Stopping the null
        /// cue throws, the catch discards it, and then "Main" starts.
        /// </summary>
        public void MainMenuMusic()
        {
            Update();

            if (CurrentSong != "Main")
            {
                try
                {
                    cue.Stop(AudioStopOptions.Immediate);
                }
                catch
                {
                }

                // A new cue is fetched from the bank each time rather than replaying the stopped
                // one.
                cue = MSB.GetCue("Main");
                cue.Play();
                CurrentSong = "Main";
            }

            // Calling this method repeatedly loops the track, because a finished cue is replaced
            // and played again.
            if (cue.IsStopped)
            {
                cue = MSB.GetCue("Main");
                cue.Play();
                CurrentSong = "Main";
            }
        }

        /// <summary>
        /// Follows the same switch-and-restart pattern as MainMenuMusic, for the cue "01".
        /// </summary>
        public void EasyMusic()
        {
            Update();

            if (CurrentSong != "01")
            {
                try
                {
                    cue.Stop(AudioStopOptions.Immediate);
                }
                catch
                {
                }
                
                cue = MSB.GetCue("01");
                cue.Play();
                CurrentSong = "01";
            }

            if (cue.IsStopped)
            {
                cue = MSB.GetCue("01");
                cue.Play();
                CurrentSong = "01";
            }
        }

        /// <summary>
        /// Follows the same pattern for the cue "02".
        /// </summary>
        public void DifficultMusic()
        {
            Update();

            if (CurrentSong != "02")
            {
                try
                {
                    cue.Stop(AudioStopOptions.Immediate);
                }
                catch
                {
                }

                cue = MSB.GetCue("02");
                cue.Play();
                CurrentSong = "02";
            }

            if (cue.IsStopped)
            {
                cue = MSB.GetCue("02");
                cue.Play();
                CurrentSong = "02";
            }
        }

        /// <summary>
        /// Follows the same pattern for the cue "03".
        /// </summary>
        public void ExpertMusic()
        {
            Update();

            if (CurrentSong != "03")
            {
                try
                {
                    cue.Stop(AudioStopOptions.Immediate);
                }
                catch
                {
                }

                cue = MSB.GetCue("03");
                cue.Play();
                CurrentSong = "03";
            }

            if (cue.IsStopped)
            {
                cue = MSB.GetCue("03");
                cue.Play();
                CurrentSong = "03";
            }
        }

        /// <summary>
        /// Follows the same pattern for the cue "Endless".
        /// </summary>
        public void Endless()
        {
            Update();

            if (CurrentSong != "Endless")
            {
                try
                {
                    cue.Stop(AudioStopOptions.Immediate);
                }
                catch
                {
                }

                cue = MSB.GetCue("Endless");
                cue.Play();
                CurrentSong = "Endless";
            }

            if (cue.IsStopped)
            {
                cue = MSB.GetCue("Endless");
                cue.Play();
                CurrentSong = "Endless";
            }
        }
        /// <summary>
        /// CurrentSong is left unchanged. If the same music method is called later, it skips the
        /// switch branch, finds the cue stopped, and restarts the track.
        /// </summary>
        public void StopMusic()
        {
            Update();
            try
            {
                cue.Stop(AudioStopOptions.Immediate);
            }
            catch
            {
            }
        }
    }
}
