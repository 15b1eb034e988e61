/*
 * Draws a minimap overlay. Init loads nine textures into InterfaceSprite fields, each with its own
 * SpriteBatch. DrawMiniMap then works out a pixel rectangle from the parent, projects world X/Z
 * positions into it, and draws, in order: a four-corner frame, territory, asteroid density,
 * objects, trigger markers and ray fans, sub-grid outlines, platforms and path dots. The
 * SpriteData lists are rebuilt on every draw, and miniMapUnitData is reused for three separate
 * passes. GetReplacementColorC supplies the optional player/ally/enemy colour scheme, and the
 * blink fields carry a pulse value from one call to the next.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Minimap interface element. It overrides DrawMiniMap and shares positioning fields such as
    /// pixelOffset, pixelDimensions, percentOffset and controller with InterfaceObject, so the
    /// layout it computes lands in those inherited fields.
    /// </summary>
    public class MiniMap : InterfaceObject
    {
        /// <summary>
        /// Direction of the blink pulse: +1 while blinkTimer rises toward 1 and -1 while it falls
        /// toward 0. The end of DrawMiniMap flips it at each bound.
        /// </summary>
        public int blinkDirection = 1;
        /// <summary>
        /// Asteroid-density squares built during the current draw. The list is cleared before each
        /// rebuild, so nothing from the previous frame survives.
        /// </summary>
        public List<SpriteData> miniMapAsteroidData = new List<SpriteData>();
        /// <summary>
        /// Scratch list shared by three passes in DrawMiniMap: visible units, area-marker rings and
        /// path dots. It is cleared before each pass.
        /// </summary>
        public List<SpriteData> miniMapUnitData = new List<SpriteData>();
        /// <summary>
        /// Celestial-body blips. They are drawn with the planet texture, and only when the whole
        /// rectangle lies strictly inside the map area.
        /// </summary>
        public List<SpriteData> miniMapCBData = new List<SpriteData>();
        /// <summary>
        /// Fleet-portal blips. They are always 20 pixels square and are drawn with the portal
        /// texture, with no bounds check.
        /// </summary>
        public List<SpriteData> miniMapFleetPortalData = new List<SpriteData>();
        /// <summary>
        /// Tinted territory squares. They are filled only when the visible system is flagged as a
        /// solar system.
        /// </summary>
        public List<SpriteData> miniMapTerritoryData = new List<SpriteData>();
        /// <summary>
        /// Pulse value kept between 0 and 1. It scales the green default colour and the alpha of
        /// blinking area markers.
        /// </summary>
        public float blinkTimer;
        /// <summary>
        /// The nine InterfaceSprite fields below each get a texture and a dedicated SpriteBatch in
        /// Init. DrawMiniMap relies on those batches existing, so it must not run before Init.
        /// </summary>
        public InterfaceSprite playerUnit = new InterfaceSprite();
        public InterfaceSprite enemyUnit = new InterfaceSprite();
        public InterfaceSprite neutralUnit = new InterfaceSprite();
        public InterfaceSprite ringUnit = new InterfaceSprite();
        public InterfaceSprite planetUnit = new InterfaceSprite();
        public InterfaceSprite portalUnit = new InterfaceSprite();
        public InterfaceSprite asteroidSprite = new InterfaceSprite();
        public InterfaceSprite territorySprite = new InterfaceSprite();
        /// <summary>
        /// Holds the thin line texture. DrawMiniMap stretches and rotates it into frame edges,
        /// rays, sub-grid outlines and platform rectangles.
        /// </summary>
        public InterfaceSprite lineSprite = new InterfaceSprite();
        /// <summary>
        /// The four projected frame corners, in screen pixels, already shifted up and left by half
        /// the marker size. They are recomputed on every draw and joined by four DarkRed lines.
        /// </summary>
        Vector2 topLeft = new Vector2(0.0f, 0.0f);
        Vector2 topRight = new Vector2(0.0f, 0.0f);
        Vector2 bottomLeft = new Vector2(0.0f, 0.0f);
        Vector2 bottomRight = new Vector2(0.0f, 0.0f);

        /// <summary>
        /// Loads every minimap texture, creates one SpriteBatch per sprite on the supplied graphics
        /// device, and caches each texture's width and height. It then clears the asteroid and
        /// territory lists and only afterwards calls base.Init with the unchanged layout arguments.
        /// All sprites start hidden. The DrawMiniMap paths shown draw them directly through their
        /// batches without checking visible.
        /// </summary>
        public virtual void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            string str = null;
            this.asteroidSprite.visible = false;
            // The same five steps repeat for each sprite: hide, choose the content path, load the
            // Texture2D, create a SpriteBatch, and record the texture size. A new sprite should
            // follow this pattern.
            str = "T\\IT\\Map\\mapSquare";
            this.asteroidSprite.texture = content.Load<Texture2D>(str);
            this.asteroidSprite.sprite = new SpriteBatch(GraphicsDevice.GraphicsDevice);
            this.asteroidSprite.textureWidth = (int)this.asteroidSprite.texture.Width;
            this.asteroidSprite.textureHeight = (int)this.asteroidSprite.texture.Height;

            this.territorySprite.visible = false;
            str = "T\\IT\\Map\\territorySquare";
            this.territorySprite.texture = content.Load<Texture2D>(str);
            this.territorySprite.sprite = new SpriteBatch(GraphicsDevice.GraphicsDevice);
            this.territorySprite.textureWidth = (int)this.territorySprite.texture.Width;
            this.territorySprite.textureHeight = (int)this.territorySprite.texture.Height;

            this.playerUnit.visible = false;
            str = "T\\IT\\Map\\player";
            this.playerUnit.texture = content.Load<Texture2D>(str);
            this.playerUnit.sprite = new SpriteBatch(GraphicsDevice.GraphicsDevice);
            this.playerUnit.textureWidth = (int)this.playerUnit.texture.Width;
            this.playerUnit.textureHeight = (int)this.playerUnit.texture.Height;

            this.enemyUnit.visible = false;
            str = "T\\IT\\Map\\enemy";
            this.enemyUnit.texture = content.Load<Texture2D>(str);
            this.enemyUnit.sprite = new SpriteBatch(GraphicsDevice.GraphicsDevice);
            this.enemyUnit.textureWidth = (int)this.enemyUnit.texture.Width;
            this.enemyUnit.textureHeight = (int)this.enemyUnit.texture.Height;

            this.neutralUnit.visible = false;
            str = "T\\IT\\Map\\mapCircle";
            this.neutralUnit.texture = content.Load<Texture2D>(str);
            this.neutralUnit.sprite = new SpriteBatch(GraphicsDevice.GraphicsDevice);
            this.neutralUnit.textureWidth = (int)this.neutralUnit.texture.Width;
            this.neutralUnit.textureHeight = (int)this.neutralUnit.texture.Height;

            this.ringUnit.visible = false;
            str = "T\\IT\\Map\\mapRing";
            this.ringUnit.texture = content.Load<Texture2D>(str);
            this.ringUnit.sprite = new SpriteBatch(GraphicsDevice.GraphicsDevice);
            this.ringUnit.textureWidth = (int)this.ringUnit.texture.Width;
            this.ringUnit.textureHeight = (int)this.ringUnit.texture.Height;

            this.lineSprite.visible = false;
            str = "T\\IT\\Map\\line";
            this.lineSprite.texture = content.Load<Texture2D>(str);
            this.lineSprite.sprite = new SpriteBatch(GraphicsDevice.GraphicsDevice);
            this.lineSprite.textureWidth = (int)this.lineSprite.texture.Width;
            this.lineSprite.textureHeight = (int)this.lineSprite.texture.Height;

            this.planetUnit.visible = false;
            str = "T\\IT\\Map\\mapPlanet";
            this.planetUnit.texture = content.Load<Texture2D>(str);
            this.planetUnit.sprite = new SpriteBatch(GraphicsDevice.GraphicsDevice);
            this.planetUnit.textureWidth = (int)this.planetUnit.texture.Width;
            this.planetUnit.textureHeight = (int)this.planetUnit.texture.Height;

            this.portalUnit.visible = false;
            str = "T\\IT\\Map\\mapPortal";
            this.portalUnit.texture = content.Load<Texture2D>(str);
            this.portalUnit.sprite = new SpriteBatch(GraphicsDevice.GraphicsDevice);
            this.portalUnit.textureWidth = (int)this.portalUnit.texture.Width;
            this.portalUnit.textureHeight = (int)this.portalUnit.texture.Height;

            // Only these two lists are cleared here. The other SpriteData lists start empty from
            // their initialisers, and DrawMiniMap clears every list before refilling it anyway.
            this.miniMapAsteroidData.Clear();
            this.miniMapTerritoryData.Clear();
            // Positioning arguments pass straight through to the base class. The percent and pixel
            // layout it stores is overwritten by DrawMiniMap on every draw.
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);
        }

        /// <summary>
        /// Picks a display colour for a faction when colour replacement is on. The "neutral"
        /// faction always gets opaque grey (128,128,128). The "player" faction gets the colour
        /// named by colorReplacementPlayer. Any other faction gets colorReplacementAlly if it
        /// shares a non-zero team with some "player" faction, and colorReplacementEnemy otherwise.
        /// A setting string that matches none of the eight names leaves the result White.
        /// </summary>
        public Microsoft.Xna.Framework.Color GetReplacementColorC(Game1 game, PlayerData inPData)
        {
            Microsoft.Xna.Framework.Color tempColor = Microsoft.Xna.Framework.Color.White;
            // The neutral check returns first, so a neutral faction never reaches the ally or
            // enemy lookup, even if its team matches the player's team.
            if (inPData.factionName == "neutral")
            {
                return new Microsoft.Xna.Framework.Color(128, 128, 128, 255);
            }

            if (inPData.factionName == "player")
            {
                // The names map to XNA colours, with a few substitutions: "Orange" becomes
                // OrangeRed, "Purple" becomes Indigo and "Pink" becomes HotPink. DrawMiniMap later
                // lightens pure Blue and the Indigo value (75,0,130) when drawing blips.
                if (game.gameSettings.colorReplacementPlayer == "Red")
                {
                    tempColor = Microsoft.Xna.Framework.Color.Red;
                }
                else if (game.gameSettings.colorReplacementPlayer == "Blue")
                {
                    tempColor = Microsoft.Xna.Framework.Color.Blue;
                }
                else if (game.gameSettings.colorReplacementPlayer == "Yellow")
                {
                    tempColor = Microsoft.Xna.Framework.Color.Yellow;
                }
                else if (game.gameSettings.colorReplacementPlayer == "Green")
                {
                    tempColor = Microsoft.Xna.Framework.Color.Green;
                }
                else if (game.gameSettings.colorReplacementPlayer == "Orange")
                {
                    tempColor = Microsoft.Xna.Framework.Color.OrangeRed;
                }
                else if (game.gameSettings.colorReplacementPlayer == "Purple")
                {
                    tempColor = Microsoft.Xna.Framework.Color.Indigo;
                }
                else if (game.gameSettings.colorReplacementPlayer == "Cyan")
                {
                    tempColor = Microsoft.Xna.Framework.Color.Cyan;
                }
                else if (game.gameSettings.colorReplacementPlayer == "Pink")
                {
                    tempColor = Microsoft.Xna.Framework.Color.HotPink;
                }
            }
            else
            {
                // A faction counts as an ally only when some "player" faction has the same team
                // number and that number is not 0. Team 0 therefore always counts as enemy.
                // Example: the player is on team 2 and this faction is on team 2, so it is an
                // ally. On team 0, it is an enemy.
                bool foundAlly = false;
                for (int k = 0; k < game.level1.players.Count; k++)
                {
                    if (game.level1.players[k].factionName == "player" && game.level1.players[k].team == inPData.team && inPData.team != 0)
                    {
                        foundAlly = true;
                    }
                }

                // The ally and enemy chains use the same name-to-colour table as the player chain,
                // only reading a different setting.
                if (foundAlly)
                {
                    if (game.gameSettings.colorReplacementAlly == "Red")
                    {
                        tempColor = Microsoft.Xna.Framework.Color.Red;
                    }
                    else if (game.gameSettings.colorReplacementAlly == "Blue")
                    {
                        tempColor = Microsoft.Xna.Framework.Color.Blue;
                    }
                    else if (game.gameSettings.colorReplacementAlly == "Yellow")
                    {
                        tempColor = Microsoft.Xna.Framework.Color.Yellow;
                    }
                    else if (game.gameSettings.colorReplacementAlly == "Green")
                    {
                        tempColor = Microsoft.Xna.Framework.Color.Green;
                    }
                    else if (game.gameSettings.colorReplacementAlly == "Orange")
                    {
                        tempColor = Microsoft.Xna.Framework.Color.OrangeRed;
                    }
                    else if (game.gameSettings.colorReplacementAlly == "Purple")
                    {
                        tempColor = Microsoft.Xna.Framework.Color.Indigo;
                    }
                    else if (game.gameSettings.colorReplacementAlly == "Cyan")
                    {
                        tempColor = Microsoft.Xna.Framework.Color.Cyan;
                    }
                    else if (game.gameSettings.colorReplacementAlly == "Pink")
                    {
                        tempColor = Microsoft.Xna.Framework.Color.HotPink;
                    }
                }
                else
                {
                    if (game.gameSettings.colorReplacementEnemy == "Red")
                    {
                        tempColor = Microsoft.Xna.Framework.Color.Red;
                    }
                    else if (game.gameSettings.colorReplacementEnemy == "Blue")
                    {
                        tempColor = Microsoft.Xna.Framework.Color.Blue;
                    }
                    else if (game.gameSettings.colorReplacementEnemy == "Yellow")
                    {
                        tempColor = Microsoft.Xna.Framework.Color.Yellow;
                    }
                    else if (game.gameSettings.colorReplacementEnemy == "Green")
                    {
                        tempColor = Microsoft.Xna.Framework.Color.Green;
                    }
                    else if (game.gameSettings.colorReplacementEnemy == "Orange")
                    {
                        tempColor = Microsoft.Xna.Framework.Color.OrangeRed;
                    }
                    else if (game.gameSettings.colorReplacementEnemy == "Purple")
                    {
                        tempColor = Microsoft.Xna.Framework.Color.Indigo;
                    }
                    else if (game.gameSettings.colorReplacementEnemy == "Cyan")
                    {
                        tempColor = Microsoft.Xna.Framework.Color.Cyan;
                    }
                    else if (game.gameSettings.colorReplacementEnemy == "Pink")
                    {
                        tempColor = Microsoft.Xna.Framework.Color.HotPink;
                    }
                }
                
            }

            return tempColor;
        }

        /// <summary>
        /// Rebuilds and draws the whole minimap for the visible system. mW and mH are the world
        /// width and depth that map onto the map rectangle. A world point (x, z) is drawn at
        /// pixelOffset + pixelDimensions/2 - (x/mW, z/mH)*pixelDimensions, so positive world X goes
        /// left and positive Z goes up. Example: x = mW/2 lands on the left edge. Layers are issued
        /// in a fixed back-to-front order, each as its own Begin/End batch, and the blink pulse
        /// advances once at the end.
        /// </summary>
        public override void DrawMiniMap(Game1 game, int mW, int mH)
        {
            float posx = 10.0f;
            float posy = 10.0f;
            int blipSize = 4;

            // Both dimensions come from the system that FindSolarSystemWithIndex returns for
            // visibleSystem. They set only the aspect ratio, not the world-to-pixel scale, which
            // uses mW and mH.
            int mapGridWidth = controller.controllerGame.level1.solarSystems[controller.controllerGame.FindSolarSystemWithIndex(controller.controllerGame.level1.visibleSystem)].systemWidth;
            int mapGridLength = controller.controllerGame.level1.solarSystems[controller.controllerGame.FindSolarSystemWithIndex(controller.controllerGame.level1.visibleSystem)].systemLength;

            // The shorter side's ratio falls below 1 and the longer side's is clamped to 1.
            // Example: width 200000 and length 100000 give a width ratio of 2, clamped to 1, and a
            // length ratio of 0.5. The map then keeps its full width and half its height.
            float textureWidthHeightRatio = (float)mapGridWidth / (float)mapGridLength;
            float textureHeightWidthRatio = (float)mapGridLength / (float)mapGridWidth;
            if (textureWidthHeightRatio > 1.0f)
            {
                textureWidthHeightRatio = 1.0f;
            }

            if (textureHeightWidthRatio > 1.0f)
            {
                textureHeightWidthRatio = 1.0f;
            }

            float tempBaseHeight = 0.1f;
            float tempBaseWidth = 0.1f;
            float tempBaseSizeHeight = 0.8f;
            float tempBaseSizeWidth = 0.8f;

            // Fits a 90% square area to the screen aspect. The branch keeps 0.9 on the dimension
            // whose ratio is smaller and scales the other by screenHeight/screenWidth or
            // screenWidth/screenHeight.
            tempBaseSizeHeight = (0.9f) * (screenHeight / screenWidth);
            tempBaseSizeWidth = (0.9f) * (screenWidth / screenHeight);

            if (tempBaseSizeWidth > tempBaseSizeHeight)
            {
                tempBaseSizeHeight = (0.9f) * (screenHeight / screenWidth);
                tempBaseSizeWidth = 0.9f;
            }
            else
            {
                tempBaseSizeHeight = 0.9f;
                tempBaseSizeWidth = (0.9f) * screenWidth / screenHeight;
            }


            // The value computed into tempBaseSizeHeight becomes the horizontal percent size and
            // offset, and tempBaseSizeWidth becomes the vertical one. Each offset centres its
            // span: (1 - size) / 2.
            tempBaseWidth = (1 - tempBaseSizeHeight) / 2;
            tempBaseHeight = (1 - tempBaseSizeWidth) / 2;

            percentOffset.X = (float)tempBaseWidth;
            percentOffset.Y = (float)tempBaseHeight;
            percentDimensions.X = (float)tempBaseSizeHeight;
            percentDimensions.Y = (float)tempBaseSizeWidth;

            // The pixel rectangle actually used for drawing comes from the parent, not from the
            // percent values just stored. The percent values are only left on the object for other
            // code.
            pixelDimensions = GetParentPixelDimensions();
            pixelOffset = GetParentPixelOffset();



            // Stretches the parent width by 1.8, shifts left by 0.2125 of the stretched width and
            // moves down by 0.01 of it. Example: parent width 400 becomes 720, and the offset
            // moves 153 pixels left and 7.2 pixels down.
            pixelDimensions.X *= 1.8f;
            pixelOffset.X -=  pixelDimensions.X * 0.2125f;
            pixelOffset.Y += pixelDimensions.X * 0.01f;
            // Centres the aspect-corrected map. With a length ratio of 0.5 and height 600, the top
            // moves down (1 - 0.5) * 0.5 * 600 = 150 pixels before the height is halved to 300 on
            // the following lines.
            pixelOffset.X += (1 - textureWidthHeightRatio) * 0.5f * pixelDimensions.X;
            pixelOffset.Y += (1 - textureHeightWidthRatio) * 0.5f * pixelDimensions.Y;

            // From here on, pixelOffset and pixelDimensions describe the final map rectangle.
            // Every projection, clamp and bounds check below uses these values.
            pixelDimensions.X *= textureWidthHeightRatio;
            pixelDimensions.Y *= textureHeightWidthRatio;


            // These corners and the base sizes are inherited fields. They are published each draw
            // from the final rectangle.
            upperLeft.X = pixelOffset.X;
            upperLeft.Y = pixelOffset.Y;
            lowerRight.X = pixelOffset.X + pixelDimensions.X;
            lowerRight.Y = pixelOffset.Y + pixelDimensions.Y;

            baseWidth = 1;
            baseHeight = 1;

            // The marker's size becomes the blip size. Half of it is subtracted after projection,
            // so the stored corner is shifted up and left by that amount.
            blipSize = (int)game.markerBottomLeft.size;
            // Projects the marker into a pixel offset from the map centre, then clamps it to half
            // the map size on each axis. A marker far outside the world bounds therefore pins to
            // the map edge. Example: with dimX = 300, an offset of -500 becomes -150.
            posx = -game.markerBottomLeft.position.X / mW * pixelDimensions.X;
            posy = -game.markerBottomLeft.position.Z / mH * pixelDimensions.Y;
            if (posx < -pixelDimensions.X / 2)
            {
                posx = -pixelDimensions.X / 2;
            }
            if (posy < -pixelDimensions.Y / 2)
            {
                posy = -pixelDimensions.Y / 2;
            }
            if (posx > pixelDimensions.X / 2)
            {
                posx = pixelDimensions.X / 2;
            }
            if (posy > pixelDimensions.Y / 2)
            {
                posy = pixelDimensions.Y / 2;
            }
            // The offset becomes absolute screen pixels by adding the map's top-left corner and
            // half its size.
            posx += pixelOffset.X + pixelDimensions.X / 2;
            posy += pixelOffset.Y + pixelDimensions.Y / 2;
            posx -= blipSize / 2;
            posy -= blipSize / 2;
            bottomLeft = new Vector2(posx, posy);

            // The remaining three corners go through the identical project, clamp, centre and
            // shift steps with their own marker.
            blipSize = (int)game.markerBottomRight.size;
            posx = -game.markerBottomRight.position.X / mW * pixelDimensions.X;
            posy = -game.markerBottomRight.position.Z / mH * pixelDimensions.Y;
            if (posx < -pixelDimensions.X / 2)
            {
                posx = -pixelDimensions.X / 2;
            }
            if (posy < -pixelDimensions.Y / 2)
            {
                posy = -pixelDimensions.Y / 2;
            }
            if (posx > pixelDimensions.X / 2)
            {
                posx = pixelDimensions.X / 2;
            }
            if (posy > pixelDimensions.Y / 2)
            {
                posy = pixelDimensions.Y / 2;
            }
            posx += pixelOffset.X + pixelDimensions.X / 2;
            posy += pixelOffset.Y + pixelDimensions.Y / 2;
            posx -= blipSize / 2;
            posy -= blipSize / 2;
            bottomRight = new Vector2(posx, posy);

            blipSize = (int)game.markerTopLeft.size;
            posx = -game.markerTopLeft.position.X / mW * pixelDimensions.X;
            posy = -game.markerTopLeft.position.Z / mH * pixelDimensions.Y;
            if (posx < -pixelDimensions.X / 2)
            {
                posx = -pixelDimensions.X / 2;
            }
            if (posy < -pixelDimensions.Y / 2)
            {
                posy = -pixelDimensions.Y / 2;
            }
            if (posx > pixelDimensions.X / 2)
            {
                posx = pixelDimensions.X / 2;
            }
            if (posy > pixelDimensions.Y / 2)
            {
                posy = pixelDimensions.Y / 2;
            }
            posx += pixelOffset.X + pixelDimensions.X / 2;
            posy += pixelOffset.Y + pixelDimensions.Y / 2;
            posx -= blipSize / 2;
            posy -= blipSize / 2;
            topLeft = new Vector2(posx, posy);

            blipSize = (int)game.markerTopRight.size;
            posx = -game.markerTopRight.position.X / mW * pixelDimensions.X;
            posy = -game.markerTopRight.position.Z / mH * pixelDimensions.Y;
            if (posx < -pixelDimensions.X / 2)
            {
                posx = -pixelDimensions.X / 2;
            }
            if (posy < -pixelDimensions.Y / 2)
            {
                posy = -pixelDimensions.Y / 2;
            }
            if (posx > pixelDimensions.X / 2)
            {
                posx = pixelDimensions.X / 2;
            }
            if (posy > pixelDimensions.Y / 2)
            {
                posy = pixelDimensions.Y / 2;
            }
            posx += pixelOffset.X + pixelDimensions.X / 2;
            posy += pixelOffset.Y + pixelDimensions.Y / 2;
            posx -= blipSize / 2;
            posy -= blipSize / 2;
            topRight = new Vector2(posx, posy);



            // Each frame edge is the line texture stretched into a rectangle 2 pixels tall. Its
            // length is the corner distance and its angle is Atan2 of the corner difference.
            // SpriteBatch rotates it about its top-left origin, so the line starts exactly at the
            // first corner.
            blipSize = 2;
            posx = topLeft.X;
            posy = topLeft.Y;
            // Top edge runs from topLeft to topRight. Example: corners (10,10) and (110,10) give
            // rotation 0 and a 100-pixel line.
            float rotation = (float)Math.Atan2((double)(topRight.Y - topLeft.Y), (double)(topRight.X - topLeft.X));
            lineSprite.sprite.Begin();
            lineSprite.sprite.Draw(lineSprite.texture, new Rectangle((int)posx, (int)posy, (int)(Vector2.Distance(topLeft, topRight)), blipSize), null, Color.DarkRed, rotation, new Vector2(0.0f, 0.0f), SpriteEffects.None, 0.0f);
            lineSprite.sprite.End();

            // Bottom edge runs from bottomLeft to bottomRight.
            posx = bottomLeft.X;
            posy = bottomLeft.Y;
            rotation = (float)Math.Atan2((double)(bottomRight.Y - bottomLeft.Y), (double)(bottomRight.X - bottomLeft.X));
            lineSprite.sprite.Begin();
            lineSprite.sprite.Draw(lineSprite.texture, new Rectangle((int)posx, (int)posy, (int)(Vector2.Distance(bottomLeft, bottomRight)), blipSize), null, Color.DarkRed, rotation, new Vector2(0.0f, 0.0f), SpriteEffects.None, 0.0f);
            lineSprite.sprite.End();


            // Left edge runs from topLeft down to bottomLeft. For a vertical drop the rotation is
            // π/2.
            posx = topLeft.X;
            posy = topLeft.Y;
            rotation = (float)Math.Atan2((double)(bottomLeft.Y - topLeft.Y), (double)(bottomLeft.X - topLeft.X));
            lineSprite.sprite.Begin();
            lineSprite.sprite.Draw(lineSprite.texture, new Rectangle((int)posx, (int)posy, (int)(Vector2.Distance(topLeft, bottomLeft)), blipSize), null, Color.DarkRed, rotation, new Vector2(0.0f, 0.0f), SpriteEffects.None, 0.0f);
            lineSprite.sprite.End();

            // Right edge starts at topRight and points toward bottomRight. Its length is the same
            // distance measured in either order.
            posx = topRight.X;
            posy = topRight.Y;
            rotation = (float)Math.Atan2((double)(bottomRight.Y - topRight.Y), (double)(bottomRight.X - topRight.X));
            lineSprite.sprite.Begin();
            lineSprite.sprite.Draw(lineSprite.texture, new Rectangle((int)posx, (int)posy, (int)(Vector2.Distance(bottomRight, topRight)), blipSize), null, Color.DarkRed, rotation, new Vector2(0.0f, 0.0f), SpriteEffects.None, 0.0f);
            lineSprite.sprite.End();

 

            // Finds the visible system by systemID. If several systems match, the index of the
            // last match wins, while isSolar becomes true if any match is flagged. -1 means no
            // match, and every block that indexes solarSystems below checks it.
            bool isSolar = false;
            int solarIndex = -1;
            for (int s = 0; s < game.level1.solarSystems.Count; s++)
            {
                if (game.level1.solarSystems[s].systemID == game.level1.visibleSystem)
                {
                    solarIndex = s;
                    if (game.level1.solarSystems[s].isSolarSystem)
                    {
                        isSolar = true;
                    }
                }
            }




            // Territory squares are rebuilt every draw. They are filled only for solar systems,
            // from every player's territory list.
            miniMapTerritoryData.Clear();
            if (solarIndex != -1)
            {
                if (isSolar)
                {
                    for (int k = 0; k < game.level1.players.Count; k++)
                    {
                        for (int i = 0; i < game.level1.players[k].territory.Count; i++)
                        {
                            posx = -game.level1.players[k].territory[i].position.X / mW * pixelDimensions.X + pixelOffset.X + pixelDimensions.X / 2;
                            posy = -game.level1.players[k].territory[i].position.Z / mH * pixelDimensions.Y + pixelOffset.Y + pixelDimensions.Y / 2;

                            // Each territory colour is the owner's colour averaged with white at
                            // alpha 32. Example: the owner's R value 0 becomes (255 + 0) / 2 =
                            // 127.
                            Color drawColor = new Color(((int)255 + (int)game.level1.players[k].color.R) / 2, ((int)255 + (int)game.level1.players[k].color.G) / 2, ((int)255 + (int)game.level1.players[k].color.B) / 2, 32);

                            // Size is the map width divided by how many territory widths fit
                            // across the system, then doubled. Example: system width 100000 and
                            // territory width 10000 give dimX / 10 * 2, so a fifth of the map.
                            float sizeX = (pixelDimensions.X / (game.level1.solarSystems[solarIndex].systemWidth / game.level1.players[k].territory[i].width));
                            float sizeY = (pixelDimensions.Y / (game.level1.solarSystems[solarIndex].systemLength / game.level1.players[k].territory[i].length));

                            sizeX *= 2;
                            sizeY *= 2;

                            // Position is the projected centre, moved back by half the size so the
                            // square is centred on it.
                            posx -= sizeX / 2;
                            posy -= sizeY / 2;

                            miniMapTerritoryData.Add(new SpriteData());
                            miniMapTerritoryData[miniMapTerritoryData.Count - 1].rectangle = new Rectangle((int)(posx), (int)(posy), (int)sizeX, (int)sizeY);
                            miniMapTerritoryData[miniMapTerritoryData.Count - 1].color = drawColor;
                        }
                    }

                    // All territory squares go out in one batch before the asteroid layer, so
                    // asteroids and objects draw over them.
                    territorySprite.sprite.Begin();
                    for (int i = 0; i < miniMapTerritoryData.Count; i++)
                    {
                        territorySprite.sprite.Draw(territorySprite.texture, miniMapTerritoryData[i].rectangle, miniMapTerritoryData[i].color);
                    }
                    territorySprite.sprite.End();
                }
            }






            // Builds the asteroid-density layer from the visible system's grid containers. Each
            // container caches a quadtree query in asteroidList with totalCount and scrapCount.
            // The query runs on first use, and later only when the container is visible to the
            // player and its refresh timer has run out.
            miniMapAsteroidData.Clear();
            if (solarIndex != -1)
            {
                for (int k = 0; k < game.level1.solarSystems[solarIndex].objectGrid.objectContainers.Count; k++)
                {
                    // The refresh block runs when the container is visible to the player or has no
                    // cached list yet. A hidden container with a cached list keeps its last counts
                    // unchanged.
                    bool boundingBoxSkipAsteroids = false;
                    if (game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].visibleToPlayer)
                    {
                        boundingBoxSkipAsteroids = true;
                    }
                    
                    if (boundingBoxSkipAsteroids || game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].asteroidList == null)
                    {
                        BoundingBox boundingBox = new BoundingBox();
                        // The query box spans the container's width and length and ±1,000,000 on
                        // Y, so objects at any height in its footprint are counted.
                        boundingBox.Min = game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].position - new Vector3(game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].width / 2, 1000000.0f, game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].length / 2);
                        boundingBox.Max = game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].position + new Vector3(game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].width / 2, 1000000.0f, game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].length / 2);
                        if (game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].asteroidList == null)
                        {
                            game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].asteroidList = new List<GameObject>();
                            // The first query replaces the empty list just assigned. totalCount
                            // and scrapCount are then taken from the result, counting objects
                            // whose typeOfObject is "scrap".
                            game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].asteroidList = game.level1.solarSystems[solarIndex].objectQuadTree.QueryRange(boundingBox);
                            game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].totalCount = game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].asteroidList.Count;

                            game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].scrapCount = 0;
                            for (int l = 0; l < game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].asteroidList.Count; l++)
                            {
                                if (game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].asteroidList[l].typeOfObject == "scrap")
                                {
                                    game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].scrapCount++;
                                }
                            }
                        }
                        else
                        {
                            // The timer counts DrawMiniMap calls, not elapsed time. It advances
                            // only while this block runs, meaning while the container is visible.
                            if (game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].asteroidUpdateTimer > game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].asteroidUpdateTimerMax)
                            {
                                if (game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].visibleToPlayer)
                                {
                                    // A fresh Random is seeded from game.RandomSeed on each
                                    // refresh. The next interval is 120 to 239 calls, because
                                    // Random.Next excludes its upper bound.
                                    Random rand = new Random(game.RandomSeed());
                                    game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].asteroidUpdateTimer = 0;
                                    game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].asteroidUpdateTimerMax = rand.Next(120, 240);

                                    // A container whose previous query found nothing waits twice
                                    // as long. Example: a roll of 150 becomes 300 calls.
                                    if (game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].asteroidList.Count == 0)
                                    {
                                        game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].asteroidUpdateTimerMax *= 2;
                                    }

                                    // Requeries with the same box and recounts totals and scrap
                                    // from the new list.
                                    game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].asteroidList.Clear();
                                    game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].asteroidList = game.level1.solarSystems[solarIndex].objectQuadTree.QueryRange(boundingBox);
                                    game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].totalCount = game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].asteroidList.Count;

                                    game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].scrapCount = 0;
                                    for (int l = 0; l < game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].asteroidList.Count; l++)
                                    {
                                        if (game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].asteroidList[l].typeOfObject == "scrap")
                                        {
                                            game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].scrapCount++;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].asteroidUpdateTimer++;
                            }
                        }
                    }

                    // Empty containers add no square. Non-empty ones also copy their counts into
                    // parentQGrid.
                    if (game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].asteroidList.Count > 0)
                    {
                        float scrap = game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].scrapCount;
                        float asteroids = game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].totalCount;
                        game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].parentQGrid.totalCount = asteroids;
                        game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].parentQGrid.scrapCount = scrap;
                        // Brightness grows with content: 16 plus half the asteroid count plus
                        // twice the scrap count, capped at 255. Example: 100 objects with 10 scrap
                        // give 16 + 50 + 20 = 86.
                        float resRed = 16 + asteroids * 0.5f + scrap * 2;
                        float resGreen = 16 + asteroids * 0.5f + scrap * 2;
                        float resBlue = 16 + asteroids * 0.5f + scrap * 2;
                        float resAlpha = 16 + asteroids * 0.5f + scrap * 2;
                        if (resRed > 255)
                        {
                            resRed = 255;
                        }
                        if (resGreen > 255)
                        {
                            resGreen = 255;
                        }
                        if (resBlue > 255)
                        {
                            resBlue = 255;
                        }
                        if (resAlpha > 255)
                        {
                            resAlpha = 255;
                        }

                        // Scrap lowers the green and blue values. Continuing the example, green
                        // becomes 86 * (100 - 10/16) / 100 ≈ 85.5 and blue becomes 86 * (100 -
                        // 10/4) / 100 ≈ 83.9.
                        if (asteroids > 0)
                        {
                            resGreen *= ((asteroids - scrap / 16.0f) / asteroids);
                            resBlue *= ((asteroids - scrap / 4.0f) / asteroids);
                        }

                        // The reduced resGreen goes into the red channel and resRed into the green
                        // one, with alpha at 75%. Example: (85, 86, 83, 64). Scrap-heavy cells
                        // therefore lean toward green and yellow.
                        Color drawColor = new Color((int)resGreen, (int)resRed, (int)resBlue, (int)(resAlpha * 0.75f));
                        posx = -game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].position.X / mW * pixelDimensions.X + pixelOffset.X + pixelDimensions.X / 2;
                        posy = -game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].position.Z / mH * pixelDimensions.Y + pixelOffset.Y + pixelDimensions.Y / 2;

                        // Square size uses the same fraction-of-system-times-two rule as
                        // territory, based on the container's width and length.
                        float sizeX = (pixelDimensions.X / (game.level1.solarSystems[solarIndex].systemWidth / game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].width));
                        float sizeY = (pixelDimensions.Y / (game.level1.solarSystems[solarIndex].systemLength / game.level1.solarSystems[solarIndex].objectGrid.objectContainers[k].length));
                        sizeX *= 2;
                        sizeY *= 2;

                        posx -= sizeX / 2;
                        posy -= sizeY / 2;

                        miniMapAsteroidData.Add(new SpriteData());
                        miniMapAsteroidData[miniMapAsteroidData.Count - 1].rectangle = new Rectangle((int)(posx), (int)(posy), (int)sizeX, (int)sizeY);
                        miniMapAsteroidData[miniMapAsteroidData.Count - 1].color = drawColor;
                    }
                }

                // Asteroid squares draw in one batch. This happens only when a visible system was
                // found, because the batch sits inside the solarIndex check.
                asteroidSprite.sprite.Begin();
                for (int i = 0; i < miniMapAsteroidData.Count; i++)
                {
                    asteroidSprite.sprite.Draw(asteroidSprite.texture, miniMapAsteroidData[i].rectangle, miniMapAsteroidData[i].color);
                }
                asteroidSprite.sprite.End();



                
            }







            // Sorts every active object in the visible system into one of three lists: portals,
            // celestial bodies, or other objects visible to the player. The branch order matters:
            // "fleetPortal" is tested first, then isCelestialBody, then visibleToPlayer. Objects
            // whose owner has no PlayerData are skipped in all three branches.
            miniMapUnitData.Clear();
            miniMapFleetPortalData.Clear();
            miniMapCBData.Clear();
            for (int k = 0; k < game.ActiveObjects.Count; k++)
            {
                if (game.ActiveObjects[k].currentSystem.systemID == game.level1.visibleSystem)
                {
                    blipSize = (int)(game.ActiveObjects[k].modelRadius / 1000);

                    if (game.ActiveObjects[k].typeOfObject == "fleetPortal")
                    {
                        // Portals ignore their model size and always use a 20-pixel blip.
                        blipSize = 20;
                        posx = -game.ActiveObjects[k].position.X / mW * pixelDimensions.X + pixelOffset.X + pixelDimensions.X / 2;
                        posy = -game.ActiveObjects[k].position.Z / mH * pixelDimensions.Y + pixelOffset.Y + pixelDimensions.Y / 2;

                        Color drawColor = Microsoft.Xna.Framework.Color.White;
                        if (game.ActiveObjects[k].isCelestialBody)
                        {
                            drawColor = Color.Gray;
                        }

                        PlayerData tempData = new PlayerData();
                        // The blip colour starts as the owner's colour and is replaced by
                        // GetReplacementColorC when the colorReplacement setting is exactly "On".
                        tempData = controller.controllerGame.level1.getPlayerData(game.ActiveObjects[k].owner);
                        if (tempData != null)
                        {
                            int sizeX = blipSize;
                            int sizeY = blipSize;
                            posx -= sizeX / 2;
                            posy -= sizeY / 2;

                            miniMapFleetPortalData.Add(new SpriteData());
                            miniMapFleetPortalData[miniMapFleetPortalData.Count - 1].rectangle = new Rectangle((int)(posx), (int)(posy), sizeX, sizeY);
                            miniMapFleetPortalData[miniMapFleetPortalData.Count - 1].color = tempData.color;
                            if (game.gameSettings.colorReplacement == "On")
                            {
                                miniMapFleetPortalData[miniMapFleetPortalData.Count - 1].color = GetReplacementColorC(game, tempData);
                            }

                            // Pure blue becomes (50,50,255) and the Indigo value (75,0,130)
                            // becomes (125,50,180). This applies whether the colour came from the
                            // owner or from replacement.
                            if (miniMapFleetPortalData[miniMapFleetPortalData.Count - 1].color == new Color(0, 0, 255))
                            {
                                miniMapFleetPortalData[miniMapFleetPortalData.Count - 1].color = new Color(50, 50, 255);
                            }
                            if (miniMapFleetPortalData[miniMapFleetPortalData.Count - 1].color == new Color(75, 0, 130))
                            {
                                miniMapFleetPortalData[miniMapFleetPortalData.Count - 1].color = new Color(125, 50, 180);
                            }

                             // A "sun" object always ends up pale yellow (255,255,160), overriding
                             // any owner or replacement colour.
                             if (game.ActiveObjects[k].typeOfObject == "sun")
                            {
                                miniMapFleetPortalData[miniMapFleetPortalData.Count - 1].color = new Color(255, 255, 160);
                            }
                        }
                    }
                    else if (game.ActiveObjects[k].isCelestialBody)
                    {
                        if (game.ActiveObjects[k].isCelestialBody)
                        {
                            // Celestial blips scale with radius relative to the average of mW and
                            // mH. Example: mW = mH = 400000 gives a divisor of 1000, so radius
                            // 5000 gives 5 pixels. A moon is doubled to 10.
                            float mapSize = (float)(mW + mH);
                            mapSize /= 2;
                            blipSize = (int)(game.ActiveObjects[k].modelRadius / (mapSize / 400));

                            if (game.ActiveObjects[k].typeOfObject == "moon")
                            {
                                blipSize *= 2;
                            }
                        }
                        else
                        {
                            blipSize = (int)(5 * game.ActiveObjects[k].healthBarSize);
                        }
                        // Projection and centring match the other layers. The rectangle may extend
                        // past the map; the draw loop further down filters such entries out.
                        posx = -game.ActiveObjects[k].position.X / mW * pixelDimensions.X + pixelOffset.X + pixelDimensions.X / 2;
                        posy = -game.ActiveObjects[k].position.Z / mH * pixelDimensions.Y + pixelOffset.Y + pixelDimensions.Y / 2;

                        Color drawColor = Microsoft.Xna.Framework.Color.White;
                        if (game.ActiveObjects[k].isCelestialBody)
                        {
                            drawColor = Color.Gray;
                        }

                        PlayerData tempData = new PlayerData();
                        tempData = controller.controllerGame.level1.getPlayerData(game.ActiveObjects[k].owner);
                        if (tempData != null)
                        {
                            int sizeX = blipSize;
                            int sizeY = blipSize;
                            posx -= sizeX / 2;
                            posy -= sizeY / 2;

                            miniMapCBData.Add(new SpriteData());
                            miniMapCBData[miniMapCBData.Count - 1].rectangle = new Rectangle((int)(posx), (int)(posy), sizeX, sizeY);
                            miniMapCBData[miniMapCBData.Count - 1].color = tempData.color;
                            if (game.gameSettings.colorReplacement == "On")
                            {
                                miniMapCBData[miniMapCBData.Count - 1].color = GetReplacementColorC(game, tempData);
                            }

                            if (miniMapCBData[miniMapCBData.Count - 1].color == new Color(0, 0, 255))
                            {
                                miniMapCBData[miniMapCBData.Count - 1].color = new Color(50, 50, 255);
                            }
                            if (miniMapCBData[miniMapCBData.Count - 1].color == new Color(75, 0, 130))
                            {
                                miniMapCBData[miniMapCBData.Count - 1].color = new Color(125, 50, 180);
                            }

                            if (game.ActiveObjects[k].typeOfObject == "sun")
                            {
                                miniMapCBData[miniMapCBData.Count - 1].color = new Color(255, 255, 160);
                            }
                        }
                    }
                    else if (game.ActiveObjects[k].visibleToPlayer)
                    {
                        if (game.ActiveObjects[k].isCelestialBody)
                        {
                            float mapSize = (float)(mW + mH);
                            mapSize /= 2;
                            blipSize = (int)(game.ActiveObjects[k].modelRadius / (mapSize / 400));

                            if (game.ActiveObjects[k].typeOfObject == "moon")
                            {
                                blipSize *= 2;
                            }
                        }
                        else
                        {
                            blipSize = (int)(5 * game.ActiveObjects[k].healthBarSize);
                        }
                        posx = -game.ActiveObjects[k].position.X / mW * pixelDimensions.X + pixelOffset.X + pixelDimensions.X / 2;
                        posy = -game.ActiveObjects[k].position.Z / mH * pixelDimensions.Y + pixelOffset.Y + pixelDimensions.Y / 2;

                        Color drawColor = Microsoft.Xna.Framework.Color.White;
                        if (game.ActiveObjects[k].isCelestialBody)
                        {
                            drawColor = Color.Gray;
                        }

                        PlayerData tempData = new PlayerData();
                        tempData = controller.controllerGame.level1.getPlayerData(game.ActiveObjects[k].owner);
                        if (tempData != null)
                        {
                            int sizeX = blipSize;
                            int sizeY = blipSize;
                            posx -= sizeX / 2;
                            posy -= sizeY / 2;

                            miniMapUnitData.Add(new SpriteData());
                            miniMapUnitData[miniMapUnitData.Count - 1].rectangle = new Rectangle((int)(posx), (int)(posy), sizeX, sizeY);
                            miniMapUnitData[miniMapUnitData.Count - 1].color = tempData.color;
                            if (game.gameSettings.colorReplacement == "On")
                            {
                                miniMapUnitData[miniMapUnitData.Count - 1].color = GetReplacementColorC(game, tempData);
                            }

                            if (miniMapUnitData[miniMapUnitData.Count - 1].color == new Color(0, 0, 255))
                            {
                                miniMapUnitData[miniMapUnitData.Count - 1].color = new Color(50, 50, 255);
                            }
                            if (miniMapUnitData[miniMapUnitData.Count - 1].color == new Color(75, 0, 130))
                            {
                                miniMapUnitData[miniMapUnitData.Count - 1].color = new Color(125, 50, 180);
                            }

                             if (game.ActiveObjects[k].typeOfObject == "sun")
                            {
                                miniMapUnitData[miniMapUnitData.Count - 1].color = new Color(255, 255, 160);
                            }
                        }
                    }
                }
            }

            // Celestial bodies draw first among the object layers. Any rectangle touching or
            // crossing the map border is dropped entirely rather than clipped.
            planetUnit.sprite.Begin();
            for (int i = 0; i < miniMapCBData.Count; i++)
            {
                if (miniMapCBData[i].rectangle.Left > pixelOffset.X && miniMapCBData[i].rectangle.Right < pixelOffset.X + pixelDimensions.X && miniMapCBData[i].rectangle.Top > pixelOffset.Y && miniMapCBData[i].rectangle.Bottom < pixelOffset.Y + pixelDimensions.Y)
                {
                    planetUnit.sprite.Draw(planetUnit.texture, miniMapCBData[i].rectangle, miniMapCBData[i].color);
                }
            }
            planetUnit.sprite.End();

            // Portals draw over celestial bodies, with no bounds check.
            portalUnit.sprite.Begin();
            for (int i = 0; i < miniMapFleetPortalData.Count; i++)
            {
                portalUnit.sprite.Draw(portalUnit.texture, miniMapFleetPortalData[i].rectangle, miniMapFleetPortalData[i].color);
            }
            portalUnit.sprite.End();

            // Visible units draw last of the three with the mapCircle texture. The list is cleared
            // immediately afterwards so the area-marker pass can reuse it.
            neutralUnit.sprite.Begin();
            for (int i = 0; i < miniMapUnitData.Count; i++)
            {
                neutralUnit.sprite.Draw(neutralUnit.texture, miniMapUnitData[i].rectangle, miniMapUnitData[i].color);
            }
            neutralUnit.sprite.End();
            miniMapUnitData.Clear();

            // Only triggers that are satisfied, not finished and in state "executing" contribute
            // area markers and minimap lines.
            for (int k = 0; k < game.level1.triggers.Count; k++)
            {
                if (game.level1.triggers[k].satisfied)
                {
                    if (game.level1.triggers[k].finished == false)
                    {
                        if (game.level1.triggers[k].triggerState == "executing")
                        {
                            for (int l = 0; l < game.level1.triggers[k].results.Count; l++)
                            {
                                if (game.level1.triggers[k].results[l].type == "displayAreaMarker")
                                {
                                    // The result is cast according to its type string. A result
                                    // whose type does not match its class would throw an
                                    // InvalidCastException here.
                                    TriggerResultDisplayAreaMarker tempTrigger = (TriggerResultDisplayAreaMarker)game.level1.triggers[k].results[l];

                                    // Markers are resolved by ID. An ID that FindMarkerWithIndex
                                    // cannot find (-1) adds nothing. The ring is a tenth of the
                                    // marker size, so size 200 gives a 20-pixel ring.
                                    int mInd = game.FindMarkerWithIndex(tempTrigger.markerID);
                                    if (mInd != -1)
                                    {
                                        blipSize = (int)(game.ActiveMarkers[mInd].size / 10);

                                        posx = -game.ActiveMarkers[mInd].position.X / mW * pixelDimensions.X + pixelOffset.X + pixelDimensions.X / 2;
                                        posy = -game.ActiveMarkers[mInd].position.Z / mH * pixelDimensions.Y + pixelOffset.Y + pixelDimensions.Y / 2;

                                        // The default colour is green whose intensity and alpha
                                        // both follow blinkTimer. It is kept only when the owner
                                        // has no PlayerData.
                                        Microsoft.Xna.Framework.Color tempColor = new Color(0.0f, blinkTimer, 0.0f, blinkTimer);

                                        PlayerData tempData = new PlayerData();
                                        tempData = game.level1.getPlayerData(game.ActiveMarkers[mInd].owner);
                                        if (tempData != null)
                                        {
                                            // A non-neutral owner with PlayerData uses that
                                            // player's colour. A "neutral" owner uses the marker's
                                            // own colour scaled down by 255, forced to full alpha,
                                            // then multiplied by minimapAlpla.
                                            if (game.ActiveMarkers[mInd].owner != "neutral")
                                            {
                                                tempColor = new Microsoft.Xna.Framework.Color((int)tempData.color.R, (int)tempData.color.G, (int)tempData.color.B, (int)tempData.color.A);
                                            }
                                            else
                                            {
                                                tempColor = new Microsoft.Xna.Framework.Color((game.ActiveMarkers[mInd].color / 255));
                                                tempColor.A = 255;
                                                tempColor = tempColor * game.ActiveMarkers[mInd].minimapAlpla;
                                            }
                                        }
                                        // Blinking markers are additionally multiplied by
                                        // blinkTimer, so they fade to invisible at 0 and reach
                                        // full strength at 1.
                                        if (game.ActiveMarkers[mInd].markerBlinks)
                                        {
                                            tempColor = tempColor * blinkTimer;
                                        }

                                        int sizeX = blipSize;
                                        int sizeY = blipSize;
                                        posx -= sizeX / 2;
                                        posy -= sizeY / 2;

                                        // Ring entries wait in miniMapUnitData and are drawn
                                        // later, after all triggers are processed, using the ring
                                        // texture.
                                        miniMapUnitData.Add(new SpriteData());
                                        miniMapUnitData[miniMapUnitData.Count - 1].rectangle = new Rectangle((int)(posx), (int)(posy), sizeX, sizeY);
                                        miniMapUnitData[miniMapUnitData.Count - 1].color = tempColor;


                                    }
                                }
                                else if (game.level1.triggers[k].results[l].type == "drawMiniMapLine")
                                {
                                    TriggerResultDrawMiniMapLine tempTrigger = (TriggerResultDrawMiniMapLine)game.level1.triggers[k].results[l];

                                    Microsoft.Xna.Framework.Vector2 origin = new Microsoft.Xna.Framework.Vector2(0.0f, 0.0f);
                                    float rads = 0.0f;
                                    float radsTo = 0.0f;
                                    int numRays = 15;

                                    for (int i = 0; i < tempTrigger.finalRays.Count; i++)
                                    {
                                        blipSize = (int)(2);
                                        Microsoft.Xna.Framework.Vector2 posv = new Microsoft.Xna.Framework.Vector2(0.0f, 0.0f);
                                        Microsoft.Xna.Framework.Vector2 drawTo = new Microsoft.Xna.Framework.Vector2(0.0f, 0.0f);
                                        // posx and posy are the screen position where the line
                                        // starts. posv is the same point relative to the map's own
                                        // top-left corner, which the edge search below works in.
                                        posx = -tempTrigger.finalRays[i].X / mW * pixelDimensions.X + pixelOffset.X + pixelDimensions.X / 2;
                                        posy = -tempTrigger.finalRays[i].Z / mH * pixelDimensions.Y + pixelOffset.Y + pixelDimensions.Y / 2;
                                        posv.X = -tempTrigger.finalRays[i].X / mW * pixelDimensions.X + pixelDimensions.X / 2;
                                        posv.Y = -tempTrigger.finalRays[i].Z / mH * pixelDimensions.Y + pixelDimensions.Y / 2;
                                        float size = 0.0f;
                                        rotation = tempTrigger.finalRays[i].W;
                                        // The first ray fixes the fan's origin and start angle.
                                        // Each later ray overwrites radsTo, so the fan ends at the
                                        // angle of the last ray in the list.
                                        if (i == 0)
                                        {
                                            rads = rotation;
                                            origin = new Microsoft.Xna.Framework.Vector2(tempTrigger.finalRays[i].X, tempTrigger.finalRays[i].Z);
                                        }
                                        else
                                        {
                                            radsTo = rotation;
                                        }

                                        // setVect is the ray direction with the sine negated. The
                                        // edge search intersects this direction with the map
                                        // borders.
                                        Microsoft.Xna.Framework.Vector2 setVect = new Microsoft.Xna.Framework.Vector2((float)Math.Cos(rotation), -(float)Math.Sin(rotation));

                                        float scale = 0.0f;
                                        if (setVect.X == 1)
                                        {
                                            scale = pixelDimensions.Y - pixelDimensions.Y;
                                        }
                                        else if (setVect.Y == 1)
                                        {
                                            scale = pixelDimensions.X - pixelDimensions.X;
                                        }
                                        else if (setVect.X == -1)
                                        {
                                            scale = pixelDimensions.Y;
                                        }
                                        else if (setVect.Y == -1)
                                        {
                                            scale = pixelDimensions.X;
                                        }
                                        else if (setVect.X != 0 && setVect.Y != 0)
                                        {
                                            float setVal = setVect.X / setVect.Y;
                                            Microsoft.Xna.Framework.Vector2 spotX = new Microsoft.Xna.Framework.Vector2(0.0f, 0.0f);
                                            Microsoft.Xna.Framework.Vector2 spotY = new Microsoft.Xna.Framework.Vector2(0.0f, 0.0f);
                                            // spotX is where the direction meets the right edge (x
                                            // = dimX) when it points right, or the left edge (x =
                                            // 0) otherwise. spotY is the meeting point with the
                                            // bottom edge (y = dimY) when setVect.Y is negative,
                                            // or the top edge (y = 0) otherwise.
                                            if (setVect.X > 0)
                                            {
                                                spotX.Y = posv.Y + (pixelDimensions.X - posv.X) * (-setVect.Y / setVect.X);
                                                spotX.X = pixelDimensions.X;
                                            }
                                            else
                                            {
                                                spotX.Y = posv.Y + posv.X * (setVect.Y / setVect.X);
                                                spotX.X = 0;
                                            }

                                            if (setVect.Y < 0)
                                            {
                                                spotY.X = posv.X + (pixelDimensions.Y - posv.Y) * (-setVect.X / setVect.Y);
                                                spotY.Y = pixelDimensions.Y;
                                            }
                                            else
                                            {
                                                spotY.X = posv.X + posv.Y * (setVect.X / setVect.Y);
                                                spotY.Y = 0;
                                            }

                                            // The side-edge hit is used if it lies within the map
                                            // height, otherwise the top/bottom hit if it lies
                                            // within the width. When neither applies, or setVect
                                            // takes any of the earlier branches, drawTo stays
                                            // (0,0), so the line length becomes the distance to
                                            // the map's top-left corner.
                                            if (spotX.Y >= 0 && spotX.Y <= pixelDimensions.Y)
                                            {
                                                drawTo.X = spotX.X;
                                                drawTo.Y = spotX.Y;
                                            }
                                            else if (spotY.X >= 0 && spotY.X <= pixelDimensions.X)
                                            {
                                                drawTo.X = spotY.X;
                                                drawTo.Y = spotY.Y;
                                            }
                                        }
                                        // The line's length is the distance from the start point
                                        // to the chosen edge point. It is drawn 2 pixels thick at
                                        // the ray's own angle.
                                        size = Microsoft.Xna.Framework.Vector2.Distance(posv, drawTo);

                                        lineSprite.sprite.Begin();
                                        lineSprite.sprite.Draw(lineSprite.texture, new Rectangle((int)posx, (int)posy, (int)(size), blipSize), null, Color.Maroon, rotation, new Vector2(0.0f, 0.0f), SpriteEffects.None, 0.0f);
                                        lineSprite.sprite.End();
                                    }

                                    // Fan step is the angle span divided by 15. Example: rads 0
                                    // and radsTo π/2 give steps of π/30, so rays fall at π/30,
                                    // 2π/30, up to π/2. The start angle itself is not repeated.
                                    rotation = rads;
                                    float finAng = (radsTo - rads) / numRays;
                                    for (int i = 0; i < numRays; i++)
                                    {
                                        blipSize = 2;
                                        Microsoft.Xna.Framework.Vector2 posv = new Microsoft.Xna.Framework.Vector2(0.0f, 0.0f);
                                        Microsoft.Xna.Framework.Vector2 drawTo = new Microsoft.Xna.Framework.Vector2(0.0f, 0.0f);
                                        // Every fan ray starts from the first ray's origin and
                                        // uses the same edge search as above.
                                        posx = -origin.X / mW * pixelDimensions.X + pixelOffset.X + pixelDimensions.X / 2;
                                        posy = -origin.Y / mH * pixelDimensions.Y + pixelOffset.Y + pixelDimensions.Y / 2;
                                        posv.X = -origin.X / mW * pixelDimensions.X + pixelDimensions.X / 2;
                                        posv.Y = -origin.Y / mH * pixelDimensions.Y + pixelDimensions.Y / 2;
                                        float size = 0.0f;
                                        rotation = rotation + finAng;

                                        Microsoft.Xna.Framework.Vector2 setVect = new Microsoft.Xna.Framework.Vector2((float)Math.Cos(rotation), -(float)Math.Sin(rotation));

                                        float scale = 0.0f;
                                        if (setVect.X == 1)
                                        {
                                            scale = pixelDimensions.Y - pixelDimensions.Y;
                                        }
                                        else if (setVect.Y == 1)
                                        {
                                            scale = pixelDimensions.X - pixelDimensions.X;
                                        }
                                        else if (setVect.X == -1)
                                        {
                                            scale = pixelDimensions.Y;
                                        }
                                        else if (setVect.Y == -1)
                                        {
                                            scale = pixelDimensions.X;
                                        }
                                        else if (setVect.X != 0 && setVect.Y != 0)
                                        {
                                            float setVal = setVect.X / setVect.Y;
                                            Microsoft.Xna.Framework.Vector2 spotX = new Microsoft.Xna.Framework.Vector2(0.0f, 0.0f);
                                            Microsoft.Xna.Framework.Vector2 spotY = new Microsoft.Xna.Framework.Vector2(0.0f, 0.0f);
                                            if (setVect.X > 0)
                                            {
                                                spotX.Y = posv.Y + (pixelDimensions.X - posv.X) * (-setVect.Y / setVect.X);
                                                spotX.X = pixelDimensions.X;
                                            }
                                            else
                                            {
                                                spotX.Y = posv.Y + posv.X * (setVect.Y / setVect.X);
                                                spotX.X = 0;
                                            }

                                            if (setVect.Y < 0)
                                            {
                                                spotY.X = posv.X + (pixelDimensions.Y - posv.Y) * (-setVect.X / setVect.Y);
                                                spotY.Y = pixelDimensions.Y;
                                            }
                                            else
                                            {
                                                spotY.X = posv.X + posv.Y * (setVect.X / setVect.Y);
                                                spotY.Y = 0;
                                            }

                                            if (spotX.Y >= 0 && spotX.Y <= pixelDimensions.Y)
                                            {
                                                drawTo.X = spotX.X;
                                                drawTo.Y = spotX.Y;
                                            }
                                            else if (spotY.X >= 0 && spotY.X <= pixelDimensions.X)
                                            {
                                                drawTo.X = spotY.X;
                                                drawTo.Y = spotY.Y;
                                            }
                                        }
                                        size = Microsoft.Xna.Framework.Vector2.Distance(posv, drawTo);

                                        lineSprite.sprite.Begin();
                                        // Fan rays use Maroon at half strength so they read as
                                        // fill behind the solid trigger rays.
                                        lineSprite.sprite.Draw(lineSprite.texture, new Rectangle((int)posx, (int)posy, (int)(size), blipSize), null, Color.Maroon * 0.5f, rotation, new Vector2(0.0f, 0.0f), SpriteEffects.None, 0.0f);
                                        lineSprite.sprite.End();
                                    }
                                }
                            }

                        }
                    }
                }
            }

            // Area-marker rings draw through enemyUnit's SpriteBatch with ringUnit's texture. The
            // order of draws puts them above the trigger lines.
            enemyUnit.sprite.Begin();
            for (int i = 0; i < miniMapUnitData.Count; i++)
            {
                enemyUnit.sprite.Draw(ringUnit.texture, miniMapUnitData[i].rectangle, miniMapUnitData[i].color);
            }
            enemyUnit.sprite.End();

            // Outlines each extra object grid inside the main grid. Edge positions are fractions
            // of the main grid's mapW and mapL, with X and Z negated to match the minimap
            // projection. Example: mapW 100000, a sub-grid width of 20000 and offset X 0 give left
            // = 40000, so leftOffset is 0.4 and the width fraction is 0.2. The outline spans 40%
            // to 60% of the map width.
            if (solarIndex != -1)
            {
                for (int i = 0; i < game.level1.solarSystems[solarIndex].extraObjectGrids.Count; i++)
                {
                    rotation = 0.0f;
                    int xCoords = (int)pixelOffset.X;
                    int yCoords = (int)pixelOffset.Y;

                    float tWidth = (float)game.level1.solarSystems[solarIndex].extraObjectGrids[i].mapW / (float)game.level1.solarSystems[solarIndex].objectGrid.mapW;
                    float tLength = (float)game.level1.solarSystems[solarIndex].extraObjectGrids[i].mapL / (float)game.level1.solarSystems[solarIndex].objectGrid.mapL;

                    // left and right are distances from the main grid's positive-X border to the
                    // sub-grid's far and near X edges. Dividing them by mapW turns them into pixel
                    // fractions.
                    float left = (game.level1.solarSystems[solarIndex].objectGrid.mapW / 2f) - ((float)game.level1.solarSystems[solarIndex].extraObjectGrids[i].offsetPosition.X + game.level1.solarSystems[solarIndex].extraObjectGrids[i].mapW / 2f);
                    float right = (game.level1.solarSystems[solarIndex].objectGrid.mapW / 2f) - ((float)game.level1.solarSystems[solarIndex].extraObjectGrids[i].offsetPosition.X - game.level1.solarSystems[solarIndex].extraObjectGrids[i].mapW / 2f);

                    float leftOffset = left / (game.level1.solarSystems[solarIndex].objectGrid.mapW * 1.0f);
                    float rightOffset = right / (game.level1.solarSystems[solarIndex].objectGrid.mapW * 1.0f);

                    
                    // top and bottom follow the same rule on Z and mapL.
                    float top = (game.level1.solarSystems[solarIndex].objectGrid.mapL / 2f) - ((float)game.level1.solarSystems[solarIndex].extraObjectGrids[i].offsetPosition.Z + game.level1.solarSystems[solarIndex].extraObjectGrids[i].mapL / 2f);
                    float bottom = (game.level1.solarSystems[solarIndex].objectGrid.mapL / 2f) - ((float)game.level1.solarSystems[solarIndex].extraObjectGrids[i].offsetPosition.Z - game.level1.solarSystems[solarIndex].extraObjectGrids[i].mapL / 2f);

                    float topOffset = top / (game.level1.solarSystems[solarIndex].objectGrid.mapL * 1.0f);
                    float bottomOffset = bottom / (game.level1.solarSystems[solarIndex].objectGrid.mapL * 1.0f);
 




                    // Horizontal edges span the sub-grid's width fraction and vertical edges its
                    // length fraction, all 2 pixels thick.
                    float topThickness = pixelDimensions.X;
                    float rightThickness = pixelDimensions.Y;
                    
                    topThickness *= tWidth;
                    rightThickness *= tLength;

                    // Top and bottom edges both start at the left offset. Left and right edges
                    // then start at the top offset.
                    lineSprite.sprite.Begin();
                    lineSprite.sprite.Draw(lineSprite.texture, new Rectangle(xCoords + (int)(pixelDimensions.X * leftOffset), yCoords + (int)(pixelDimensions.Y * topOffset), (int)topThickness, 2), null, Color.DarkRed, rotation, new Vector2(0.0f, 0.0f), SpriteEffects.None, 0.0f);
                    lineSprite.sprite.End();
                    lineSprite.sprite.Begin();
                    lineSprite.sprite.Draw(lineSprite.texture, new Rectangle(xCoords + (int)(pixelDimensions.X * leftOffset), yCoords + (int)(pixelDimensions.Y * bottomOffset), (int)topThickness, 2), null, Color.DarkRed, rotation, new Vector2(0.0f, 0.0f), SpriteEffects.None, 0.0f);
                    lineSprite.sprite.End();

                    lineSprite.sprite.Begin();
                    lineSprite.sprite.Draw(lineSprite.texture, new Rectangle(xCoords + (int)(pixelDimensions.X * leftOffset), yCoords + (int)(pixelDimensions.Y * topOffset), 2, (int)rightThickness), null, Color.DarkRed, rotation, new Vector2(0.0f, 0.0f), SpriteEffects.None, 0.0f);
                    lineSprite.sprite.End();
                    lineSprite.sprite.Begin();
                    lineSprite.sprite.Draw(lineSprite.texture, new Rectangle(xCoords + (int)(pixelDimensions.X * rightOffset), yCoords + (int)(pixelDimensions.Y * topOffset), 2, (int)rightThickness), null, Color.DarkRed, rotation, new Vector2(0.0f, 0.0f), SpriteEffects.None, 0.0f);
                    lineSprite.sprite.End();
                }
            }
            // Outlines each BackgroundPlane2 platform as a square with side size * 2000 * 2 world
            // units, laid out with the same fraction rule as the sub-grids. A quarter-strength
            // DarkKhaki fill goes down first, then four half-strength edges.
            for (int i = 0; solarIndex != -1 && i < game.level1.solarSystems[solarIndex].BackgroundPlane2.platforms.Count; i++)
            {
                rotation = 0.0f;
                int xCoords = (int)pixelOffset.X;
                int yCoords = (int)pixelOffset.Y;

                // Example: size 1 gives a side of 4000. On a mapW of 100000 that is 4% of the map
                // width.
                float tWidth = (float)(game.level1.solarSystems[solarIndex].BackgroundPlane2.platforms[i].size * 2000f * 2f) / game.level1.solarSystems[solarIndex].objectGrid.mapW;
                float tLength = (float)(game.level1.solarSystems[solarIndex].BackgroundPlane2.platforms[i].size * 2000f * 2f) / game.level1.solarSystems[solarIndex].objectGrid.mapL;

                float left = (game.level1.solarSystems[solarIndex].objectGrid.mapW / 2f) - ((float)game.level1.solarSystems[solarIndex].BackgroundPlane2.platforms[i].position.X + ((float)game.level1.solarSystems[solarIndex].BackgroundPlane2.platforms[i].size * 2000f * 2f) / 2f);
                float right = (game.level1.solarSystems[solarIndex].objectGrid.mapW / 2f) - ((float)game.level1.solarSystems[solarIndex].BackgroundPlane2.platforms[i].position.X - ((float)game.level1.solarSystems[solarIndex].BackgroundPlane2.platforms[i].size * 2000f * 2f) / 2f);

                float leftOffset = left / (game.level1.solarSystems[solarIndex].objectGrid.mapW * 1.0f);
                float rightOffset = right / (game.level1.solarSystems[solarIndex].objectGrid.mapW * 1.0f);


                float top = (game.level1.solarSystems[solarIndex].objectGrid.mapL / 2f) - ((float)game.level1.solarSystems[solarIndex].BackgroundPlane2.platforms[i].position.Z + ((float)game.level1.solarSystems[solarIndex].BackgroundPlane2.platforms[i].size * 2000f * 2f) / 2f);
                float bottom = (game.level1.solarSystems[solarIndex].objectGrid.mapL / 2f) - ((float)game.level1.solarSystems[solarIndex].BackgroundPlane2.platforms[i].position.Z - ((float)game.level1.solarSystems[solarIndex].BackgroundPlane2.platforms[i].size * 2000f * 2f) / 2f);

                float topOffset = top / (game.level1.solarSystems[solarIndex].objectGrid.mapL * 1.0f);
                float bottomOffset = bottom / (game.level1.solarSystems[solarIndex].objectGrid.mapL * 1.0f);


                float tW = pixelDimensions.X * tWidth;
                float tL = pixelDimensions.Y * tLength;

                lineSprite.sprite.Begin();
                lineSprite.sprite.Draw(lineSprite.texture, new Rectangle(xCoords + (int)(pixelDimensions.X * leftOffset), yCoords + (int)(pixelDimensions.Y * topOffset), (int)tW, (int)tL), null, Color.DarkKhaki * 0.25f, rotation, new Vector2(0.0f, 0.0f), SpriteEffects.None, 0.0f);
                lineSprite.sprite.End();

                // The bottom and right edges are pulled inward by their 2-pixel thickness so all
                // four borders sit inside the filled area.
                lineSprite.sprite.Begin();
                lineSprite.sprite.Draw(lineSprite.texture, new Rectangle(xCoords + (int)(pixelDimensions.X * leftOffset), yCoords + (int)(pixelDimensions.Y * topOffset), (int)tW, 2), null, Color.DarkKhaki * 0.5f, rotation, new Vector2(0.0f, 0.0f), SpriteEffects.None, 0.0f);
                lineSprite.sprite.End();
                lineSprite.sprite.Begin();
                lineSprite.sprite.Draw(lineSprite.texture, new Rectangle(xCoords + (int)(pixelDimensions.X * leftOffset), yCoords + (int)(pixelDimensions.Y * bottomOffset) - 2, (int)tW, 2), null, Color.DarkKhaki * 0.5f, rotation, new Vector2(0.0f, 0.0f), SpriteEffects.None, 0.0f);
                lineSprite.sprite.End();

                lineSprite.sprite.Begin();
                lineSprite.sprite.Draw(lineSprite.texture, new Rectangle(xCoords + (int)(pixelDimensions.X * leftOffset), yCoords + (int)(pixelDimensions.Y * topOffset), 2, (int)tL), null, Color.DarkKhaki * 0.5f, rotation, new Vector2(0.0f, 0.0f), SpriteEffects.None, 0.0f);
                lineSprite.sprite.End();
                lineSprite.sprite.Begin();
                lineSprite.sprite.Draw(lineSprite.texture, new Rectangle(xCoords + (int)(pixelDimensions.X * rightOffset) - 2, yCoords + (int)(pixelDimensions.Y * topOffset), 2, (int)tL), null, Color.DarkKhaki * 0.5f, rotation, new Vector2(0.0f, 0.0f), SpriteEffects.None, 0.0f);
                lineSprite.sprite.End();
            }



            

            // Rebuilds miniMapUnitData as dots along every tower-defence path. Unlike the area
            // markers, this scan ignores trigger state, so a path shows from any trigger that
            // carries the result.
            miniMapUnitData.Clear();
            for (int k = 0; k < game.level1.triggers.Count; k++)
            {
                for (int l = 0; l < game.level1.triggers[k].results.Count; l++)
                {
                    if (game.level1.triggers[k].results[l].type == "TriggerResultTowerDefensePath")
                    {
                        TriggerResultTowerDefensePath tempTrigger = (TriggerResultTowerDefensePath)game.level1.triggers[k].results[l];

                        for (int m = 0; m < tempTrigger.path.Count; m++)
                        {
                            blipSize = (int)(3);
                            // Each path point becomes a 3-pixel light grey dot at half alpha.
                            // Since 3 / 2 is 1 in integer division, the dot is offset only 1 pixel
                            // up and left.
                            posx = -tempTrigger.path[m].Position.X / mW * pixelDimensions.X + pixelOffset.X + pixelDimensions.X / 2;
                            posy = -tempTrigger.path[m].Position.Z / mH * pixelDimensions.Y + pixelOffset.Y + pixelDimensions.Y / 2;

                            Microsoft.Xna.Framework.Color tempColor = new Color(200, 200, 200, 127);

                            int sizeX = (int)blipSize;
                            int sizeY = (int)blipSize;
                            posx -= sizeX / 2;
                            posy -= sizeY / 2;

                            miniMapUnitData.Add(new SpriteData());
                            miniMapUnitData[miniMapUnitData.Count - 1].rectangle = new Rectangle((int)(posx), (int)(posy), sizeX, sizeY);
                            miniMapUnitData[miniMapUnitData.Count - 1].color = tempColor;
                        }
                    }
                }
            }


            // Path dots draw last with the mapCircle texture, on top of every other layer.
            neutralUnit.sprite.Begin();
            for (int i = 0; i < miniMapUnitData.Count; i++)
            {
                neutralUnit.sprite.Draw(neutralUnit.texture, miniMapUnitData[i].rectangle, miniMapUnitData[i].color);
            }
            neutralUnit.sprite.End();


            // Advances the blink pulse by elapsed game seconds, so blinkTimer rises from 0 to 1 in
            // about one second and then falls back over another second. The overshoot past either
            // bound is clamped before direction flips.
            if (blinkDirection == 1)
            {
                blinkTimer += (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000.0f);

                if (blinkTimer > 1.0f)
                {
                    blinkDirection = -1;
                    blinkTimer = 1.0f;
                }
            }
            else
            {
                // Falling phase: once blinkTimer drops below 0 it is clamped to 0 and the
                // direction returns to rising.
                blinkTimer -= (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000.0f);

                if (blinkTimer < 0.0f)
                {
                    blinkDirection = 1;
                    blinkTimer = 0.0f;
                }
            }
        }
    }
}
