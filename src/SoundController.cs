/*
 * Pools wrappers around sound effect instances and plays them as 3D sound placed relative to the
 * camera. PlaySoundEffect first throttles requests per name. It then re-arms an idle entry of the
 * same name, creates a new entry while the pool is below maxWeaponSounds, or, when the pool is
 * full, reloads an idle slot, preferring priority 0. It never calls Play itself; UpdateSounds, run
 * each frame, starts entries whose hasPlayed is false once their delay reaches zero. UpdateSounds
 * also tracks play time and prunes the weapon and sprite sound registries that AddWeaponSound and
 * AddSoundEffect fill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class SoundController
    {
        public Game1 game;

        /// <summary>
        /// One listener is shared by all entries; it is moved to the camera position before every
        /// Apply3D.
        /// </summary>
        public AudioListener listener = new AudioListener();
        /// <summary>
        /// Pool of sound entries. Entries are reused in place and never removed in this class.
        /// PlaySoundEffect grows the pool only while it is below maxWeaponSounds, but AddSound adds
        /// without that check.
        /// </summary>
        public List<SoundEffectData> soundEffects = new List<SoundEffectData>();
        public List<SpriteSoundEffect> spriteSoundEffects = new List<SpriteSoundEffect>();
        /// <summary>
        /// Soft cap for spriteSoundEffects; AddSoundEffect still accepts entries beyond it if they
        /// are marked important.
        /// </summary>
        public int maxSounds = 25;
        /// <summary>
        /// Serves three limits: the pool size in PlaySoundEffect, a per-name limit of 20% of it (50
        /// with the default), and the soft cap for weaponsPlaying.
        /// </summary>
        public int maxWeaponSounds = 250;
        /// <summary>
        /// The most entries of one name allowed to be within 75 ms of starting at the same time.
        /// </summary>
        public int maxSoundsSameTime = 6;
        public List<Weapon> weaponsPlaying = new List<Weapon>();
        /// <summary>
        /// Divisor that pulls emitters toward the camera: emitter = camera + (camera - source) /
        /// 100000. For example, with the camera at the origin and a sound at (200000, 0, 0), the
        /// emitter lands at (-2, 0, 0).
        /// </summary>
        private float cameraSoundOffset = 100000;

        /// <summary>
        /// Must run before PlaySoundEffect, AddSound or UpdateSounds, because they read game for
        /// the camera, volumes, content and time.
        /// </summary>
        public void Init(Game1 sGame)
        {
            game = sGame;
        }

        /// <summary>
        /// Returns true when the request was queued in a pool entry, and false when it was filtered
        /// out or no entry could be used; the sound then plays from UpdateSounds after inDelay
        /// seconds. inPriority matters only for voice sounds: it selects the notification volume
        /// when it equals the notifications menu value, and the unit-voice volume otherwise.
        /// </summary>
        public bool PlaySoundEffect(string sName, Vector3 inPosition, float inVolume, float inDelay, int inPriority, bool isVoiceSound)
        {
            // The literal string "null" means no sound, and it is rejected before any scanning or
            // loading.
            if (sName == "null")
            {
                return false;
            }
            int soundsOfThisNamePlaying = 0;
            int soundsOfThisNameSameTime = 0;
            // The first pass counts active entries with this name: playing, still delayed, or
            // queued this frame. Those whose delay plus time played is at most 0.075 s count as
            // starting together. For example, delay 0 with 0.05 s played counts, but 0.1 s played
            // does not.
            for (int i = 0; i < soundEffects.Count; i++)
            {
                if (soundEffects[i].soundName == sName)
                {
                    if (soundEffects[i].soundEffect.State == SoundState.Playing || soundEffects[i].delayCountdown > 0 || soundEffects[i].justAdded)
                    {
                        soundsOfThisNamePlaying += 1;
                        if (soundEffects[i].delayCountdown + soundEffects[i].timePlaying <= 0.075f)
                        {
                            soundsOfThisNameSameTime += 1;
                        }
                    }
                }
            }
            // Rejects the request when more than maxWeaponSounds × 0.2 entries of this name are
            // active (50 by default), or when maxSoundsSameTime (6) are starting together.
            if (soundsOfThisNamePlaying > maxWeaponSounds * 0.2f || soundsOfThisNameSameTime >= maxSoundsSameTime)
            {
                return false;
            }

            // Voice lines never overlap themselves: any active entry of the same name blocks a new
            // one.
            if (isVoiceSound && soundsOfThisNamePlaying > 0)
            {
                return false;
            }

            bool foundCreatedSound = false;

            // Preferred path: an idle entry that already holds this name (stopped, no pending
            // delay, not queued this frame) is re-armed without reloading content.
            for (int i = 0; i < soundEffects.Count; i++)
            {
                if (soundEffects[i].soundName == sName && soundEffects[i].soundEffect.State == SoundState.Stopped && soundEffects[i].delayCountdown == 0 && !soundEffects[i].justAdded)
                {
                    foundCreatedSound = true;
                    listener.Position = game.cameraPosition;
                    soundEffects[i].SetVolume(inVolume);
                    soundEffects[i].hasPlayed = false;
                    soundEffects[i].soundPosition = inPosition;
                    // The emitter set here is recomputed from soundPosition when playback actually
                    // starts in UpdateSounds, so camera movement during the delay is reflected.
                    soundEffects[i].emitter.Position = new Vector3(game.cameraPosition.X + (game.cameraPosition.X - inPosition.X) / cameraSoundOffset,
                                                                   game.cameraPosition.Y + (game.cameraPosition.Y - inPosition.Y) / cameraSoundOffset,
                                                                   game.cameraPosition.Z + (game.cameraPosition.Z - inPosition.Z) / cameraSoundOffset);
                    soundEffects[i].soundEffect.Apply3D(listener, soundEffects[i].emitter);
                    // Volume is the entry's own volume times the master volume times the category
                    // volume, which is notifications, unit voices or effects.
                    if (isVoiceSound)
                    {
                        if (inPriority == (int)MenuItem.options_priorityMenuItems.notifications)
                        {
                            soundEffects[i].soundEffect.Volume = soundEffects[i].volume * game.masterVolume * game.voiceNotificationsVolume;
                        }
                        else
                        {
                            soundEffects[i].soundEffect.Volume = soundEffects[i].volume * game.masterVolume * game.voiceUnitsVolume;
                        }
                    }
                    else
                    {
                        soundEffects[i].soundEffect.Volume = soundEffects[i].volume * game.masterVolume * game.effectsVolume;
                    }
                    soundEffects[i].delayCountdown = inDelay;
                    // justAdded keeps the entry from counting as idle, and from being reused,
                    // until the next UpdateSounds clears it.
                    soundEffects[i].justAdded = true;
                    soundEffects[i].isVoice = isVoiceSound;

                    if (isVoiceSound)
                    {
                        if (inPriority == (int)MenuItem.options_priorityMenuItems.notifications)
                        {
                            soundEffects[i].isNotification = true;
                        }
                        else
                        {
                            soundEffects[i].isNotification = false;
                        }
                    }

                    i = soundEffects.Count;
                    return true;
                }
            }

            // No idle entry with this name exists, so the pool grows while it is below
            // maxWeaponSounds, loading the asset and creating a new instance.
            if (foundCreatedSound == false)
            {
                if (soundEffects.Count < maxWeaponSounds)
                {
                    SoundEffectData tempSound = new SoundEffectData();
                    tempSound.InitSound(sName, inVolume);
                    tempSound.soundEffect = game.Content.Load<SoundEffect>(sName).CreateInstance();
                    tempSound.delayCountdown = inDelay;
                    tempSound.justAdded = true;
                    tempSound.isVoice = isVoiceSound;
                    if (isVoiceSound)
                    {
                        if (inPriority == (int)MenuItem.options_priorityMenuItems.notifications)
                        {
                            tempSound.isNotification = true;
                        }
                        else
                        {
                            tempSound.isNotification = false;
                        }
                    }
                    listener.Position = game.cameraPosition;
                    tempSound.soundPosition = inPosition;
                    tempSound.emitter.Position = new Vector3(game.cameraPosition.X + (game.cameraPosition.X - inPosition.X) / cameraSoundOffset,
                                                             game.cameraPosition.Y + (game.cameraPosition.Y - inPosition.Y) / cameraSoundOffset,
                                                             game.cameraPosition.Z + (game.cameraPosition.Z - inPosition.Z) / cameraSoundOffset);
                    tempSound.soundEffect.Apply3D(listener, tempSound.emitter);
                    soundEffects.Add(tempSound);
                    return true;
                }
                else
                {
                    // The pool is full, so the first idle entry with priority 0 is reinitialised
                    // for the new name and given a newly loaded instance.
                    bool reusedSound = false;
                    for (int i = 0; i < soundEffects.Count; i++)
                    {
                        if (soundEffects[i].priority == 0 && soundEffects[i].soundEffect.State == SoundState.Stopped && soundEffects[i].delayCountdown == 0 && !soundEffects[i].justAdded)
                        {
                            reusedSound = true;
                            soundEffects[i].InitSound(sName, inVolume);
                            soundEffects[i].soundEffect = game.Content.Load<SoundEffect>(sName).CreateInstance();
                            soundEffects[i].delayCountdown = inDelay;
                            soundEffects[i].justAdded = true;
                            soundEffects[i].isVoice = isVoiceSound;
                            if (isVoiceSound)
                            {
                                if (inPriority == (int)MenuItem.options_priorityMenuItems.notifications)
                                {
                                    soundEffects[i].isNotification = true;
                                }
                                else
                                {
                                    soundEffects[i].isNotification = false;
                                }
                            }
                            listener.Position = game.cameraPosition;
                            soundEffects[i].soundPosition = inPosition;
                            soundEffects[i].emitter.Position = new Vector3(game.cameraPosition.X + (game.cameraPosition.X - inPosition.X) / cameraSoundOffset,
                                                                           game.cameraPosition.Y + (game.cameraPosition.Y - inPosition.Y) / cameraSoundOffset,
                                                                           game.cameraPosition.Z + (game.cameraPosition.Z - inPosition.Z) / cameraSoundOffset);
                            soundEffects[i].soundEffect.Apply3D(listener, soundEffects[i].emitter);
                            i = soundEffects.Count;
                            return true;
                        }
                    }
                    // Fallback: the first idle entry of any priority is used. If every entry is
                    // busy, the request is dropped and the method returns false.
                    if (reusedSound == false)
                    {
                        for (int i = 0; i < soundEffects.Count; i++)
                        {
                            if (soundEffects[i].soundEffect.State == SoundState.Stopped && soundEffects[i].delayCountdown == 0 && !soundEffects[i].justAdded)
                            {
                                reusedSound = true;
                                soundEffects[i].InitSound(sName, inVolume);
                                soundEffects[i].soundEffect = game.Content.Load<SoundEffect>(sName).CreateInstance();
                                soundEffects[i].delayCountdown = inDelay;
                                soundEffects[i].justAdded = true;
                                soundEffects[i].isVoice = isVoiceSound;
                                if (isVoiceSound)
                                {
                                    if (inPriority == (int)MenuItem.options_priorityMenuItems.notifications)
                                    {
                                        soundEffects[i].isNotification = true;
                                    }
                                    else
                                    {
                                        soundEffects[i].isNotification = false;
                                    }
                                }
                                listener.Position = game.cameraPosition;
                                soundEffects[i].soundPosition = inPosition;
                                soundEffects[i].emitter.Position = new Vector3(game.cameraPosition.X + (game.cameraPosition.X - inPosition.X) / cameraSoundOffset,
                                                                               game.cameraPosition.Y + (game.cameraPosition.Y - inPosition.Y) / cameraSoundOffset,
                                                                               game.cameraPosition.Z + (game.cameraPosition.Z - inPosition.Z) / cameraSoundOffset);
                                soundEffects[i].soundEffect.Apply3D(listener, soundEffects[i].emitter);
                                i = soundEffects.Count;
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Preloads one entry per name with volume 1 so later PlaySoundEffect calls can re-arm it;
        /// a name already in the pool is left alone. hasPlayed is set to true so UpdateSounds does
        /// not play the preloaded instance.
        /// </summary>
        public void AddSound(string sName)
        {
            bool foundPreCreatedSound = false;
            for (int i = 0; i < soundEffects.Count; i++)
            {
                if (soundEffects[i].soundName == sName)
                {
                    foundPreCreatedSound = true;
                    i = soundEffects.Count;
                }
            }
            if (foundPreCreatedSound == false)
            {
                SoundEffectData tempSound = new SoundEffectData();
                tempSound.InitSound(sName, 1f);
                tempSound.soundEffect = game.Content.Load<SoundEffect>(sName).CreateInstance();
                tempSound.hasPlayed = true;
                soundEffects.Add(tempSound);
            }
        }

        /// <summary>
        /// Registers a sprite sound effect and returns whether it was added. Below maxSounds
        /// anything is accepted; above it, only effects with alwaysPlaysSound or a soundImportance
        /// above zero, so the list can grow past the cap.
        /// </summary>
        public bool AddSoundEffect(SpriteSoundEffect sEffect)
        {
            if (spriteSoundEffects.Count < maxSounds)
            {
                spriteSoundEffects.Add(sEffect);
                return true;
            }
            else if (sEffect.alwaysPlaysSound == true)
            {
                spriteSoundEffects.Add(sEffect);
                return true;
            }
            else if (sEffect.soundImportance > 0)
            {
                spriteSoundEffects.Add(sEffect);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same admission rule as AddSoundEffect, applied to weaponsPlaying against
        /// maxWeaponSounds.
        /// </summary>
        public bool AddWeaponSound(Weapon tempWeapon)
        {
            if (weaponsPlaying.Count < maxWeaponSounds)
            {
                weaponsPlaying.Add(tempWeapon);
                return true;
            }
            else if (tempWeapon.alwaysPlaysSound == true)
            {
                weaponsPlaying.Add(tempWeapon);
                return true;
            }
            else if (tempWeapon.soundImportance > 0)
            {
                weaponsPlaying.Add(tempWeapon);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Run once per frame. It advances every pool entry using game.time, then prunes the weapon
        /// and sprite registries.
        /// </summary>
        public void UpdateSounds()
        {
            for (int i = 0; i < soundEffects.Count; i++)
            {
                // Clearing justAdded first lets an entry queued since the last call start in this
                // same pass when it has no delay.
                soundEffects[i].justAdded = false;
                if (soundEffects[i].delayCountdown > 0)
                {
                    soundEffects[i].delayCountdown -= (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000d);
                    // Clamped to exactly 0 because PlaySoundEffect and the start check below test
                    // delayCountdown == 0. For example, 0.01 left minus a 0.016 frame becomes 0
                    // instead of -0.006.
                    if (soundEffects[i].delayCountdown <= 0)
                    {
                        soundEffects[i].delayCountdown = 0;
                    }
                }
                // Starts armed entries. It recomputes the emitter from soundPosition using the
                // entry's own cameraSoundOffset and reapplies the category volume, so setting
                // changes made during the delay take effect. It then plays the instance and sets
                // hasPlayed so it starts only once.
                if (soundEffects[i].hasPlayed == false && soundEffects[i].delayCountdown == 0)
                {
                    listener.Position = game.cameraPosition;
                    soundEffects[i].emitter.Position = new Vector3(game.cameraPosition.X + (game.cameraPosition.X - soundEffects[i].soundPosition.X) / soundEffects[i].cameraSoundOffset,
                                                                   game.cameraPosition.Y + (game.cameraPosition.Y - soundEffects[i].soundPosition.Y) / soundEffects[i].cameraSoundOffset,
                                                                   game.cameraPosition.Z + (game.cameraPosition.Z - soundEffects[i].soundPosition.Z) / soundEffects[i].cameraSoundOffset);
                    soundEffects[i].soundEffect.Apply3D(listener, soundEffects[i].emitter);
                    if (soundEffects[i].isVoice)
                    {
                        if (soundEffects[i].isNotification)
                        {
                            soundEffects[i].soundEffect.Volume = soundEffects[i].volume * game.masterVolume * game.voiceNotificationsVolume;
                        }
                        else
                        {
                            soundEffects[i].soundEffect.Volume = soundEffects[i].volume * game.masterVolume * game.voiceUnitsVolume;
                        }
                    }
                    else
                    {
                        soundEffects[i].soundEffect.Volume = soundEffects[i].volume * game.masterVolume * game.effectsVolume;
                    }
                    soundEffects[i].soundEffect.Play();
                    soundEffects[i].hasPlayed = true;
                }
                // timePlaying feeds the 75 ms same-time check in PlaySoundEffect and resets to 0
                // whenever the instance is not playing. Disposed instances are left untouched.
                if (!soundEffects[i].soundEffect.IsDisposed)
                {
                    if (soundEffects[i].soundEffect.State == SoundState.Playing)
                    {
                        soundEffects[i].timePlaying += (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000d);
                    }
                    else
                    {
                        soundEffects[i].timePlaying = 0;
                    }
                }
            }

            // Iterates backwards so RemoveAt does not skip entries. It drops null weapons, weapons
            // no longer firing, and firing weapons with neither a charging nor a firing sound
            // playing.
            for (int i = weaponsPlaying.Count - 1; i >= 0; i--)
            {
                if (weaponsPlaying[i] != null)
                {
                    if (weaponsPlaying[i].isFiring == false)
                    {
                        weaponsPlaying.RemoveAt(i);
                    }
                    else
                    {
                        if (weaponsPlaying[i].chargingSoundPlaying == false && weaponsPlaying[i].firingSoundPlaying == false)
                        {
                            weaponsPlaying.RemoveAt(i);
                        }
                    }
                }
                else
                {
                    weaponsPlaying.RemoveAt(i);
                }
            }

            // Also iterates backwards; it removes null effects and those whose currentLife has
            // reached their lifespan.
            for (int i = spriteSoundEffects.Count - 1; i >= 0; i--)
            {
                if (spriteSoundEffects[i] != null)
                {
                    if (spriteSoundEffects[i].currentLife >= spriteSoundEffects[i].lifespan)
                    {
                        spriteSoundEffects.RemoveAt(i);
                    }
                }
                else
                {
                    spriteSoundEffects.RemoveAt(i);
                }
            }
        }


    }
}
