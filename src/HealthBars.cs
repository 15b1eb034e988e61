/*
 * Draws screen-space overlays above visible game objects: health, shield and energy bars,
 * veterancy squares, fleet, buff and repair icons, and an ability charge meter. Init loads a
 * texture and creates a SpriteBatch for each overlay element, and it must run before Draw, which
 * uses both. Each Draw call clears its rectangle lists and walks the visible object indices. Icons
 * are drawn immediately, one at a time, while bar pieces are collected as rectangle-and-color
 * entries. Once the walk ends, the collected entries are drawn list by list in a fixed layer
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Each InterfaceSprite field pairs a texture with its own SpriteBatch. The SpriteData lists
    /// are refilled on every Draw call.
    /// </summary>
    public class HealthBars
    {
        // Initialize
        public virtual void Init(Game1 game)
        {
            // Every element follows the same steps: hide it, load its texture, give it a
            // SpriteBatch on the game's device, and record the texture size. Several elements load
            // the same path, and the ContentManager returns its cached asset for repeat loads of a
            // path.
            String iPath = "";
            // The repair icon is drawn in Draw, tinted by the pulsing gray level in
            // repairIconFlash.
            repairIcon.visible = false;
            iPath = @"T\IT\Map\RepairIcon";
            repairIcon.texture = game.Content.Load<Texture2D>(iPath);
            repairIcon.sprite = new SpriteBatch(game.GraphicsDevice);
            repairIcon.textureWidth = repairIcon.texture.Width;
            repairIcon.textureHeight = repairIcon.texture.Height;

            fleetBar.visible = false;
            iPath = @"T\IT\Map\StarIcon";
            fleetBar.texture = game.Content.Load<Texture2D>(iPath);
            fleetBar.sprite = new SpriteBatch(game.GraphicsDevice);
            fleetBar.textureWidth = fleetBar.texture.Width;
            fleetBar.textureHeight = fleetBar.texture.Height;

            specialBar.visible = false;
            iPath = @"T\IT\Map\BuffIcon";
            specialBar.texture = game.Content.Load<Texture2D>(iPath);
            specialBar.sprite = new SpriteBatch(game.GraphicsDevice);
            specialBar.textureWidth = specialBar.texture.Width;
            specialBar.textureHeight = specialBar.texture.Height;

            expBar.visible = false;
            // The white texture loaded here is also used in Draw for the ability meter's
            // background and fill, so the tint color alone decides their look.
            iPath = @"T\IT\Map\white";
            expBar.texture = game.Content.Load<Texture2D>(iPath);
            expBar.sprite = new SpriteBatch(game.GraphicsDevice);
            expBar.textureWidth = expBar.texture.Width;
            expBar.textureHeight = expBar.texture.Height;

            // In Draw, healthBar's batch draws every bar background and every health fill. The
            // fill's color comes from the tint, so the plain white texture is needed.
            healthBar.visible = false;
            iPath = @"T\IT\Map\white";
            healthBar.texture = game.Content.Load<Texture2D>(iPath);
            healthBar.sprite = new SpriteBatch(game.GraphicsDevice);
            healthBar.textureWidth = healthBar.texture.Width;
            healthBar.textureHeight = healthBar.texture.Height;

            healthBarBack.visible = false;
            iPath = @"T\IT\Map\black";
            healthBarBack.texture = game.Content.Load<Texture2D>(iPath);
            healthBarBack.sprite = new SpriteBatch(game.GraphicsDevice);
            healthBarBack.textureWidth = healthBarBack.texture.Width;
            healthBarBack.textureHeight = healthBarBack.texture.Height;

            // The border texture is drawn tinted white under each health, shield and energy bar.
            // The bar drawn over it leaves only a thin frame showing.
            healthBarBorder.visible = false;
            iPath = @"T\IT\Map\neutral";
            healthBarBorder.texture = game.Content.Load<Texture2D>(iPath);
            healthBarBorder.sprite = new SpriteBatch(game.GraphicsDevice);
            healthBarBorder.textureWidth = healthBarBorder.texture.Width;
            healthBarBorder.textureHeight = healthBarBorder.texture.Height;


            // energyBar draws the magenta energy fills; its background and border pieces go
            // through the shared health lists instead.
            energyBar.visible = false;
            iPath = @"T\IT\Map\white";
            energyBar.texture = game.Content.Load<Texture2D>(iPath);
            energyBar.sprite = new SpriteBatch(game.GraphicsDevice);
            energyBar.textureWidth = energyBar.texture.Width;
            energyBar.textureHeight = energyBar.texture.Height;

            energyBarBack.visible = false;
            iPath = @"T\IT\Map\black";
            energyBarBack.texture = game.Content.Load<Texture2D>(iPath);
            energyBarBack.sprite = new SpriteBatch(game.GraphicsDevice);
            energyBarBack.textureWidth = energyBarBack.texture.Width;
            energyBarBack.textureHeight = energyBarBack.texture.Height;

            energyBarBorder.visible = false;
            iPath = @"T\IT\Map\neutral";
            energyBarBorder.texture = game.Content.Load<Texture2D>(iPath);
            energyBarBorder.sprite = new SpriteBatch(game.GraphicsDevice);
            energyBarBorder.textureWidth = energyBarBorder.texture.Width;
            energyBarBorder.textureHeight = energyBarBorder.texture.Height;


            // shieldsBar draws the turquoise shield fills; its background and border pieces also
            // go through the shared health lists.
            shieldsBar.visible = false;
            iPath = @"T\IT\Map\white";
            shieldsBar.texture = game.Content.Load<Texture2D>(iPath);
            shieldsBar.sprite = new SpriteBatch(game.GraphicsDevice);
            shieldsBar.textureWidth = shieldsBar.texture.Width;
            shieldsBar.textureHeight = shieldsBar.texture.Height;

            shieldsBarBack.visible = false;
            iPath = @"T\IT\Map\black";
            shieldsBarBack.texture = game.Content.Load<Texture2D>(iPath);
            shieldsBarBack.sprite = new SpriteBatch(game.GraphicsDevice);
            shieldsBarBack.textureWidth = shieldsBarBack.texture.Width;
            shieldsBarBack.textureHeight = shieldsBarBack.texture.Height;

            shieldsBarBorder.visible = false;
            iPath = @"T\IT\Map\neutral";
            shieldsBarBorder.texture = game.Content.Load<Texture2D>(iPath);
            shieldsBarBorder.sprite = new SpriteBatch(game.GraphicsDevice);
            shieldsBarBorder.textureWidth = shieldsBarBorder.texture.Width;
            shieldsBarBorder.textureHeight = shieldsBarBorder.texture.Height;
        }

        /// <summary>
        /// Drawn per object while that object is repairing, with its gray level taken from
        /// repairIconFlash.
        /// </summary>
        public InterfaceSprite repairIcon = new InterfaceSprite();
        /// <summary>
        /// Pulses between about 0.5 and 1. It can step slightly past either end before the
        /// direction flips.
        /// </summary>
        public float repairIconFlash = 1;
        /// <summary>
        /// +1 while the flash brightens, -1 while it dims. Because the flash starts at 1, the first
        /// Draw call flips this to -1.
        /// </summary>
        public int repairIconFlashDirection = 1;
        public InterfaceSprite fleetBar = new InterfaceSprite();
        public InterfaceSprite specialBar = new InterfaceSprite();
        public InterfaceSprite healthBar = new InterfaceSprite();
        public InterfaceSprite healthBarBack = new InterfaceSprite();
        public InterfaceSprite healthBarBorder = new InterfaceSprite();
        public InterfaceSprite shieldsBar = new InterfaceSprite();
        public InterfaceSprite shieldsBarBack = new InterfaceSprite();
        public InterfaceSprite shieldsBarBorder = new InterfaceSprite();
        public InterfaceSprite energyBar = new InterfaceSprite();
        public InterfaceSprite energyBarBack = new InterfaceSprite();
        public InterfaceSprite energyBarBorder = new InterfaceSprite();
        public InterfaceSprite expBar = new InterfaceSprite();

        /// <summary>
        /// Bar pieces collected during the object walk. The shield and energy borders and
        /// backgrounds go into the health border and background lists, so each kind of piece is
        /// drawn in one batch.
        /// </summary>
        public List<SpriteData> healthBarBorderList = new List<SpriteData>();
        public List<SpriteData> healthBarBackgroundList = new List<SpriteData>();
        public List<SpriteData> healthBarColorList = new List<SpriteData>();
        public List<SpriteData> shieldsBarColorList = new List<SpriteData>();
        public List<SpriteData> energyBarColorList = new List<SpriteData>();
        public List<SpriteData> expBarList = new List<SpriteData>();

        /// <summary>
        /// Collected separately so the charge meter's background and fill are drawn after every bar
        /// and veterancy square.
        /// </summary>
        public List<SpriteData> abilityBarList = new List<SpriteData>();
        public List<SpriteData> abilityBarBackgroundList = new List<SpriteData>();

        /// <summary>
        /// Draw order: first update the repair flash, then clear the lists. Next, for each visible
        /// object, draw its icons at once and queue its bar pieces. Last, draw the queued pieces in
        /// layers: borders, backgrounds, health fills, shield fills, energy fills, veterancy
        /// squares, meter backgrounds, meter fills. Each layer covers the ones before it.
        /// </summary>
        public virtual void Draw(Game1 game, List<int> allVisibleObjects)
        {
            // The step is elapsed milliseconds divided by 1500, so going from 0.5 to 1 takes about
            // 750 ms. A full bright-dim cycle takes about 1.5 s of game time.
            if (repairIconFlashDirection > 0)
            {
                if (repairIconFlash < 1)
                {
                    repairIconFlash += (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1500.0);
                }
                else
                {
                    // The flip only happens on a frame when the flash is already at or past 1, so
                    // the value can overshoot by one frame's step.
                    repairIconFlashDirection = -1;
                }
            }
            else
            {
                // Dims down to 0.5 rather than 0, so the icon never fades out fully.
                if (repairIconFlash > 0.5)
                {
                    repairIconFlash -= (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1500.0);
                }
                else
                {
                    repairIconFlashDirection = 1;
                }
            }


            // Scratch values shared by every section of the loop. Each section sets size, pos and
            // cameraDistance fresh before using them.
            Vector2 size;
            Vector2 pos;
            Rectangle rect;
            Color color = Color.Black;
            float cameraDistance = 0;
            // Cleared first so pieces queued by the previous call are not drawn again.
            healthBarBorderList.Clear();
            healthBarBackgroundList.Clear();
            healthBarColorList.Clear();
            shieldsBarColorList.Clear();
            energyBarColorList.Clear();
            expBarList.Clear();
            abilityBarList.Clear();
            abilityBarBackgroundList.Clear();

            for (int i = 0; i < allVisibleObjects.Count; i++)
            {
                GameObject obj = null;
                // An index the game cannot find returns -1, and that object is skipped.
                int poo = game.FindObjectWithIndex(allVisibleObjects[i]);
                if (poo != -1)
                {
                    obj = game.ActiveObjects[poo];
                }
                if (obj != null)
                {
                    // Health bars
                    if (obj.visible && (!obj.isCelestialBody && obj.healthBarVisible && obj.hasHealthBar))
                    {
                        // The displayHealthbars setting must match one of the three strings below
                        // exactly. Any other value leaves draw false, and no health bar, veterancy
                        // square or icon appears.
                        bool draw = false;
                        if (game.gameSettings.displayHealthbars == "Always")
                        {
                            draw = true;
                        }
                        if (game.gameSettings.displayHealthbars == "Selected")
                        {
                            if (obj.isSelected)
                            {
                                draw = true;
                            }
                        }
                        // In this mode the bar also shows for any unselected object whose current
                        // health is below its maximum.
                        if (game.gameSettings.displayHealthbars == "Damaged/\nSelected")
                        {
                            if (obj.isSelected || obj.currentHealth < obj.maxHealth)
                            {
                                draw = true;
                            }
                        }
                        if (draw)
                        {
                            // Shared scaling: distance to the camera is divided by 50000 and by
                            // healthBarSize, and every pixel length below is divided by the
                            // result. At a distance of 100000 with healthBarSize 1 the divisor is
                            // 2, so the 106-unit border becomes 53 px wide.
                            cameraDistance = Vector3.Distance(obj.position, game.cameraPosition);
                            // A zero distance is replaced by 1 so the later divisions never divide
                            // by zero.
                            if (cameraDistance == 0)
                            {
                                cameraDistance = 1;
                            }
                            cameraDistance /= 50000;
                            cameraDistance /= (float)(obj.healthBarSize * 1);
                            size.X = 106f / (float)cameraDistance;
                            size.Y = 12f / (float)cameraDistance;
                            // The border starts 3/cameraDistance left of the background and
                            // 2/cameraDistance above it. It is 6 and 4 units larger than the
                            // background, which leaves an even frame of 3 units on the sides and 2
                            // units above and below.
                            pos.X = obj.screenPosition.X - ((3f / (float)cameraDistance) + (106f / (float)cameraDistance) / 2);
                            pos.Y = obj.screenPosition.Y - ((2f / (float)cameraDistance));
                            rect = new Rectangle();
                            rect.X = (int)pos.X;
                            rect.Y = (int)pos.Y;
                            rect.Width = (int)size.X;
                            rect.Height = (int)size.Y;

                            SpriteData aSprite = new SpriteData();
                            aSprite.rectangle = rect;
                            aSprite.color = Color.White;
                            healthBarBorderList.Add(aSprite);
                            // The background always spans the full 100-unit width. The health fill
                            // is drawn from the same left edge over it.
                            size.X = 100f / (float)cameraDistance * (obj.maxHealth / obj.maxHealth);
                            size.Y = 8f / (float)cameraDistance;
                            pos.X = obj.screenPosition.X - ((106f / (float)cameraDistance) / 2);
                            pos.Y = obj.screenPosition.Y;
                            color = new Color(25, 25, 25);
                            rect.X = (int)pos.X;
                            rect.Y = (int)pos.Y;
                            rect.Width = (int)size.X;
                            rect.Height = (int)size.Y;
                            aSprite = new SpriteData();
                            aSprite.rectangle = rect;
                            aSprite.color = color;
                            healthBarBackgroundList.Add(aSprite);
                            // The fill width is the full 100 units scaled by
                            // currentHealth/maxHealth. At divisor 2 and half health that is 25 px.
                            size.X = 100f / (float)cameraDistance * (obj.currentHealth / obj.maxHealth);
                            size.Y = 8f / (float)cameraDistance;
                            pos.X = obj.screenPosition.X - ((106f / (float)cameraDistance) / 2);
                            pos.Y = obj.screenPosition.Y;
                            // The red channel is the missing share of health and the green channel
                            // the remaining share. A full bar is pure green, and half health gives
                            // equal red and green.
                            color = new Color(((obj.maxHealth - obj.currentHealth) / obj.maxHealth), (obj.currentHealth / obj.maxHealth), 0);
                            rect.X = (int)pos.X;
                            rect.Y = (int)pos.Y;
                            rect.Width = (int)size.X;
                            rect.Height = (int)size.Y;
                            aSprite = new SpriteData();
                            aSprite.rectangle = rect;
                            aSprite.color = color;
                            healthBarColorList.Add(aSprite);

                            // Doubles the bar height (8/cameraDistance to 16/cameraDistance) to
                            // get the side length of each veterancy square.
                            size.Y = size.Y * 2;

                            // The squares start one third of the way along the current fill width,
                            // so they shift left as health drops. They sit 1.25 square heights
                            // above the bar.
                            if (obj.veterancyLevel1)
                            {
                                rect.X = (int)(pos.X + (size.X) / 3);
                                rect.Y = (int)(pos.Y - ((size.Y) * 1.25f));
                                rect.Width = (int)size.Y;
                                rect.Height = (int)size.Y;
                                aSprite = new SpriteData();
                                aSprite.rectangle = rect;
                                aSprite.color = Color.Yellow;
                                expBarList.Add(aSprite);
                            }

                            // Each further level is offset by 1.5 square sides, which leaves half
                            // a side of gap between squares.
                            if (obj.veterancyLevel2)
                            {
                                rect.X = (int)(pos.X + (size.X) / 3 + (((size.Y)) * 1.5f));
                                rect.Y = (int)(pos.Y - ((size.Y) * 1.25f));
                                rect.Width = (int)size.Y;
                                rect.Height = (int)size.Y;
                                aSprite = new SpriteData();
                                aSprite.rectangle = rect;
                                aSprite.color = Color.Yellow;
                                expBarList.Add(aSprite);
                            }

                            if (obj.veterancyLevel3)
                            {
                                rect.X = (int)(pos.X + (size.X) / 3 + (((size.Y)) * 3));
                                rect.Y = (int)(pos.Y - ((size.Y) * 1.25f));
                                rect.Width = (int)size.Y;
                                rect.Height = (int)size.Y;
                                aSprite = new SpriteData();
                                aSprite.rectangle = rect;
                                aSprite.color = Color.Yellow;
                                expBarList.Add(aSprite);
                            }

                            // The fleet star ignores healthBarSize and uses a fixed divisor of 2
                            // instead. Its side is 53/cameraDistance, and it sits one side length
                            // left of the bar's border.
                            if (obj.isFromFleet)
                            {
                                cameraDistance = Vector3.Distance(obj.position, game.cameraPosition);
                                if (cameraDistance == 0)
                                {
                                    cameraDistance = 1;
                                }
                                cameraDistance /= 50000;
                                cameraDistance /= (float)(2);
                                size.X = 53f / (float)cameraDistance;
                                size.Y = 12f / (float)cameraDistance;
                                pos.X = obj.screenPosition.X - ((3f / (float)cameraDistance) + (106f / (float)cameraDistance) / 2);
                                pos.Y = obj.screenPosition.Y - ((2f / (float)cameraDistance));
                                Rectangle anotherRect = new Rectangle();
                                anotherRect.X = (int)(pos.X - (size.X * 1));
                                anotherRect.Y = (int)(pos.Y - (size.X * 0.5f));
                                anotherRect.Width = (int)size.X;
                                anotherRect.Height = (int)size.X;
                                // Drawn at once with its own Begin/End, before the queued bar
                                // layers are drawn at the end of Draw. Any bar piece that overlaps
                                // this icon covers it.
                                fleetBar.sprite.Begin();
                                fleetBar.sprite.Draw(fleetBar.texture, anotherRect,
                                    new Color(255, 255, 128, 255));
                                fleetBar.sprite.End();
                            }

                            // One buff icon is drawn if any buff has one of the listed type names.
                            // Several matching buffs still give a single icon.
                            if (obj.buffs.Count > 0)
                            {
                                bool onePass = false;
                                for (int i2 = 0; i2 < obj.buffs.Count; i2++)
                                {
                                    if (obj.buffs[i2].type == "doubleProjectiles" ||
                                        obj.buffs[i2].type == "XCannon" ||
                                        obj.buffs[i2].type == "homingMissile" ||
                                        obj.buffs[i2].type == "phasedShot" ||
                                        obj.buffs[i2].type == "explosiveShot" ||
                                        obj.buffs[i2].type == "fractureShot1")
                                    {
                                        onePass = true;
                                    }
                                }
                                if (onePass)
                                {
                                    cameraDistance = Vector3.Distance(obj.position, game.cameraPosition);
                                    if (cameraDistance == 0)
                                    {
                                        cameraDistance = 1;
                                    }
                                    cameraDistance /= 50000;
                                    cameraDistance /= (float)(3);
                                    size.X = 53f / (float)cameraDistance;
                                    size.Y = 12f / (float)cameraDistance;
                                    pos.X = obj.screenPosition.X - ((3f / (float)cameraDistance) + (106f / (float)cameraDistance) / 2);
                                    pos.Y = obj.screenPosition.Y - ((2f / (float)cameraDistance));
                                    Rectangle anotherRect = new Rectangle();
                                    // Centered on the object's screen X, one side length above the
                                    // border top. Its divisor of 3 makes it smaller than the fleet
                                    // star at the same distance.
                                    anotherRect.X = (int)(obj.screenPosition.X - (size.X * 0.5f));
                                    anotherRect.Y = (int)(pos.Y - (size.X * 1));
                                    anotherRect.Width = (int)size.X;
                                    anotherRect.Height = (int)size.X;
                                    specialBar.sprite.Begin();
                                    specialBar.sprite.Draw(specialBar.texture, anotherRect,
                                        new Color(200, 0, 255, 255));
                                    specialBar.sprite.End();
                                }

                            }

                            // The repair icon uses divisor 2 and a side of 106/cameraDistance. It
                            // sits 1.5 sides above the border's left corner. The gray level from
                            // repairIconFlash makes it pulse, and alpha stays at 1.
                            if (obj.repairing == true)
                            {
                                cameraDistance = Vector3.Distance(obj.position, game.cameraPosition);
                                if (cameraDistance == 0)
                                {
                                    cameraDistance = 1;
                                }
                                cameraDistance /= 50000;
                                cameraDistance /= (float)(2);
                                size.X = 106f / (float)cameraDistance;
                                size.Y = 12f / (float)cameraDistance;
                                pos.X = obj.screenPosition.X - ((3f / (float)cameraDistance) + (106f / (float)cameraDistance) / 2);
                                pos.Y = obj.screenPosition.Y - ((2f / (float)cameraDistance));
                                Rectangle anotherRect = new Rectangle();
                                anotherRect.X = (int)(pos.X);
                                anotherRect.Y = (int)(pos.Y - (size.X * 1.5f));
                                anotherRect.Width = (int)size.X;
                                anotherRect.Height = (int)size.X;
                                repairIcon.sprite.Begin();
                                repairIcon.sprite.Draw(repairIcon.texture, anotherRect,
                                    new Color(repairIconFlash, repairIconFlash, repairIconFlash, 1));
                                repairIcon.sprite.End();
                            }

                        }
                    }

                    // Ability Meter
                    if (obj.visible && (obj.superWeaponToldToFire == true && obj.abilityModuleChargeTimerMax > 0 && 
                                        obj.abilityModuleChargeTimer > 0))
                    {
                        // The charge meter does not depend on the health bar setting or flags. It
                        // needs a positive timer and maximum, and the object must be set to fire
                        // its super weapon.
                        cameraDistance = Vector3.Distance(obj.position, game.cameraPosition);
                        if (cameraDistance == 0)
                        {
                            cameraDistance = 1;
                        }
                        cameraDistance /= 50000;
                        cameraDistance /= (float)(obj.healthBarSize * 1);
                        size.Y = 200f / (float)cameraDistance;
                        size.X = 30f / (float)cameraDistance;
                        pos.X = obj.screenPosition.X - ((30f / (float)cameraDistance) / 2);
                        pos.Y = obj.screenPosition.Y - ((250f / (float)cameraDistance));
                        color = new Color(35, 35, 0);
                        rect = new Rectangle();
                        rect.X = (int)pos.X;
                        rect.Y = (int)pos.Y;
                        rect.Width = (int)size.X;
                        rect.Height = (int)size.Y;
                        SpriteData aSprite = new SpriteData();
                        aSprite.rectangle = rect;
                        aSprite.color = color;
                        abilityBarBackgroundList.Add(aSprite);
                        // The meter is a vertical 30 by 200 unit bar whose top is 250 units above
                        // the object. Its fill height is 200 units times (1 - timer/max), so the
                        // fill grows as the timer runs down.
                        size.Y = 200f / (float)cameraDistance * ((1 - (obj.abilityModuleChargeTimer / obj.abilityModuleChargeTimerMax)));
                        size.X = 30f / (float)cameraDistance;
                        pos.X = obj.screenPosition.X - ((30f / (float)cameraDistance) / 2);
                        pos.Y = obj.screenPosition.Y - ((250f / (float)cameraDistance));
                        // The fill's top moves down by the elapsed share so the fill rests on the
                        // background's bottom edge. At divisor 1 with half the timer left, the
                        // fill covers the lower 100 px, from 150 px to 50 px above the object.
                        pos.Y = pos.Y + ((200f / (float)cameraDistance) * ((obj.abilityModuleChargeTimer / obj.abilityModuleChargeTimerMax)));
                        color = Color.Yellow;
                        rect.X = (int)pos.X;
                        rect.Y = (int)pos.Y;
                        rect.Width = (int)size.X;
                        rect.Height = (int)size.Y;
                        aSprite = new SpriteData();
                        aSprite.rectangle = rect;
                        aSprite.color = color;
                        abilityBarList.Add(aSprite);
                    }

                    // Shield bars
                    if (obj.visible && (obj.maxShields > 0))
                    {
                        // The shield bar has only two modes that show it. Under the
                        // "Damaged/\nSelected" setting, no shield bar is drawn.
                        bool draw = false;
                        if (game.gameSettings.displayHealthbars == "Always")
                        {
                            draw = true;
                        }
                        else
                        {
                            if (game.gameSettings.displayHealthbars == "Selected" && obj.isSelected)
                            {
                                draw = true;
                            }
                        }
                        if (draw)
                        {
                            cameraDistance = Vector3.Distance(obj.position, game.cameraPosition);
                            if (cameraDistance == 0)
                            {
                                cameraDistance = 1;
                            }
                            cameraDistance /= 50000;
                            cameraDistance /= (float)(obj.healthBarSize * 1);
                            size.X = 106f / (float)cameraDistance;
                            size.Y = 12f / (float)cameraDistance;
                            pos.X = obj.screenPosition.X - ((3f / (float)cameraDistance) + (106f / (float)cameraDistance) / 2);
                            // The shield bar uses the same layout as the health bar, moved down 12
                            // units so it sits right under it.
                            pos.Y = obj.screenPosition.Y - ((2f / (float)cameraDistance)) + (12f / (float)cameraDistance);
                            rect = new Rectangle();
                            rect.X = (int)pos.X;
                            rect.Y = (int)pos.Y;
                            rect.Width = (int)size.X;
                            rect.Height = (int)size.Y;
                            SpriteData aSprite = new SpriteData();
                            aSprite.rectangle = rect;
                            aSprite.color = Color.White;
                            // The border and background go into the shared health lists. Only the
                            // turquoise fill uses a list of its own.
                            healthBarBorderList.Add(aSprite);
                            size.X = 100f / (float)cameraDistance * (obj.maxShields / obj.maxShields);
                            size.Y = 8f / (float)cameraDistance;
                            pos.X = obj.screenPosition.X - ((106f / (float)cameraDistance) / 2);
                            pos.Y = obj.screenPosition.Y + (12f / (float)cameraDistance);
                            color = new Color(25, 25, 25);
                            rect.X = (int)pos.X;
                            rect.Y = (int)pos.Y;
                            rect.Width = (int)size.X;
                            rect.Height = (int)size.Y;
                            aSprite = new SpriteData();
                            aSprite.rectangle = rect;
                            aSprite.color = color;
                            healthBarBackgroundList.Add(aSprite);
                            // The fill width is the full 100 units scaled by
                            // currentShields/maxShields.
                            size.X = 100f / (float)cameraDistance * (obj.currentShields / obj.maxShields);
                            size.Y = 8f / (float)cameraDistance;
                            pos.X = obj.screenPosition.X - ((106f / (float)cameraDistance) / 2);
                            pos.Y = obj.screenPosition.Y + (12f / (float)cameraDistance);
                            color = Color.Turquoise;
                            rect.X = (int)pos.X;
                            rect.Y = (int)pos.Y;
                            rect.Width = (int)size.X;
                            rect.Height = (int)size.Y;
                            aSprite = new SpriteData();
                            aSprite.rectangle = rect;
                            aSprite.color = color;
                            shieldsBarColorList.Add(aSprite);
                        }
                    }

                    // Energy bars
                    if (obj.visible && (obj.maxEnergy > 0))
                    {
                        bool draw = false;
                        // Energy bars follow their own displayEnergybars setting, with the same
                        // two modes as shields.
                        if (game.gameSettings.displayEnergybars == "Always")
                        {
                            draw = true;
                        }
                        else
                        {
                            if (game.gameSettings.displayEnergybars == "Selected" && obj.isSelected)
                            {
                                draw = true;
                            }
                        }
                        if (draw)
                        {
                            cameraDistance = Vector3.Distance(obj.position, game.cameraPosition);
                            if (cameraDistance == 0)
                            {
                                cameraDistance = 1;
                            }
                            cameraDistance /= 50000;
                            cameraDistance /= (float)(obj.healthBarSize * 1);
                            size.X = 106f / (float)cameraDistance;
                            size.Y = 12f / (float)cameraDistance;
                            pos.X = obj.screenPosition.X - ((3f / (float)cameraDistance) + (106f / (float)cameraDistance) / 2);
                            // The energy bar is moved down 24 units, one bar step below the shield
                            // bar's slot. It takes that slot whether or not a shield bar is shown.
                            pos.Y = obj.screenPosition.Y - ((2f / (float)cameraDistance)) + (24f / (float)cameraDistance);
                            rect = new Rectangle();
                            rect.X = (int)pos.X;
                            rect.Y = (int)pos.Y;
                            rect.Width = (int)size.X;
                            rect.Height = (int)size.Y;
                            SpriteData aSprite = new SpriteData();
                            aSprite.rectangle = rect;
                            aSprite.color = Color.White;
                            healthBarBorderList.Add(aSprite);
                            size.X = 100f / (float)cameraDistance * (obj.maxEnergy / obj.maxEnergy);
                            size.Y = 8f / (float)cameraDistance;
                            pos.X = obj.screenPosition.X - ((106f / (float)cameraDistance) / 2);
                            pos.Y = obj.screenPosition.Y + (24f / (float)cameraDistance);
                            color = new Color(25, 25, 25);
                            rect.X = (int)pos.X;
                            rect.Y = (int)pos.Y;
                            rect.Width = (int)size.X;
                            rect.Height = (int)size.Y;
                            aSprite = new SpriteData();
                            aSprite.rectangle = rect;
                            aSprite.color = color;
                            healthBarBackgroundList.Add(aSprite);
                            size.X = 100f / (float)cameraDistance * (obj.currentEnergy / obj.maxEnergy);
                            size.Y = 8f / (float)cameraDistance;
                            pos.X = obj.screenPosition.X - ((106f / (float)cameraDistance) / 2);
                            pos.Y = obj.screenPosition.Y + (24f / (float)cameraDistance);
                            color = Color.Magenta;
                            rect.X = (int)pos.X;
                            rect.Y = (int)pos.Y;
                            rect.Width = (int)size.X;
                            rect.Height = (int)size.Y;
                            aSprite = new SpriteData();
                            aSprite.rectangle = rect;
                            aSprite.color = color;
                            energyBarColorList.Add(aSprite);
                        }
                    }
                }
            }


            // Borders go first, so the backgrounds and fills drawn afterwards cover all but the
            // frame.
            healthBarBorder.sprite.Begin();
            for (int i = 0; i < healthBarBorderList.Count; i++)
            {
                healthBarBorder.sprite.Draw(healthBarBorder.texture, healthBarBorderList[i].rectangle, healthBarBorderList[i].color);
            }
            healthBarBorder.sprite.End();
            // Backgrounds are drawn in a batch of their own, before the fills, so every fill lands
            // on top of its dark background.
            healthBar.sprite.Begin();
            for (int i = 0; i < healthBarBackgroundList.Count; i++)
            {
                healthBar.sprite.Draw(healthBar.texture, healthBarBackgroundList[i].rectangle, healthBarBackgroundList[i].color);
            }
            healthBar.sprite.End();
            // Health fills use the same white texture as the backgrounds and get their color from
            // the tint.
            healthBar.sprite.Begin();        
            for (int i = 0; i < healthBarColorList.Count; i++)
            {
                healthBar.sprite.Draw(healthBar.texture, healthBarColorList[i].rectangle, healthBarColorList[i].color);
            }
            healthBar.sprite.End();
            shieldsBar.sprite.Begin();
            for (int i = 0; i < shieldsBarColorList.Count; i++)
            {
                shieldsBar.sprite.Draw(shieldsBar.texture, shieldsBarColorList[i].rectangle, shieldsBarColorList[i].color);
            }
            shieldsBar.sprite.End();
            energyBar.sprite.Begin();
            for (int i = 0; i < energyBarColorList.Count; i++)
            {
                energyBar.sprite.Draw(energyBar.texture, energyBarColorList[i].rectangle, energyBarColorList[i].color);
            }
            energyBar.sprite.End();
            // Veterancy squares are drawn after all bar fills, so they stay visible over any bar
            // they overlap.
            expBar.sprite.Begin();
            for (int i = 0; i < expBarList.Count; i++)
            {
                expBar.sprite.Draw(expBar.texture, expBarList[i].rectangle, expBarList[i].color);
            }
            expBar.sprite.End();

            // The meter background uses the white expBar texture tinted dark yellow.
            expBar.sprite.Begin();
            for (int i = 0; i < abilityBarBackgroundList.Count; i++)
            {
                expBar.sprite.Draw(expBar.texture, abilityBarBackgroundList[i].rectangle, abilityBarBackgroundList[i].color);
            }
            expBar.sprite.End();

            // Drawn last of all, so the yellow charge fill covers its background.
            expBar.sprite.Begin();
            for (int i = 0; i < abilityBarList.Count; i++)
            {
                expBar.sprite.Draw(expBar.texture, abilityBarList[i].rectangle, abilityBarList[i].color);
            }
            expBar.sprite.End();
        }
    }
}
